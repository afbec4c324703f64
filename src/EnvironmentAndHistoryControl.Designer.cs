namespace Deep
{
    partial class EnvironmentAndHistoryControl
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
            this.HistoryGroupBox = new System.Windows.Forms.GroupBox();
            this.HistoryDataGridView = new System.Windows.Forms.DataGridView();
            this.HistoryColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.EnvironmentGroupBox = new System.Windows.Forms.GroupBox();
            this.EnvironmentDataGridView = new System.Windows.Forms.DataGridView();
            this.EnvironmentNameColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.EnvironmentValueColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.HistoryGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.HistoryDataGridView)).BeginInit();
            this.EnvironmentGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.EnvironmentDataGridView)).BeginInit();
            this.SuspendLayout();
            // 
            // HistoryGroupBox
            // 
            this.HistoryGroupBox.Controls.Add(this.HistoryDataGridView);
            this.HistoryGroupBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.HistoryGroupBox.Location = new System.Drawing.Point(180, 0);
            this.HistoryGroupBox.Name = "HistoryGroupBox";
            this.HistoryGroupBox.Size = new System.Drawing.Size(177, 391);
            this.HistoryGroupBox.TabIndex = 2;
            this.HistoryGroupBox.TabStop = false;
            this.HistoryGroupBox.Text = "History";
            // 
            // HistoryDataGridView
            // 
            this.HistoryDataGridView.AllowUserToAddRows = false;
            this.HistoryDataGridView.AllowUserToDeleteRows = false;
            this.HistoryDataGridView.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.HistoryDataGridView.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.HistoryDataGridView.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.HistoryDataGridView.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.HistoryDataGridView.ColumnHeadersVisible = false;
            this.HistoryDataGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.HistoryColumn});
            this.HistoryDataGridView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.HistoryDataGridView.Location = new System.Drawing.Point(3, 16);
            this.HistoryDataGridView.Name = "HistoryDataGridView";
            this.HistoryDataGridView.ReadOnly = true;
            this.HistoryDataGridView.RowHeadersVisible = false;
            this.HistoryDataGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.HistoryDataGridView.Size = new System.Drawing.Size(171, 372);
            this.HistoryDataGridView.TabIndex = 1;
            // 
            // HistoryColumn
            // 
            this.HistoryColumn.HeaderText = "History";
            this.HistoryColumn.Name = "HistoryColumn";
            this.HistoryColumn.ReadOnly = true;
            // 
            // EnvironmentGroupBox
            // 
            this.EnvironmentGroupBox.Controls.Add(this.EnvironmentDataGridView);
            this.EnvironmentGroupBox.Dock = System.Windows.Forms.DockStyle.Left;
            this.EnvironmentGroupBox.Location = new System.Drawing.Point(0, 0);
            this.EnvironmentGroupBox.Name = "EnvironmentGroupBox";
            this.EnvironmentGroupBox.Size = new System.Drawing.Size(180, 391);
            this.EnvironmentGroupBox.TabIndex = 1;
            this.EnvironmentGroupBox.TabStop = false;
            this.EnvironmentGroupBox.Text = "Environment";
            // 
            // EnvironmentDataGridView
            // 
            this.EnvironmentDataGridView.AllowUserToAddRows = false;
            this.EnvironmentDataGridView.AllowUserToDeleteRows = false;
            this.EnvironmentDataGridView.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.EnvironmentDataGridView.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.EnvironmentDataGridView.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.EnvironmentDataGridView.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.EnvironmentDataGridView.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            this.EnvironmentDataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.EnvironmentDataGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.EnvironmentNameColumn,
            this.EnvironmentValueColumn});
            this.EnvironmentDataGridView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.EnvironmentDataGridView.Location = new System.Drawing.Point(3, 16);
            this.EnvironmentDataGridView.Name = "EnvironmentDataGridView";
            this.EnvironmentDataGridView.ReadOnly = true;
            this.EnvironmentDataGridView.RowHeadersVisible = false;
            this.EnvironmentDataGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.EnvironmentDataGridView.Size = new System.Drawing.Size(174, 372);
            this.EnvironmentDataGridView.TabIndex = 2;
            // 
            // EnvironmentNameColumn
            // 
            this.EnvironmentNameColumn.HeaderText = "Name";
            this.EnvironmentNameColumn.Name = "EnvironmentNameColumn";
            this.EnvironmentNameColumn.ReadOnly = true;
            // 
            // EnvironmentValueColumn
            // 
            this.EnvironmentValueColumn.HeaderText = "Value";
            this.EnvironmentValueColumn.Name = "EnvironmentValueColumn";
            this.EnvironmentValueColumn.ReadOnly = true;
            // 
            // EnvironmentAndHistoryControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Controls.Add(this.HistoryGroupBox);
            this.Controls.Add(this.EnvironmentGroupBox);
            this.Name = "NmrParametersControl";
            this.Size = new System.Drawing.Size(357, 391);
            this.Resize += new System.EventHandler(this.EnvironmentAndHistoryControlResize);
            this.HistoryGroupBox.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.HistoryDataGridView)).EndInit();
            this.EnvironmentGroupBox.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.EnvironmentDataGridView)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.GroupBox HistoryGroupBox;
        private System.Windows.Forms.DataGridView HistoryDataGridView;
        private System.Windows.Forms.DataGridViewTextBoxColumn HistoryColumn;
        private System.Windows.Forms.GroupBox EnvironmentGroupBox;
        private System.Windows.Forms.DataGridView EnvironmentDataGridView;
        private System.Windows.Forms.DataGridViewTextBoxColumn EnvironmentNameColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn EnvironmentValueColumn;
    }
}
