// Stand-in for the DevExpress appearance types: a control's font, colours and text alignment.
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace DevExpress.Utils
{
    /// <summary>
    /// Horizontal text alignment.
    /// </summary>
    public enum HorzAlignment
    {
        Default,
        Near,
        Center,
        Far
    }

    /// <summary>
    /// The look of a control; each value applies only while its Options flag is set.
    /// </summary>
    public class AppearanceObject
    {
        private Font font;
        private Color foreColor;
        private Color backColor;

        public AppearanceObject()
        {
            Options = new AppearanceOptions(this);
            TextOptions = new TextOptions();
        }

        /// <summary>
        /// Raised when a value or an option changes.
        /// </summary>
        public event EventHandler Changed;

        public Font Font { get { return font; } set { font = value; OnChanged(); } }
        public Color ForeColor { get { return foreColor; } set { foreColor = value; OnChanged(); } }
        public Color BackColor { get { return backColor; } set { backColor = value; OnChanged(); } }
        public LinearGradientMode GradientMode { get; set; }
        public Image Image { get; set; }
        public AppearanceOptions Options { get; private set; }
        public TextOptions TextOptions { get; private set; }

        internal void OnChanged()
        {
            if (Changed != null) Changed(this, EventArgs.Empty);
        }

        /// <summary>
        /// Gives the control the font and colours whose options are set.
        /// </summary>
        public void ApplyTo(Control control)
        {
            if (Options.UseFont && font != null) control.Font = font;
            if (Options.UseForeColor) control.ForeColor = foreColor;
            if (Options.UseBackColor) control.BackColor = backColor;
        }
    }

    /// <summary>
    /// Which values of an AppearanceObject are in use.
    /// </summary>
    public class AppearanceOptions
    {
        private readonly AppearanceObject owner;
        private bool useFont;
        private bool useForeColor;
        private bool useBackColor;
        private bool useTextOptions;

        public AppearanceOptions(AppearanceObject owner)
        {
            this.owner = owner;
        }

        public bool UseFont { get { return useFont; } set { useFont = value; owner.OnChanged(); } }
        public bool UseForeColor { get { return useForeColor; } set { useForeColor = value; owner.OnChanged(); } }
        public bool UseBackColor { get { return useBackColor; } set { useBackColor = value; owner.OnChanged(); } }
        public bool UseTextOptions { get { return useTextOptions; } set { useTextOptions = value; owner.OnChanged(); } }
    }

    /// <summary>
    /// Text layout of an appearance.
    /// </summary>
    public class TextOptions
    {
        public HorzAlignment HAlignment { get; set; }
    }
}
