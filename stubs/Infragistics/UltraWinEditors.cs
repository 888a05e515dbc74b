// Small stand-in for the Infragistics WinForms controls (not served by any registry), written on
// top of Windows Forms: the text and combo editors of Infragistics.Win.UltraWinEditors.
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinEditors
{
    /// <summary>
    /// A text box that raises ValueChanged (after TextChanged) on every change of its text.
    /// </summary>
    public class UltraTextEditor : TextBox, ISupportInitialize
    {
        /// <summary>Raised on every change of the text.</summary>
        public event EventHandler ValueChanged;

        /// <summary>Appearance (kept without effect).</summary>
        public Infragistics.Win.Appearance Appearance { get; set; }

        /// <summary>Border (kept without effect).</summary>
        public new UIElementBorderStyle BorderStyle { get; set; }

        /// <summary>Starts the designer's initialization.</summary>
        public void BeginInit()
        {
        }

        /// <summary>Ends the designer's initialization.</summary>
        public void EndInit()
        {
        }

        /// <summary>Raises TextChanged, then ValueChanged.</summary>
        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            if (this.ValueChanged != null)
                this.ValueChanged(this, e);
        }
    }

    /// <summary>
    /// A combo box whose items are ValueListItems; it raises SelectionChanged when the selected
    /// index changes, on screen or in code.
    /// </summary>
    public class UltraComboEditor : ComboBox, ISupportInitialize
    {
        private readonly ValueListItemsCollection m_items = new ValueListItemsCollection();

        /// <summary>
        /// Creates the editor; its items are shown as their text.
        /// </summary>
        public UltraComboEditor()
        {
            m_items.ItemAdded = item => base.Items.Add(item);
        }

        /// <summary>Raised when the selected item changes.</summary>
        public event EventHandler SelectionChanged;

        /// <summary>Appearance (kept without effect).</summary>
        public Infragistics.Win.Appearance Appearance { get; set; }

        /// <summary>The items; Add(text) makes an item whose DataValue is the text.</summary>
        public new ValueListItemsCollection Items
        {
            get { return m_items; }
        }

        /// <summary>The selected item, or null.</summary>
        public new ValueListItem SelectedItem
        {
            get { return base.SelectedItem as ValueListItem; }
            set { base.SelectedItem = value; }
        }

        /// <summary>DropDownList keeps the text from being typed.</summary>
        public new DropDownStyle DropDownStyle
        {
            get { return (base.DropDownStyle == ComboBoxStyle.DropDownList) ? DropDownStyle.DropDownList : DropDownStyle.DropDown; }
            set { base.DropDownStyle = (value == DropDownStyle.DropDownList) ? ComboBoxStyle.DropDownList : ComboBoxStyle.DropDown; }
        }

        /// <summary>Flat look (kept without effect).</summary>
        public DefaultableBoolean UseFlatMode { get; set; }

        /// <summary>Themed look (kept without effect).</summary>
        public DefaultableBoolean UseOsThemes { get; set; }

        /// <summary>Starts the designer's initialization.</summary>
        public void BeginInit()
        {
        }

        /// <summary>Ends the designer's initialization.</summary>
        public void EndInit()
        {
        }

        /// <summary>Raises SelectedIndexChanged, then SelectionChanged.</summary>
        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            base.OnSelectedIndexChanged(e);
            if (this.SelectionChanged != null)
                this.SelectionChanged(this, e);
        }
    }
}
