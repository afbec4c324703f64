namespace Deep
{
    partial class DatabaseDialogForm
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
            this.components = new System.ComponentModel.Container();
            this.DatabaseDataGridView = new System.Windows.Forms.DataGridView();
            this.IdColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.NameColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.TypeColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.NotesColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DateTimeColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ContentsColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ButtonsPanel = new System.Windows.Forms.Panel();
            this.DeleteButton = new System.Windows.Forms.Button();
            this.OkButton = new System.Windows.Forms.Button();
            this.CancButton = new System.Windows.Forms.Button();
            this.NewButton = new System.Windows.Forms.Button();
            this.ChangeButton = new System.Windows.Forms.Button();
            this.DatabasePathLabel = new System.Windows.Forms.Label();
            this.NotesFilterTextBox = new System.Windows.Forms.TextBox();
            this.TypeFilterTextBox = new System.Windows.Forms.TextBox();
            this.MatchesLabel = new System.Windows.Forms.Label();
            this.NameFilterTextBox = new System.Windows.Forms.TextBox();
            this.DatabaseFolderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
            this.DataGridViewToolTip = new System.Windows.Forms.ToolTip(this.components);
            this.FiltersGroupBox = new System.Windows.Forms.GroupBox();
            this.MatchesGroupBox = new System.Windows.Forms.GroupBox();
            this.NotesGroupBox = new System.Windows.Forms.GroupBox();
            this.TypeGroupBox = new System.Windows.Forms.GroupBox();
            this.NameGroupBox = new System.Windows.Forms.GroupBox();
            this.ModifyButtonPanel = new System.Windows.Forms.Panel();
            this.ModifyButton = new System.Windows.Forms.Button();
            this.DatabaseGroupBox = new System.Windows.Forms.GroupBox();
            ((System.ComponentModel.ISupportInitialize)(this.DatabaseDataGridView)).BeginInit();
            this.ButtonsPanel.SuspendLayout();
            this.FiltersGroupBox.SuspendLayout();
            this.MatchesGroupBox.SuspendLayout();
            this.NotesGroupBox.SuspendLayout();
            this.TypeGroupBox.SuspendLayout();
            this.NameGroupBox.SuspendLayout();
            this.ModifyButtonPanel.SuspendLayout();
            this.DatabaseGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // DatabaseDataGridView
            // 
            this.DatabaseDataGridView.AllowUserToAddRows = false;
            this.DatabaseDataGridView.AllowUserToDeleteRows = false;
            this.DatabaseDataGridView.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.DisplayedCells;
            this.DatabaseDataGridView.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.DatabaseDataGridView.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.DatabaseDataGridView.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            this.DatabaseDataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.DatabaseDataGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.IdColumn,
            this.NameColumn,
            this.TypeColumn,
            this.NotesColumn,
            this.DateTimeColumn,
            this.ContentsColumn});
            this.DatabaseDataGridView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.DatabaseDataGridView.Location = new System.Drawing.Point(0, 134);
            this.DatabaseDataGridView.Name = "DatabaseDataGridView";
            this.DatabaseDataGridView.ReadOnly = true;
            this.DatabaseDataGridView.RowHeadersVisible = false;
            this.DatabaseDataGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.DatabaseDataGridView.ShowCellToolTips = false;
            this.DatabaseDataGridView.Size = new System.Drawing.Size(634, 322);
            this.DatabaseDataGridView.TabIndex = 0;
            this.DatabaseDataGridView.CellMouseEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.DatabaseDataGridViewCellMouseEnter);
            this.DatabaseDataGridView.CellMouseLeave += new System.Windows.Forms.DataGridViewCellEventHandler(this.DatabaseDataGridViewCellMouseLeave);
            // 
            // IdColumn
            // 
            this.IdColumn.HeaderText = "#";
            this.IdColumn.Name = "IdColumn";
            this.IdColumn.ReadOnly = true;
            this.IdColumn.Width = 38;
            // 
            // NameColumn
            // 
            this.NameColumn.HeaderText = "Name";
            this.NameColumn.Name = "NameColumn";
            this.NameColumn.ReadOnly = true;
            this.NameColumn.Width = 59;
            // 
            // TypeColumn
            // 
            this.TypeColumn.HeaderText = "Type";
            this.TypeColumn.Name = "TypeColumn";
            this.TypeColumn.ReadOnly = true;
            this.TypeColumn.Width = 55;
            // 
            // NotesColumn
            // 
            this.NotesColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.NotesColumn.HeaderText = "Notes";
            this.NotesColumn.Name = "NotesColumn";
            this.NotesColumn.ReadOnly = true;
            // 
            // DateTimeColumn
            // 
            this.DateTimeColumn.HeaderText = "DateTime";
            this.DateTimeColumn.Name = "DateTimeColumn";
            this.DateTimeColumn.ReadOnly = true;
            this.DateTimeColumn.Width = 77;
            // 
            // ContentsColumn
            // 
            this.ContentsColumn.HeaderText = "Contents";
            this.ContentsColumn.Name = "ContentsColumn";
            this.ContentsColumn.ReadOnly = true;
            this.ContentsColumn.Width = 73;
            // 
            // ButtonsPanel
            // 
            this.ButtonsPanel.Controls.Add(this.DeleteButton);
            this.ButtonsPanel.Controls.Add(this.OkButton);
            this.ButtonsPanel.Controls.Add(this.CancButton);
            this.ButtonsPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.ButtonsPanel.Location = new System.Drawing.Point(0, 456);
            this.ButtonsPanel.Name = "ButtonsPanel";
            this.ButtonsPanel.Size = new System.Drawing.Size(634, 62);
            this.ButtonsPanel.TabIndex = 3;
            // 
            // DeleteButton
            // 
            this.DeleteButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.DeleteButton.Location = new System.Drawing.Point(12, 15);
            this.DeleteButton.Name = "DeleteButton";
            this.DeleteButton.Size = new System.Drawing.Size(56, 35);
            this.DeleteButton.TabIndex = 0;
            this.DeleteButton.Text = "Delete";
            this.DeleteButton.UseVisualStyleBackColor = true;
            this.DeleteButton.Click += new System.EventHandler(this.DeleteButtonClick);
            // 
            // OkButton
            // 
            this.OkButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.OkButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.OkButton.Location = new System.Drawing.Point(504, 15);
            this.OkButton.Name = "OkButton";
            this.OkButton.Size = new System.Drawing.Size(56, 35);
            this.OkButton.TabIndex = 1;
            this.OkButton.Text = "OK";
            this.OkButton.UseVisualStyleBackColor = true;
            // 
            // CancButton
            // 
            this.CancButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.CancButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.CancButton.Location = new System.Drawing.Point(566, 15);
            this.CancButton.Name = "CancButton";
            this.CancButton.Size = new System.Drawing.Size(56, 35);
            this.CancButton.TabIndex = 2;
            this.CancButton.Text = "Cancel";
            this.CancButton.UseVisualStyleBackColor = true;
            // 
            // NewButton
            // 
            this.NewButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.NewButton.Location = new System.Drawing.Point(566, 18);
            this.NewButton.Name = "NewButton";
            this.NewButton.Size = new System.Drawing.Size(56, 35);
            this.NewButton.TabIndex = 2;
            this.NewButton.Text = "New";
            this.NewButton.UseVisualStyleBackColor = true;
            this.NewButton.Click += new System.EventHandler(this.NewButtonClick);
            // 
            // ChangeButton
            // 
            this.ChangeButton.Location = new System.Drawing.Point(12, 19);
            this.ChangeButton.Name = "ChangeButton";
            this.ChangeButton.Size = new System.Drawing.Size(56, 35);
            this.ChangeButton.TabIndex = 0;
            this.ChangeButton.Text = "Change";
            this.ChangeButton.UseVisualStyleBackColor = true;
            this.ChangeButton.Click += new System.EventHandler(this.ChangeButtonClick);
            // 
            // DatabasePathLabel
            // 
            this.DatabasePathLabel.AutoSize = true;
            this.DatabasePathLabel.Location = new System.Drawing.Point(74, 30);
            this.DatabasePathLabel.Name = "DatabasePathLabel";
            this.DatabasePathLabel.Size = new System.Drawing.Size(33, 13);
            this.DatabasePathLabel.TabIndex = 1;
            this.DatabasePathLabel.Text = "name";
            // 
            // NotesFilterTextBox
            // 
            this.NotesFilterTextBox.Enabled = false;
            this.NotesFilterTextBox.Location = new System.Drawing.Point(6, 17);
            this.NotesFilterTextBox.Name = "NotesFilterTextBox";
            this.NotesFilterTextBox.ReadOnly = true;
            this.NotesFilterTextBox.Size = new System.Drawing.Size(129, 20);
            this.NotesFilterTextBox.TabIndex = 1;
            // 
            // TypeFilterTextBox
            // 
            this.TypeFilterTextBox.Enabled = false;
            this.TypeFilterTextBox.Location = new System.Drawing.Point(6, 17);
            this.TypeFilterTextBox.Name = "TypeFilterTextBox";
            this.TypeFilterTextBox.ReadOnly = true;
            this.TypeFilterTextBox.Size = new System.Drawing.Size(129, 20);
            this.TypeFilterTextBox.TabIndex = 1;
            // 
            // MatchesLabel
            // 
            this.MatchesLabel.Location = new System.Drawing.Point(6, 20);
            this.MatchesLabel.Name = "MatchesLabel";
            this.MatchesLabel.Size = new System.Drawing.Size(100, 23);
            this.MatchesLabel.TabIndex = 0;
            this.MatchesLabel.Text = "number of matches";
            // 
            // NameFilterTextBox
            // 
            this.NameFilterTextBox.Location = new System.Drawing.Point(6, 17);
            this.NameFilterTextBox.Name = "NameFilterTextBox";
            this.NameFilterTextBox.ReadOnly = true;
            this.NameFilterTextBox.Size = new System.Drawing.Size(129, 20);
            this.NameFilterTextBox.TabIndex = 1;
            // 
            // DatabaseFolderBrowserDialog
            // 
            this.DatabaseFolderBrowserDialog.Description = "Select database directory";
            // 
            // DataGridViewToolTip
            // 
            this.DataGridViewToolTip.AutomaticDelay = 30;
            this.DataGridViewToolTip.AutoPopDelay = 30000;
            this.DataGridViewToolTip.InitialDelay = 30;
            this.DataGridViewToolTip.ReshowDelay = 100;
            // 
            // FiltersGroupBox
            // 
            this.FiltersGroupBox.Controls.Add(this.MatchesGroupBox);
            this.FiltersGroupBox.Controls.Add(this.NotesGroupBox);
            this.FiltersGroupBox.Controls.Add(this.TypeGroupBox);
            this.FiltersGroupBox.Controls.Add(this.NameGroupBox);
            this.FiltersGroupBox.Controls.Add(this.ModifyButtonPanel);
            this.FiltersGroupBox.Dock = System.Windows.Forms.DockStyle.Top;
            this.FiltersGroupBox.Location = new System.Drawing.Point(0, 63);
            this.FiltersGroupBox.Name = "FiltersGroupBox";
            this.FiltersGroupBox.Size = new System.Drawing.Size(634, 71);
            this.FiltersGroupBox.TabIndex = 1;
            this.FiltersGroupBox.TabStop = false;
            this.FiltersGroupBox.Text = "Filters";
            // 
            // MatchesGroupBox
            // 
            this.MatchesGroupBox.Controls.Add(this.MatchesLabel);
            this.MatchesGroupBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.MatchesGroupBox.Location = new System.Drawing.Point(500, 16);
            this.MatchesGroupBox.Name = "MatchesGroupBox";
            this.MatchesGroupBox.Size = new System.Drawing.Size(131, 52);
            this.MatchesGroupBox.TabIndex = 3;
            this.MatchesGroupBox.TabStop = false;
            this.MatchesGroupBox.Text = "Matches";
            // 
            // NotesGroupBox
            // 
            this.NotesGroupBox.Controls.Add(this.NotesFilterTextBox);
            this.NotesGroupBox.Dock = System.Windows.Forms.DockStyle.Left;
            this.NotesGroupBox.Location = new System.Drawing.Point(359, 16);
            this.NotesGroupBox.Name = "NotesGroupBox";
            this.NotesGroupBox.Size = new System.Drawing.Size(141, 52);
            this.NotesGroupBox.TabIndex = 2;
            this.NotesGroupBox.TabStop = false;
            this.NotesGroupBox.Text = "Notes";
            // 
            // TypeGroupBox
            // 
            this.TypeGroupBox.Controls.Add(this.TypeFilterTextBox);
            this.TypeGroupBox.Dock = System.Windows.Forms.DockStyle.Left;
            this.TypeGroupBox.Location = new System.Drawing.Point(218, 16);
            this.TypeGroupBox.Name = "TypeGroupBox";
            this.TypeGroupBox.Size = new System.Drawing.Size(141, 52);
            this.TypeGroupBox.TabIndex = 1;
            this.TypeGroupBox.TabStop = false;
            this.TypeGroupBox.Text = "Type";
            // 
            // NameGroupBox
            // 
            this.NameGroupBox.Controls.Add(this.NameFilterTextBox);
            this.NameGroupBox.Dock = System.Windows.Forms.DockStyle.Left;
            this.NameGroupBox.Location = new System.Drawing.Point(77, 16);
            this.NameGroupBox.Name = "NameGroupBox";
            this.NameGroupBox.Size = new System.Drawing.Size(141, 52);
            this.NameGroupBox.TabIndex = 0;
            this.NameGroupBox.TabStop = false;
            this.NameGroupBox.Text = "Name";
            // 
            // ModifyButtonPanel
            // 
            this.ModifyButtonPanel.Controls.Add(this.ModifyButton);
            this.ModifyButtonPanel.Dock = System.Windows.Forms.DockStyle.Left;
            this.ModifyButtonPanel.Location = new System.Drawing.Point(3, 16);
            this.ModifyButtonPanel.Name = "ModifyButtonPanel";
            this.ModifyButtonPanel.Size = new System.Drawing.Size(74, 52);
            this.ModifyButtonPanel.TabIndex = 5;
            // 
            // ModifyButton
            // 
            this.ModifyButton.Location = new System.Drawing.Point(9, 8);
            this.ModifyButton.Name = "ModifyButton";
            this.ModifyButton.Size = new System.Drawing.Size(56, 35);
            this.ModifyButton.TabIndex = 4;
            this.ModifyButton.Text = "Modify";
            this.ModifyButton.UseVisualStyleBackColor = true;
            this.ModifyButton.Click += new System.EventHandler(this.ModifyButtonClick);
            // 
            // DatabaseGroupBox
            // 
            this.DatabaseGroupBox.Controls.Add(this.NewButton);
            this.DatabaseGroupBox.Controls.Add(this.ChangeButton);
            this.DatabaseGroupBox.Controls.Add(this.DatabasePathLabel);
            this.DatabaseGroupBox.Dock = System.Windows.Forms.DockStyle.Top;
            this.DatabaseGroupBox.Location = new System.Drawing.Point(0, 0);
            this.DatabaseGroupBox.Name = "DatabaseGroupBox";
            this.DatabaseGroupBox.Size = new System.Drawing.Size(634, 63);
            this.DatabaseGroupBox.TabIndex = 0;
            this.DatabaseGroupBox.TabStop = false;
            this.DatabaseGroupBox.Text = "Database";
            // 
            // DatabaseDialogForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(634, 518);
            this.Controls.Add(this.DatabaseDataGridView);
            this.Controls.Add(this.FiltersGroupBox);
            this.Controls.Add(this.ButtonsPanel);
            this.Controls.Add(this.DatabaseGroupBox);
            this.MinimizeBox = false;
            this.Name = "DatabaseDialogForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Database selection";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.DatabaseDialogFormFormClosed);
            this.Shown += new System.EventHandler(this.DatabaseDialogFormShown);
            ((System.ComponentModel.ISupportInitialize)(this.DatabaseDataGridView)).EndInit();
            this.ButtonsPanel.ResumeLayout(false);
            this.FiltersGroupBox.ResumeLayout(false);
            this.MatchesGroupBox.ResumeLayout(false);
            this.NotesGroupBox.ResumeLayout(false);
            this.NotesGroupBox.PerformLayout();
            this.TypeGroupBox.ResumeLayout(false);
            this.TypeGroupBox.PerformLayout();
            this.NameGroupBox.ResumeLayout(false);
            this.NameGroupBox.PerformLayout();
            this.ModifyButtonPanel.ResumeLayout(false);
            this.DatabaseGroupBox.ResumeLayout(false);
            this.DatabaseGroupBox.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.DataGridView DatabaseDataGridView;
        private System.Windows.Forms.TextBox NotesFilterTextBox;
        private System.Windows.Forms.TextBox TypeFilterTextBox;
        private System.Windows.Forms.ToolTip DataGridViewToolTip;
        private System.Windows.Forms.DataGridViewTextBoxColumn ContentsColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn TypeColumn;
        private System.Windows.Forms.FolderBrowserDialog DatabaseFolderBrowserDialog;
        private System.Windows.Forms.Button ChangeButton;
        private System.Windows.Forms.Label DatabasePathLabel;
        private System.Windows.Forms.DataGridViewTextBoxColumn NotesColumn;
        private System.Windows.Forms.Label MatchesLabel;
        private System.Windows.Forms.TextBox NameFilterTextBox;
        private System.Windows.Forms.Button OkButton;
        private System.Windows.Forms.Button CancButton;
        private System.Windows.Forms.Panel ButtonsPanel;
        private System.Windows.Forms.DataGridViewTextBoxColumn DateTimeColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn NameColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn IdColumn;
        private System.Windows.Forms.GroupBox FiltersGroupBox;
        private System.Windows.Forms.GroupBox NotesGroupBox;
        private System.Windows.Forms.GroupBox TypeGroupBox;
        private System.Windows.Forms.GroupBox NameGroupBox;
        private System.Windows.Forms.GroupBox MatchesGroupBox;
        private System.Windows.Forms.Button DeleteButton;
        private System.Windows.Forms.Button NewButton;
        private System.Windows.Forms.GroupBox DatabaseGroupBox;
        private System.Windows.Forms.Button ModifyButton;
        private System.Windows.Forms.Panel ModifyButtonPanel;
    }
}
