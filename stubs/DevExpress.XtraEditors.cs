// Stand-in for the DevExpress editors: plain Windows Forms controls with the members the plug-in uses.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraEditors
{
    /// <summary>
    /// The skin of a form; a name ending in "Dark" is the dark skin.
    /// </summary>
    public class LookAndFeel
    {
        private string activeSkinName = "Light";

        /// <summary>
        /// Raised when the skin changes.
        /// </summary>
        public event EventHandler StyleChanged;

        public string ActiveSkinName
        {
            get { return activeSkinName; }
            set
            {
                activeSkinName = value;
                if (StyleChanged != null) StyleChanged(this, EventArgs.Empty);
            }
        }
    }

    public class XtraForm : Form
    {
        public XtraForm()
        {
            LookAndFeel = new LookAndFeel();
        }

        public LookAndFeel LookAndFeel { get; private set; }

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

    /// <summary>
    /// Under Mono a control's Load comes while its handle is still being made, before
    /// InvokeRequired holds on other threads; the gate holds Load back until the handle is made,
    /// as on .NET.
    /// </summary>
    internal class HandleGate
    {
        private bool creatingHandle;
        private bool loadPending;

        public void OnCreateControl(Action raise)
        {
            if (creatingHandle) loadPending = true;
            else raise();
        }

        public void CreateHandle(Action create, Action raise)
        {
            creatingHandle = true;
            create();
            creatingHandle = false;
            if (!loadPending) return;
            loadPending = false;
            raise();
        }
    }

    public class XtraUserControl : UserControl
    {
    }

    public class SimpleButton : Button
    {
    }

    /// <summary>
    /// A label whose Appearance shows once its options are set.
    /// </summary>
    public class LabelControl : Label
    {
        public LabelControl()
        {
            AutoSize = true;
            Appearance = new AppearanceObject();
            Appearance.Changed += (s, e) => Appearance.ApplyTo(this);
        }

        public AppearanceObject Appearance { get; private set; }
    }

    /// <summary>
    /// A list box whose SelectedValue is the selected item.
    /// </summary>
    public class ListBoxControl : ListBox, ISupportInitialize
    {
        public new object SelectedValue
        {
            get { return SelectedItem; }
        }

        void ISupportInitialize.BeginInit()
        {
        }

        void ISupportInitialize.EndInit()
        {
        }
    }

    /// <summary>
    /// A drop-down list set up through its Properties.
    /// </summary>
    public class ComboBoxEdit : ComboBox
    {
        public ComboBoxEdit()
        {
            Properties = new ComboBoxProperties(this);
        }

        public ComboBoxProperties Properties { get; private set; }
    }

    /// <summary>
    /// The settings of a ComboBoxEdit; its Items are the combo's own.
    /// </summary>
    public class ComboBoxProperties : ISupportInitialize
    {
        private readonly ComboBoxEdit owner;

        public ComboBoxProperties(ComboBoxEdit owner)
        {
            this.owner = owner;
            Buttons = new List<EditorButton>();
        }

        public string AccessibleDescription { get; set; }
        public string AccessibleName { get; set; }
        public bool AutoHeight { get; set; }
        public List<EditorButton> Buttons { get; private set; }
        public string NullValuePrompt { get; set; }
        public bool NullValuePromptShowForEmptyValue { get; set; }

        public ComboBox.ObjectCollection Items
        {
            get { return owner.Items; }
        }

        /// <summary>
        /// HideTextEditor lets the user pick an item but type nothing.
        /// </summary>
        public TextEditStyles TextEditStyle
        {
            get { return owner.DropDownStyle == ComboBoxStyle.DropDownList ? TextEditStyles.HideTextEditor : TextEditStyles.Standard; }
            set { owner.DropDownStyle = value == TextEditStyles.HideTextEditor ? ComboBoxStyle.DropDownList : ComboBoxStyle.DropDown; }
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }
}

namespace DevExpress.XtraEditors.Controls
{
    public enum ButtonPredefines
    {
        Combo
    }

    public enum TextEditStyles
    {
        Standard,
        HideTextEditor
    }

    /// <summary>
    /// A button of an editor, of one of the predefined kinds; the stand-in draws none.
    /// </summary>
    public class EditorButton
    {
        public EditorButton(ButtonPredefines kind)
        {
        }
    }
}
