namespace Brivalin.RN.Plugin.RatePanel.Rate
{
    partial class CRatePanel
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.cRate1 = new CRate();
            this.SuspendLayout();
            // 
            // cRate1
            // 
            this.cRate1.CRateEntity = null;
            this.cRate1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cRate1.Location = new System.Drawing.Point(0, 0);
            this.cRate1.Margin = new System.Windows.Forms.Padding(0);
            this.cRate1.Name = "cRate1";
            this.cRate1.Size = new System.Drawing.Size(464, 324);
            this.cRate1.TabIndex = 0;
            // 
            // CRatePanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.cRate1);
            this.Name = "CRatePanel";
            this.Size = new System.Drawing.Size(464, 324);
            this.ResumeLayout(false);
        }

        #endregion

        private CRate cRate1;
    }
}
