using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Brivalin.Pingo.Utils.UI.Inputbox;

namespace Brivalin.RN.Plugin.RatePanel.Rate
{
    public partial class Add : System.Windows.Forms.Form
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public Add()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.inputBox1 = new Brivalin.Pingo.Utils.UI.Inputbox.InputBox();
            ((System.ComponentModel.ISupportInitialize)(this.inputBox1.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // inputBox1
            // 
            this.inputBox1.EnterMoveNextControl = true;
            this.inputBox1.Location = new System.Drawing.Point(117, 77);
            this.inputBox1.Name = "inputBox1";
            this.inputBox1.Precision = ((uint)(0u));
            this.inputBox1.Properties.Appearance.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold);
            this.inputBox1.Properties.Appearance.Options.UseFont = true;
            this.inputBox1.Properties.Appearance.Options.UseTextOptions = true;
            this.inputBox1.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.inputBox1.Properties.AppearanceFocused.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold);
            this.inputBox1.Properties.AppearanceFocused.Options.UseFont = true;
            this.inputBox1.Properties.AppearanceFocused.Options.UseTextOptions = true;
            this.inputBox1.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.inputBox1.Size = new System.Drawing.Size(100, 20);
            this.inputBox1.TabIndex = 0;
            // 
            // Add
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(284, 262);
            this.Controls.Add(this.inputBox1);
            this.Name = "Add";
            this.Text = "Add";
            ((System.ComponentModel.ISupportInitialize)(this.inputBox1.Properties)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        private Brivalin.Pingo.Utils.UI.Inputbox.InputBox inputBox1;
    }
}
