/*
 * Shows the "How Do I" help page, Help\HowDoIIndex.htm under the application root, in a browser
 * control that fills the form; the form stays on top and is placed by its caller.
 */
using System;
using System.Windows.Forms;

namespace CashbookUtilities2
{
    public class frmHowDoI : DevExpress.XtraEditors.XtraForm
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.WebBrowser wbHowDoI;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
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
            this.wbHowDoI = new System.Windows.Forms.WebBrowser();
            this.SuspendLayout();
            // 
            // wbHowDoI
            // 
            this.wbHowDoI.Dock = System.Windows.Forms.DockStyle.Fill;
            this.wbHowDoI.Location = new System.Drawing.Point(0, 0);
            this.wbHowDoI.MinimumSize = new System.Drawing.Size(20, 20);
            this.wbHowDoI.Name = "wbHowDoI";
            this.wbHowDoI.Size = new System.Drawing.Size(383, 549);
            this.wbHowDoI.TabIndex = 7;
            // 
            // frmHowDoI
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(383, 549);
            this.Controls.Add(this.wbHowDoI);
            this.Name = "frmHowDoI";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "How Do I";
            this.TopMost = true;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmHowDoI_FormClosing);
            this.Load += new System.EventHandler(this.frmHowDoI_Load);
            this.ResumeLayout(false);
        }

        #endregion

        public frmHowDoI()
        {
            InitializeComponent();
        }

        private void frmHowDoI_Load(object sender, EventArgs e)
        {
            OpenHowDoI();
        }

        private void frmHowDoI_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Detaches the browser control from the form while it closes.
            wbHowDoI.Parent = null;
        }

        private void OpenHowDoI()
        {
            // The path is built from the parts "Help" and "HowDoIIndex.htm" and then joined to the
            // application root folder.
            wbHowDoI.Navigate(Tools.DataFolderHelperFunctions.CombineWithApplicationRootPath(System.IO.Path.Combine("Help", "HowDoIIndex.htm")));
        }
    }

    
}
