// Stand-in for the client's UI library: the plug-in view base, the tile area, the loading overlay,
// the numeric input box and the message box.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;

namespace Brivalin.Plugin.Imp
{
    /// <summary>
    /// Base of a plug-in view; the host puts its menu items into its menu bar.
    /// </summary>
    public class IPluginDevImpl : XtraUserControl
    {
        public ToolStripMenuItem mnFile = new ToolStripMenuItem();
        public ToolStripMenuItem mnEdit = new ToolStripMenuItem();
        public ToolStripMenuItem mnView = new ToolStripMenuItem();
        public ToolStripMenuItem mnTab = new ToolStripMenuItem();
        private readonly HandleGate gate = new HandleGate();

        protected override void OnCreateControl()
        {
            gate.OnCreateControl(base.OnCreateControl);
        }

        protected override void CreateHandle()
        {
            gate.CreateHandle(base.CreateHandle, base.OnCreateControl);
        }
    }
}

namespace Brivalin.UI.ExControl
{
    /// <summary>
    /// The tile area: tiles added to Controls2 flow left to right, wrap, and scroll when they overflow.
    /// </summary>
    public class FlyUserControl : XtraUserControl
    {
        private readonly FlowLayoutPanel flow = new FlowLayoutPanel();

        public FlyUserControl()
        {
            flow.Dock = DockStyle.Fill;
            flow.AutoScroll = true;
            flow.WrapContents = true;
            Controls.Add(flow);
            Appearance = new AppearanceObject();
            Appearance.Changed += (s, e) => Appearance.ApplyTo(flow);
        }

        public AppearanceObject Appearance { get; private set; }

        public ControlCollection Controls2
        {
            get { return flow.Controls; }
        }

        /// <summary>
        /// Takes every tile out.
        /// </summary>
        public void Clear2()
        {
            flow.Controls.Clear();
        }

        /// <summary>
        /// Lays the tiles out.
        /// </summary>
        public void Init()
        {
            flow.PerformLayout();
        }
    }
}

namespace Brivalin.UI.Loading
{
    /// <summary>
    /// Covers a control with a "Loading..." overlay until hidden.
    /// </summary>
    public class Loading
    {
        private readonly Label overlay = new Label { Text = "Loading...", TextAlign = ContentAlignment.MiddleCenter, Dock = DockStyle.Fill, BackColor = Color.Gray, ForeColor = Color.White };

        public void Show(Control control)
        {
            control.Controls.Add(overlay);
            overlay.BringToFront();
        }

        public void Hide()
        {
            if (overlay.Parent != null) overlay.Parent.Controls.Remove(overlay);
        }
    }
}

namespace Brivalin.Pingo.Utils.UI.Inputbox
{
    /// <summary>
    /// A numeric text box: digits, and a decimal point with at most Precision places.
    /// </summary>
    public class InputBox : TextBox
    {
        public InputBox()
        {
            Properties = new InputBoxProperties();
            Properties.Appearance.Changed += (s, e) => applyAppearance();
            Properties.AppearanceFocused.Changed += (s, e) => applyAppearance();
        }

        public uint Precision { get; set; }
        public bool EnterMoveNextControl { get; set; }
        public InputBoxProperties Properties { get; private set; }

        private void applyAppearance()
        {
            AppearanceObject appearance = Focused ? Properties.AppearanceFocused : Properties.Appearance;
            appearance.ApplyTo(this);
            if (appearance.Options.UseTextOptions)
            {
                HorzAlignment h = appearance.TextOptions.HAlignment;
                TextAlign = h == HorzAlignment.Center ? HorizontalAlignment.Center : h == HorzAlignment.Far ? HorizontalAlignment.Right : HorizontalAlignment.Left;
            }
        }

        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
            applyAppearance();
        }

        protected override void OnLostFocus(EventArgs e)
        {
            base.OnLostFocus(e);
            applyAppearance();
        }

        /// <summary>
        /// Refuses a key whose text would not be a number of at most Precision decimal places.
        /// </summary>
        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            base.OnKeyPress(e);
            if (char.IsControl(e.KeyChar)) return;
            string text = Text.Substring(0, SelectionStart) + e.KeyChar + Text.Substring(SelectionStart + SelectionLength);
            string pattern = Precision == 0 ? @"^\d*$" : @"^\d*(\.\d{0," + Precision + "})?$";
            e.Handled = !Regex.IsMatch(text, pattern);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (e.KeyCode == Keys.Enter && EnterMoveNextControl && Parent != null)
            {
                Parent.SelectNextControl(this, true, true, true, true);
                e.SuppressKeyPress = true;
            }
        }
    }

    /// <summary>
    /// The input box's look, and its look while it has the focus.
    /// </summary>
    public class InputBoxProperties : ISupportInitialize
    {
        public InputBoxProperties()
        {
            Appearance = new AppearanceObject();
            AppearanceFocused = new AppearanceObject();
        }

        public AppearanceObject Appearance { get; private set; }
        public AppearanceObject AppearanceFocused { get; private set; }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }
}

namespace Brivalin.Pingo.Utils.UI.Dialog
{
    public static class MsgBox
    {
        /// <summary>
        /// A warning box with texts[0] (English) or, under a Chinese UI culture, texts[1].
        /// </summary>
        public static DialogResult WarnMsgBox(string title, string[] texts, MessageBoxButtons buttons)
        {
            string text = CultureInfo.CurrentUICulture.Name.StartsWith("zh") ? texts[1] : texts[0];
            return MessageBox.Show(text, title, buttons, MessageBoxIcon.Warning);
        }
    }
}
