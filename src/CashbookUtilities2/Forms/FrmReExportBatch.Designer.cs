namespace CashbookUtilities2.Forms
{
    partial class FrmReExportBatch
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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
            components = new System.ComponentModel.Container();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(FrmReExportBatch));
            label10 = new DevExpress.XtraEditors.LabelControl();
            lueBatch = new DevExpress.XtraEditors.GridLookUpEdit();
            gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            gridView2 = new DevExpress.XtraGrid.Views.Grid.GridView();
            repositoryItemCheckEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            errorProvider1 = new System.Windows.Forms.ErrorProvider(components);
            btnViewTemplate = new DevExpress.XtraEditors.SimpleButton();
            btnClose = new DevExpress.XtraEditors.SimpleButton();
            dGridViewReExport = new DevExpress.XtraGrid.GridControl();
            dataColumn1 = new System.Data.DataColumn();
            ((System.ComponentModel.ISupportInitialize)lueBatch.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)gridView1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)repositoryItemCheckEdit1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)errorProvider1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)dGridViewReExport).BeginInit();
            SuspendLayout();
            // 
            // label10
            // 
            label10.Location = new System.Drawing.Point(9, 29);
            label10.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            label10.Name = "label10";
            label10.Size = new System.Drawing.Size(63, 16);
            label10.TabIndex = 4;
            label10.Text = "Select Batch";
            // 
            // lueBatch
            // 
            lueBatch.EnterMoveNextControl = true;
            lueBatch.Location = new System.Drawing.Point(86, 25);
            lueBatch.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            lueBatch.Name = "lueBatch";
            lueBatch.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            lueBatch.Properties.View = gridView1;
            lueBatch.Size = new System.Drawing.Size(179, 22);
            lueBatch.TabIndex = 5;
            // 
            // gridView1
            // 
            gridView1.Appearance.ColumnFilterButton.ForeColor = System.Drawing.Color.Black;
            gridView1.Appearance.ColumnFilterButton.Options.UseForeColor = true;
            gridView1.Appearance.ColumnFilterButtonActive.BackColor = System.Drawing.Color.FromArgb(170, 216, 81);
            gridView1.Appearance.ColumnFilterButtonActive.ForeColor = System.Drawing.Color.Black;
            gridView1.Appearance.ColumnFilterButtonActive.Options.UseBackColor = true;
            gridView1.Appearance.ColumnFilterButtonActive.Options.UseForeColor = true;
            gridView1.Appearance.Empty.BackColor = System.Drawing.Color.FromArgb(244, 247, 252);
            gridView1.Appearance.Empty.BackColor2 = System.Drawing.Color.White;
            gridView1.Appearance.Empty.Options.UseBackColor = true;
            gridView1.Appearance.EvenRow.BackColor = System.Drawing.Color.FromArgb(226, 233, 246);
            gridView1.Appearance.EvenRow.ForeColor = System.Drawing.Color.Black;
            gridView1.Appearance.EvenRow.Options.UseBackColor = true;
            gridView1.Appearance.EvenRow.Options.UseForeColor = true;
            gridView1.Appearance.FilterCloseButton.ForeColor = System.Drawing.Color.Black;
            gridView1.Appearance.FilterCloseButton.Options.UseForeColor = true;
            gridView1.Appearance.FilterPanel.BackColor = System.Drawing.Color.White;
            gridView1.Appearance.FilterPanel.BackColor2 = System.Drawing.Color.White;
            gridView1.Appearance.FilterPanel.ForeColor = System.Drawing.Color.FromArgb(230, 237, 250);
            gridView1.Appearance.FilterPanel.Options.UseBackColor = true;
            gridView1.Appearance.FilterPanel.Options.UseForeColor = true;
            gridView1.Appearance.FixedLine.BackColor = System.Drawing.Color.FromArgb(230, 237, 250);
            gridView1.Appearance.FocusedCell.BackColor = System.Drawing.Color.White;
            gridView1.Appearance.FocusedCell.ForeColor = System.Drawing.Color.Black;
            gridView1.Appearance.FocusedCell.Options.UseBackColor = true;
            gridView1.Appearance.FocusedCell.Options.UseForeColor = true;
            gridView1.Appearance.FocusedRow.BackColor = System.Drawing.Color.White;
            gridView1.Appearance.FocusedRow.ForeColor = System.Drawing.Color.Black;
            gridView1.Appearance.FocusedRow.Options.UseBackColor = true;
            gridView1.Appearance.FocusedRow.Options.UseForeColor = true;
            gridView1.Appearance.FooterPanel.BackColor = System.Drawing.Color.FromArgb(226, 233, 246);
            gridView1.Appearance.FooterPanel.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
            gridView1.Appearance.FooterPanel.Options.UseBackColor = true;
            gridView1.Appearance.FooterPanel.Options.UseForeColor = true;
            gridView1.Appearance.GroupButton.ForeColor = System.Drawing.Color.Black;
            gridView1.Appearance.GroupButton.Options.UseForeColor = true;
            gridView1.Appearance.GroupFooter.BackColor = System.Drawing.Color.FromArgb(169, 169, 169);
            gridView1.Appearance.GroupFooter.BackColor2 = System.Drawing.Color.FromArgb(169, 169, 169);
            gridView1.Appearance.GroupFooter.ForeColor = System.Drawing.Color.Black;
            gridView1.Appearance.GroupFooter.Options.UseBackColor = true;
            gridView1.Appearance.GroupFooter.Options.UseForeColor = true;
            gridView1.Appearance.GroupPanel.BackColor = System.Drawing.Color.White;
            gridView1.Appearance.GroupPanel.BackColor2 = System.Drawing.Color.White;
            gridView1.Appearance.GroupPanel.ForeColor = System.Drawing.Color.Black;
            gridView1.Appearance.GroupPanel.Options.UseBackColor = true;
            gridView1.Appearance.GroupPanel.Options.UseForeColor = true;
            gridView1.Appearance.GroupRow.BackColor = System.Drawing.Color.FromArgb(169, 169, 169);
            gridView1.Appearance.GroupRow.BackColor2 = System.Drawing.Color.White;
            gridView1.Appearance.GroupRow.ForeColor = System.Drawing.Color.Black;
            gridView1.Appearance.GroupRow.Options.UseBackColor = true;
            gridView1.Appearance.GroupRow.Options.UseForeColor = true;
            gridView1.Appearance.HeaderPanel.BackColor = System.Drawing.Color.FromArgb(104, 104, 104);
            gridView1.Appearance.HeaderPanel.ForeColor = System.Drawing.Color.White;
            gridView1.Appearance.HeaderPanel.Options.UseBackColor = true;
            gridView1.Appearance.HeaderPanel.Options.UseForeColor = true;
            gridView1.Appearance.HideSelectionRow.BackColor = System.Drawing.Color.FromArgb(61, 110, 177);
            gridView1.Appearance.HideSelectionRow.ForeColor = System.Drawing.Color.White;
            gridView1.Appearance.HideSelectionRow.Options.UseBackColor = true;
            gridView1.Appearance.HideSelectionRow.Options.UseForeColor = true;
            gridView1.Appearance.HorzLine.BackColor = System.Drawing.Color.FromArgb(169, 169, 169);
            gridView1.Appearance.OddRow.BackColor = System.Drawing.Color.White;
            gridView1.Appearance.OddRow.ForeColor = System.Drawing.Color.Black;
            gridView1.Appearance.OddRow.Options.UseBackColor = true;
            gridView1.Appearance.OddRow.Options.UseForeColor = true;
            gridView1.Appearance.Preview.BackColor = System.Drawing.Color.FromArgb(253, 251, 242);
            gridView1.Appearance.Preview.ForeColor = System.Drawing.Color.FromArgb(60, 60, 60);
            gridView1.Appearance.Preview.Options.UseBackColor = true;
            gridView1.Appearance.Preview.Options.UseForeColor = true;
            gridView1.Appearance.Row.BackColor = System.Drawing.Color.White;
            gridView1.Appearance.Row.ForeColor = System.Drawing.Color.Black;
            gridView1.Appearance.Row.Options.UseBackColor = true;
            gridView1.Appearance.Row.Options.UseForeColor = true;
            gridView1.Appearance.RowSeparator.BackColor = System.Drawing.Color.White;
            gridView1.Appearance.RowSeparator.BackColor2 = System.Drawing.Color.White;
            gridView1.Appearance.SelectedRow.BackColor = System.Drawing.Color.FromArgb(82, 82, 82);
            gridView1.Appearance.SelectedRow.ForeColor = System.Drawing.Color.White;
            gridView1.Appearance.SelectedRow.Options.UseBackColor = true;
            gridView1.Appearance.SelectedRow.Options.UseForeColor = true;
            gridView1.Appearance.TopNewRow.BackColor = System.Drawing.Color.White;
            gridView1.Appearance.TopNewRow.Options.UseBackColor = true;
            gridView1.Appearance.VertLine.BackColor = System.Drawing.Color.FromArgb(169, 169, 169);
            gridView1.Appearance.ViewCaption.BackColor = System.Drawing.Color.FromArgb(104, 104, 104);
            gridView1.Appearance.ViewCaption.BackColor2 = System.Drawing.Color.White;
            gridView1.Appearance.ViewCaption.ForeColor = System.Drawing.Color.Black;
            gridView1.Appearance.ViewCaption.Options.UseBackColor = true;
            gridView1.Appearance.ViewCaption.Options.UseForeColor = true;
            gridView1.Name = "gridView1";
            gridView1.OptionsView.EnableAppearanceEvenRow = true;
            gridView1.OptionsView.EnableAppearanceOddRow = true;
            // 
            // repositoryItemCheckEdit1
            // 
            repositoryItemCheckEdit1.AutoHeight = false;
            repositoryItemCheckEdit1.Name = "repositoryItemCheckEdit1";
            // 
            // errorProvider1
            // 
            errorProvider1.ContainerControl = this;
            errorProvider1.Icon = (System.Drawing.Icon)resources.GetObject("errorProvider1.Icon");
            // 
            // btnViewTemplate
            // 
            btnViewTemplate.Location = new System.Drawing.Point(698, 564);
            btnViewTemplate.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            btnViewTemplate.Name = "btnViewTemplate";
            btnViewTemplate.Size = new System.Drawing.Size(125, 35);
            btnViewTemplate.TabIndex = 16;
            btnViewTemplate.Text = "Re-Export Batch";
            btnViewTemplate.Click += btnExecute_Click;
            // 
            // btnClose
            // 
            btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            btnClose.Location = new System.Drawing.Point(829, 564);
            btnClose.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            btnClose.Name = "btnClose";
            btnClose.Size = new System.Drawing.Size(125, 35);
            btnClose.TabIndex = 17;
            btnClose.Text = "Cancel";
            btnClose.Click += btnCancel_Click;
            // 
            // dGridViewReExport
            // 
            dGridViewReExport.Location = new System.Drawing.Point(9, 68);
            dGridViewReExport.MainView = gridView2;
            dGridViewReExport.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            dGridViewReExport.Name = "dGridViewReExport";
            dGridViewReExport.ShowOnlyPredefinedDetails = true;
            dGridViewReExport.Size = new System.Drawing.Size(912, 485);
            dGridViewReExport.TabIndex = 20;
            dGridViewReExport.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { gridView2 });
            // 
            // dataColumn1
            // 
            dataColumn1.Caption = "Reexport";
            dataColumn1.ColumnName = "ReExport";
            dataColumn1.DataType = typeof(bool);
            // 
            // FrmReExportBatch
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(941, 613);
            Controls.Add(dGridViewReExport);
            Controls.Add(btnClose);
            Controls.Add(btnViewTemplate);
            Controls.Add(lueBatch);
            Controls.Add(label10);
            Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
            Location = new System.Drawing.Point(11, 12);
            Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            Name = "FrmReExportBatch";
            StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            Text = "Re-Export Batch";
            Load += FrmReExportBatch_Load;
            ((System.ComponentModel.ISupportInitialize)lueBatch.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)gridView1).EndInit();
            ((System.ComponentModel.ISupportInitialize)repositoryItemCheckEdit1).EndInit();
            ((System.ComponentModel.ISupportInitialize)errorProvider1).EndInit();
            ((System.ComponentModel.ISupportInitialize)dGridViewReExport).EndInit();
            ResumeLayout(false);
        }

        #endregion

        private DevExpress.XtraEditors.LabelControl label10;
        private DevExpress.XtraEditors.GridLookUpEdit lueBatch;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView2;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit1;
        private System.Windows.Forms.ErrorProvider errorProvider1;
        private DevExpress.XtraEditors.SimpleButton btnViewTemplate;
        private DevExpress.XtraEditors.SimpleButton btnClose;
        private DevExpress.XtraGrid.GridControl dGridViewReExport;
        private System.Data.DataColumn dataColumn1;
    }
}
