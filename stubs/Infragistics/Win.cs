// Small stand-in for the Infragistics WinForms controls (not served by any registry), written on
// top of Windows Forms: the shared types of Infragistics.Win that the forms use.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win
{
    /// <summary>
    /// A true/false setting.
    /// </summary>
    public enum DefaultableBoolean { True, False }

    /// <summary>
    /// Style of an editor's drop-down (only DropDownList keeps the list closed to typing).
    /// </summary>
    public enum DropDownStyle { DropDown, DropDownList }

    /// <summary>
    /// Gradient of a background (kept without effect).
    /// </summary>
    public enum GradientStyle { Vertical, Horizontal, Elliptical }

    /// <summary>
    /// Extent a gradient is drawn over (kept without effect).
    /// </summary>
    public enum GradientAlignment { Element }

    /// <summary>
    /// Horizontal alignment of an image or text.
    /// </summary>
    public enum HAlign { Center }

    /// <summary>
    /// Look of the column headers (kept without effect).
    /// </summary>
    public enum HeaderStyle { WindowsXPCommand }

    /// <summary>
    /// How text too long for its element is cut (kept without effect).
    /// </summary>
    public enum TextTrimming { Character, EllipsisCharacter, EllipsisPathWithLineLimit, EllipsisWordWithLineLimit }

    /// <summary>
    /// Border of an element (kept without effect).
    /// </summary>
    public enum UIElementBorderStyle { Dotted, Solid }

    /// <summary>
    /// Look of a button (kept without effect).
    /// </summary>
    public enum UIElementButtonStyle { Borderless, PopupBorderless }

    /// <summary>
    /// Colours, image and font of an element. Only Image (on buttons) has an effect; the other
    /// settings are kept for the designers and the resource files.
    /// </summary>
    public class Appearance
    {
        private readonly FontData m_fontData = new FontData();

        /// <summary>Background colour.</summary>
        public Color BackColor { get; set; }

        /// <summary>Second colour of a gradient background.</summary>
        public Color BackColor2 { get; set; }

        /// <summary>Gradient alignment.</summary>
        public GradientAlignment BackGradientAlignment { get; set; }

        /// <summary>Gradient style.</summary>
        public GradientStyle BackGradientStyle { get; set; }

        /// <summary>Border colour.</summary>
        public Color BorderColor { get; set; }

        /// <summary>Mouse cursor over the element.</summary>
        public Cursor Cursor { get; set; }

        /// <summary>Names of nested objects the designer applied resources to.</summary>
        public string ForceApplyResources { get; set; }

        /// <summary>Font settings (kept without effect).</summary>
        public FontData FontData { get { return m_fontData; } }

        /// <summary>Text colour.</summary>
        public Color ForeColor { get; set; }

        /// <summary>Image shown by the element.</summary>
        public Image Image { get; set; }

        /// <summary>Horizontal alignment of the image.</summary>
        public HAlign ImageHAlign { get; set; }

        /// <summary>Horizontal alignment of the text, by name.</summary>
        public string TextHAlignAsString { get; set; }

        /// <summary>Vertical alignment of the text, by name.</summary>
        public string TextVAlignAsString { get; set; }

        /// <summary>Trimming of long text.</summary>
        public TextTrimming TextTrimming { get; set; }
    }

    /// <summary>
    /// Font settings of an Appearance, which the designers apply resources to (none are kept).
    /// </summary>
    public class FontData
    {
    }

    /// <summary>
    /// An entry of a ValueList or of an UltraComboEditor: a data value shown as its text.
    /// </summary>
    public class ValueListItem
    {
        /// <summary>
        /// Creates an item for the data value.
        /// </summary>
        /// <param name="dataValue">Value the item stands for</param>
        public ValueListItem(object dataValue)
        {
            this.DataValue = dataValue;
        }

        /// <summary>Value the item stands for.</summary>
        public object DataValue { get; set; }

        /// <summary>Text shown for the item: the data value as text.</summary>
        public string DisplayText
        {
            get { return (this.DataValue == null) ? "" : this.DataValue.ToString(); }
        }

        /// <summary>Returns the DisplayText, which list controls show.</summary>
        public override string ToString()
        {
            return this.DisplayText;
        }
    }

    /// <summary>
    /// The items of a ValueList or of an UltraComboEditor.
    /// </summary>
    public class ValueListItemsCollection : IEnumerable<ValueListItem>
    {
        private readonly List<ValueListItem> m_items = new List<ValueListItem>();

        /// <summary>Called for every item added (the combo editor shows it).</summary>
        internal Action<ValueListItem> ItemAdded;

        /// <summary>Number of items.</summary>
        public int Count
        {
            get { return m_items.Count; }
        }

        /// <summary>Item at the index.</summary>
        public ValueListItem this[int index]
        {
            get { return m_items[index]; }
        }

        /// <summary>
        /// Adds an item for the data value.
        /// </summary>
        /// <param name="dataValue">Value of the new item</param>
        /// <returns>The new item</returns>
        public ValueListItem Add(object dataValue)
        {
            ValueListItem item = new ValueListItem(dataValue);
            m_items.Add(item);
            if (this.ItemAdded != null)
                this.ItemAdded(item);
            return item;
        }

        /// <summary>
        /// Adds the items.
        /// </summary>
        /// <param name="items">Items to add</param>
        public void AddRange(ValueListItem[] items)
        {
            foreach (ValueListItem item in items)
            {
                m_items.Add(item);
                if (this.ItemAdded != null)
                    this.ItemAdded(item);
            }
        }

        /// <summary>Enumerates the items.</summary>
        public IEnumerator<ValueListItem> GetEnumerator()
        {
            return m_items.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return m_items.GetEnumerator();
        }
    }

    /// <summary>
    /// The list of values a drop-down grid column offers.
    /// </summary>
    public class ValueList
    {
        private readonly ValueListItemsCollection m_items = new ValueListItemsCollection();

        /// <summary>The items of the list.</summary>
        public ValueListItemsCollection ValueListItems
        {
            get { return m_items; }
        }

        /// <summary>Index of the item last picked on screen, or -1.</summary>
        public int SelectedItemIndex { get; set; } = -1;

        /// <summary>Number of items.</summary>
        public int ItemCount
        {
            get { return m_items.Count; }
        }

        /// <summary>
        /// Returns the data value of the item at the index.
        /// </summary>
        /// <param name="index">Index of the item</param>
        /// <returns>Its data value</returns>
        public object GetValue(int index)
        {
            return m_items[index].DataValue;
        }
    }

    /// <summary>
    /// A part of a control on screen: its rectangle and the object shown there.
    /// </summary>
    public class UIElement
    {
        private readonly object m_context;
        private readonly Func<Point, UIElement> m_elementFromPoint;

        /// <summary>
        /// Creates an element.
        /// </summary>
        /// <param name="rect">Rectangle in the control's client coordinates</param>
        /// <param name="context">Object shown in the element, or null</param>
        /// <param name="elementFromPoint">Finds the element at a point of the control</param>
        internal UIElement(Rectangle rect, object context, Func<Point, UIElement> elementFromPoint)
        {
            this.Rect = rect;
            m_context = context;
            m_elementFromPoint = elementFromPoint;
        }

        /// <summary>Rectangle in the control's client coordinates.</summary>
        public Rectangle Rect { get; private set; }

        /// <summary>
        /// Returns the innermost element at the point.
        /// </summary>
        /// <param name="point">Point in the control's client coordinates</param>
        /// <returns>The element, or null</returns>
        public UIElement ElementFromPoint(Point point)
        {
            return m_elementFromPoint(point);
        }

        /// <summary>
        /// Returns the object of the type shown in this element, or null.
        /// </summary>
        /// <param name="type">Type wanted, e.g. UltraGridCell</param>
        /// <param name="checkParentElementContexts">Kept for the callers</param>
        /// <returns>The object, or null</returns>
        public object GetContext(Type type, bool checkParentElementContexts)
        {
            return (m_context != null && type.IsInstanceOfType(m_context)) ? m_context : null;
        }
    }
}
