/*
 * Shows a small fixed window, centred on screen and kept above other windows, with one progress
 * bar filling its 123 by 10 client area at a fixed value of 65. The bar field is public so callers
 * can change its value.
 */
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace App.Splash
{
    internal class ProgressForm : System.Windows.Forms.Form
    {
        private System.ComponentModel.Container components = null;
        public System.Windows.Forms.ProgressBar progressBar1;

        public ProgressForm()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ProgressForm));
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.SuspendLayout();
            this.progressBar1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.progressBar1.Location = new System.Drawing.Point(0, 0);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(123, 10);
            this.progressBar1.TabIndex = 0;
            this.progressBar1.Value = 65;
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(123, 10);
            this.Controls.Add(this.progressBar1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
            this.Name = "InformationForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Włączone składniki systemu";
            this.TopMost = true;
            this.ResumeLayout(false);
        }
        #endregion
    }
}
