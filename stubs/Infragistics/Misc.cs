// Small stand-in for the Infragistics WinForms controls (not served by any registry), written on
// top of Windows Forms: the button, label and group box of Infragistics.Win.Misc.
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.Misc
{
    /// <summary>
    /// Where a group box shows its header (kept without effect).
    /// </summary>
    public enum GroupBoxHeaderPosition { TopInsideBorder }

    /// <summary>
    /// Look of a group box (kept without effect).
    /// </summary>
    public enum GroupBoxViewStyle { Office2003, Office2007 }

    /// <summary>
    /// A button showing its Text and the Image of its Appearance.
    /// </summary>
    public class UltraButton : Button
    {
        private Infragistics.Win.Appearance m_appearance;

        /// <summary>Appearance; its Image is shown on the button.</summary>
        public Infragistics.Win.Appearance Appearance
        {
            get { return m_appearance; }
            set
            {
                m_appearance = value;
                this.Image = (value == null) ? null : value.Image;
            }
        }

        /// <summary>Look of the button (kept without effect).</summary>
        public UIElementButtonStyle ButtonStyle { get; set; }

        /// <summary>Appearance under the mouse (kept without effect).</summary>
        public Infragistics.Win.Appearance HotTrackAppearance { get; set; }

        /// <summary>Size of the image (kept without effect).</summary>
        public Size ImageSize { get; set; }

        /// <summary>Focus rectangle shown (kept without effect).</summary>
        public bool ShowFocusRect { get; set; }

        /// <summary>Outline shown (kept without effect).</summary>
        public bool ShowOutline { get; set; }

        /// <summary>Flat look (kept without effect).</summary>
        public DefaultableBoolean UseFlatMode { get; set; }

        /// <summary>Look under the mouse (kept without effect).</summary>
        public DefaultableBoolean UseHotTracking { get; set; }

        /// <summary>Themed look (kept without effect).</summary>
        public DefaultableBoolean UseOsThemes { get; set; }
    }

    /// <summary>
    /// A label showing its Text.
    /// </summary>
    public class UltraLabel : Label
    {
        /// <summary>Appearance (kept without effect).</summary>
        public Infragistics.Win.Appearance Appearance { get; set; }

        /// <summary>Outer border (kept without effect).</summary>
        public UIElementBorderStyle BorderStyleOuter { get; set; }
    }

    /// <summary>
    /// A group box showing its Text as header.
    /// </summary>
    public class UltraGroupBox : GroupBox, ISupportInitialize
    {
        /// <summary>Appearance (kept without effect).</summary>
        public Infragistics.Win.Appearance Appearance { get; set; }

        /// <summary>Appearance of the header (kept without effect).</summary>
        public Infragistics.Win.Appearance HeaderAppearance { get; set; }

        /// <summary>Position of the header (kept without effect).</summary>
        public GroupBoxHeaderPosition HeaderPosition { get; set; }

        /// <summary>Look of the box (kept without effect).</summary>
        public GroupBoxViewStyle ViewStyle { get; set; }

        /// <summary>Starts the designer's initialization.</summary>
        public void BeginInit()
        {
        }

        /// <summary>Ends the designer's initialization.</summary>
        public void EndInit()
        {
        }
    }
}
