namespace Deep
{
    partial class DatabaseFilterForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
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
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.NotesFilterGroupBox = new System.Windows.Forms.GroupBox();
            this.NotesFilterPanel = new System.Windows.Forms.Panel();
            this.NotesFilterTextBox = new System.Windows.Forms.TextBox();
            this.NotesFilterCheckBox = new System.Windows.Forms.CheckBox();
            this.TypeFilterGroupBox = new System.Windows.Forms.GroupBox();
            this.TypeFilterPanel = new System.Windows.Forms.Panel();
            this.TypeFilterTextBox = new System.Windows.Forms.TextBox();
            this.TypeFilterCheckBox = new System.Windows.Forms.CheckBox();
            this.NameFilterGroupBox = new System.Windows.Forms.GroupBox();
            this.NameFilterPanel = new System.Windows.Forms.Panel();
            this.NameFilterTextBox = new System.Windows.Forms.TextBox();
            this.NameFilterCheckBox = new System.Windows.Forms.CheckBox();
            this.FiltersPanel = new System.Windows.Forms.Panel();
            this.CancButton = new System.Windows.Forms.Button();
            this.OkButton = new System.Windows.Forms.Button();
            this.ButtonsPanel = new System.Windows.Forms.Panel();
            this.ToolTip = new System.Windows.Forms.ToolTip(this.components);
            this.NotesFilterGroupBox.SuspendLayout();
            this.NotesFilterPanel.SuspendLayout();
            this.TypeFilterGroupBox.SuspendLayout();
            this.TypeFilterPanel.SuspendLayout();
            this.NameFilterGroupBox.SuspendLayout();
            this.NameFilterPanel.SuspendLayout();
            this.FiltersPanel.SuspendLayout();
            this.ButtonsPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // NotesFilterGroupBox
            // 
            this.NotesFilterGroupBox.Controls.Add(this.NotesFilterPanel);
            this.NotesFilterGroupBox.Location = new System.Drawing.Point(355, 3);
            this.NotesFilterGroupBox.Name = "NotesFilterGroupBox";
            this.NotesFilterGroupBox.Size = new System.Drawing.Size(155, 48);
            this.NotesFilterGroupBox.TabIndex = 2;
            this.NotesFilterGroupBox.TabStop = false;
            this.NotesFilterGroupBox.Text = "Notes";
            // 
            // NotesFilterPanel
            // 
            this.NotesFilterPanel.Controls.Add(this.NotesFilterTextBox);
            this.NotesFilterPanel.Controls.Add(this.NotesFilterCheckBox);
            this.NotesFilterPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.NotesFilterPanel.Location = new System.Drawing.Point(3, 16);
            this.NotesFilterPanel.Name = "NotesFilterPanel";
            this.NotesFilterPanel.Size = new System.Drawing.Size(149, 29);
            this.NotesFilterPanel.TabIndex = 2;
            // 
            // NotesFilterTextBox
            // 
            this.NotesFilterTextBox.Location = new System.Drawing.Point(37, 3);
            this.NotesFilterTextBox.Name = "NotesFilterTextBox";
            this.NotesFilterTextBox.Size = new System.Drawing.Size(100, 20);
            this.NotesFilterTextBox.TabIndex = 1;
            // 
            // NotesFilterCheckBox
            // 
            this.NotesFilterCheckBox.AutoSize = true;
            this.NotesFilterCheckBox.Location = new System.Drawing.Point(4, 6);
            this.NotesFilterCheckBox.Name = "NotesFilterCheckBox";
            this.NotesFilterCheckBox.Size = new System.Drawing.Size(15, 14);
            this.NotesFilterCheckBox.TabIndex = 0;
            this.ToolTip.SetToolTip(this.NotesFilterCheckBox, "Enable filter");
            this.NotesFilterCheckBox.UseVisualStyleBackColor = true;
            this.NotesFilterCheckBox.Click += new System.EventHandler(this.NotesFilterCheckBoxClick);
            // 
            // TypeFilterGroupBox
            // 
            this.TypeFilterGroupBox.Controls.Add(this.TypeFilterPanel);
            this.TypeFilterGroupBox.Location = new System.Drawing.Point(169, 3);
            this.TypeFilterGroupBox.Name = "TypeFilterGroupBox";
            this.TypeFilterGroupBox.Size = new System.Drawing.Size(180, 48);
            this.TypeFilterGroupBox.TabIndex = 1;
            this.TypeFilterGroupBox.TabStop = false;
            this.TypeFilterGroupBox.Text = "Type";
            // 
            // TypeFilterPanel
            // 
            this.TypeFilterPanel.Controls.Add(this.TypeFilterTextBox);
            this.TypeFilterPanel.Controls.Add(this.TypeFilterCheckBox);
            this.TypeFilterPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TypeFilterPanel.Location = new System.Drawing.Point(3, 16);
            this.TypeFilterPanel.Name = "TypeFilterPanel";
            this.TypeFilterPanel.Size = new System.Drawing.Size(174, 29);
            this.TypeFilterPanel.TabIndex = 2;
            // 
            // TypeFilterTextBox
            // 
            this.TypeFilterTextBox.Location = new System.Drawing.Point(52, 3);
            this.TypeFilterTextBox.Name = "TypeFilterTextBox";
            this.TypeFilterTextBox.Size = new System.Drawing.Size(100, 20);
            this.TypeFilterTextBox.TabIndex = 1;
            // 
            // TypeFilterCheckBox
            // 
            this.TypeFilterCheckBox.AutoSize = true;
            this.TypeFilterCheckBox.Location = new System.Drawing.Point(17, 6);
            this.TypeFilterCheckBox.Name = "TypeFilterCheckBox";
            this.TypeFilterCheckBox.Size = new System.Drawing.Size(15, 14);
            this.TypeFilterCheckBox.TabIndex = 0;
            this.ToolTip.SetToolTip(this.TypeFilterCheckBox, "Enable filter");
            this.TypeFilterCheckBox.UseVisualStyleBackColor = true;
            this.TypeFilterCheckBox.Click += new System.EventHandler(this.TypeFilterCheckBoxClick);
            // 
            // NameFilterGroupBox
            // 
            this.NameFilterGroupBox.Controls.Add(this.NameFilterPanel);
            this.NameFilterGroupBox.Location = new System.Drawing.Point(5, 3);
            this.NameFilterGroupBox.Name = "NameFilterGroupBox";
            this.NameFilterGroupBox.Size = new System.Drawing.Size(158, 48);
            this.NameFilterGroupBox.TabIndex = 0;
            this.NameFilterGroupBox.TabStop = false;
            this.NameFilterGroupBox.Text = "Name";
            // 
            // NameFilterPanel
            // 
            this.NameFilterPanel.Controls.Add(this.NameFilterTextBox);
            this.NameFilterPanel.Controls.Add(this.NameFilterCheckBox);
            this.NameFilterPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.NameFilterPanel.Location = new System.Drawing.Point(3, 16);
            this.NameFilterPanel.Name = "NameFilterPanel";
            this.NameFilterPanel.Size = new System.Drawing.Size(152, 29);
            this.NameFilterPanel.TabIndex = 2;
            // 
            // NameFilterTextBox
            // 
            this.NameFilterTextBox.Location = new System.Drawing.Point(40, 3);
            this.NameFilterTextBox.Name = "NameFilterTextBox";
            this.NameFilterTextBox.Size = new System.Drawing.Size(100, 20);
            this.NameFilterTextBox.TabIndex = 1;
            // 
            // NameFilterCheckBox
            // 
            this.NameFilterCheckBox.Location = new System.Drawing.Point(19, 9);
            this.NameFilterCheckBox.Name = "NameFilterCheckBox";
            this.NameFilterCheckBox.Size = new System.Drawing.Size(15, 14);
            this.NameFilterCheckBox.TabIndex = 0;
            this.ToolTip.SetToolTip(this.NameFilterCheckBox, "Enable filter");
            this.NameFilterCheckBox.UseVisualStyleBackColor = true;
            this.NameFilterCheckBox.Click += new System.EventHandler(this.NameFilterCheckBoxClick);
            // 
            // FiltersPanel
            // 
            this.FiltersPanel.Controls.Add(this.NotesFilterGroupBox);
            this.FiltersPanel.Controls.Add(this.TypeFilterGroupBox);
            this.FiltersPanel.Controls.Add(this.NameFilterGroupBox);
            this.FiltersPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.FiltersPanel.Location = new System.Drawing.Point(0, 0);
            this.FiltersPanel.Name = "FiltersPanel";
            this.FiltersPanel.Size = new System.Drawing.Size(584, 54);
            this.FiltersPanel.TabIndex = 0;
            // 
            // CancButton
            // 
            this.CancButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.CancButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.CancButton.Location = new System.Drawing.Point(516, 11);
            this.CancButton.Name = "CancButton";
            this.CancButton.Size = new System.Drawing.Size(56, 35);
            this.CancButton.TabIndex = 2;
            this.CancButton.Text = "Cancel";
            this.CancButton.UseVisualStyleBackColor = true;
            // 
            // OkButton
            // 
            this.OkButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.OkButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.OkButton.Location = new System.Drawing.Point(454, 11);
            this.OkButton.Name = "OkButton";
            this.OkButton.Size = new System.Drawing.Size(56, 35);
            this.OkButton.TabIndex = 1;
            this.OkButton.Text = "OK";
            this.OkButton.UseVisualStyleBackColor = true;
            // 
            // ButtonsPanel
            // 
            this.ButtonsPanel.Controls.Add(this.OkButton);
            this.ButtonsPanel.Controls.Add(this.CancButton);
            this.ButtonsPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.ButtonsPanel.Location = new System.Drawing.Point(0, 54);
            this.ButtonsPanel.Name = "ButtonsPanel";
            this.ButtonsPanel.Size = new System.Drawing.Size(584, 58);
            this.ButtonsPanel.TabIndex = 1;
            // 
            // DatabaseFilterForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.CancButton;
            this.ClientSize = new System.Drawing.Size(584, 112);
            this.Controls.Add(this.FiltersPanel);
            this.Controls.Add(this.ButtonsPanel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DatabaseFilterForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Database filters";
            this.Shown += new System.EventHandler(this.DatabaseFilterFormShown);
            this.Resize += new System.EventHandler(this.DatabaseFilterFormResize);
            this.NotesFilterGroupBox.ResumeLayout(false);
            this.NotesFilterPanel.ResumeLayout(false);
            this.NotesFilterPanel.PerformLayout();
            this.TypeFilterGroupBox.ResumeLayout(false);
            this.TypeFilterPanel.ResumeLayout(false);
            this.TypeFilterPanel.PerformLayout();
            this.NameFilterGroupBox.ResumeLayout(false);
            this.NameFilterPanel.ResumeLayout(false);
            this.NameFilterPanel.PerformLayout();
            this.FiltersPanel.ResumeLayout(false);
            this.ButtonsPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.GroupBox NotesFilterGroupBox;
        private System.Windows.Forms.CheckBox NotesFilterCheckBox;
        private System.Windows.Forms.TextBox NotesFilterTextBox;
        private System.Windows.Forms.GroupBox TypeFilterGroupBox;
        private System.Windows.Forms.CheckBox TypeFilterCheckBox;
        private System.Windows.Forms.TextBox TypeFilterTextBox;
        private System.Windows.Forms.GroupBox NameFilterGroupBox;
        private System.Windows.Forms.CheckBox NameFilterCheckBox;
        private System.Windows.Forms.TextBox NameFilterTextBox;
        private System.Windows.Forms.Panel FiltersPanel;
        private System.Windows.Forms.Button CancButton;
        private System.Windows.Forms.Button OkButton;
        private System.Windows.Forms.Panel NotesFilterPanel;
        private System.Windows.Forms.Panel TypeFilterPanel;
        private System.Windows.Forms.Panel NameFilterPanel;
        private System.Windows.Forms.Panel ButtonsPanel;
        private System.Windows.Forms.ToolTip ToolTip;
    }
}
