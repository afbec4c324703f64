using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
namespace Deep {
    partial class DistributionTableControl {
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.TableDataGridView = new System.Windows.Forms.DataGridView();
            this.T2Column = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.AmpColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.QmampColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.NampColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.NqmampColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.MultiplierColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.LogT2Column = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.LogT2AmpColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.TableContextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.CopyTableToClipboardMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.SaveTableAsXlsFormatMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.SaveTableAsXmlFormatMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.SaveXlsMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.SaveXmlMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.SaveAllAsXlsMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.SaveAllAsXmlMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.TablePanel = new System.Windows.Forms.Panel();
            this.MultiplierLabel = new System.Windows.Forms.Label();
            this.MultiplierTextBox = new System.Windows.Forms.TextBox();
            this.MaxQmampLabel = new System.Windows.Forms.Label();
            this.MaxQmampTextBox = new System.Windows.Forms.TextBox();
            this.MeanT2msLabel = new System.Windows.Forms.Label();
            this.MeanT2msTextBox = new System.Windows.Forms.TextBox();
            this.LogMeanTextBox = new System.Windows.Forms.TextBox();
            this.LogMeanLabel = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.TableDataGridView)).BeginInit();
            this.TableContextMenu.SuspendLayout();
            this.TablePanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // TableDataGridView
            // 
            this.TableDataGridView.AllowUserToResizeColumns = false;
            this.TableDataGridView.AllowUserToResizeRows = false;
            this.TableDataGridView.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.TableDataGridView.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.TableDataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.TableDataGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.T2Column,
            this.AmpColumn,
            this.QmampColumn,
            this.NampColumn,
            this.NqmampColumn,
            this.MultiplierColumn,
            this.LogT2Column,
            this.LogT2AmpColumn});
            this.TableDataGridView.ContextMenuStrip = this.TableContextMenu;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.Format = "G4";
            dataGridViewCellStyle1.NullValue = null;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.TableDataGridView.DefaultCellStyle = dataGridViewCellStyle1;
            this.TableDataGridView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TableDataGridView.Location = new System.Drawing.Point(0, 0);
            this.TableDataGridView.Name = "TableDataGridView";
            this.TableDataGridView.ReadOnly = true;
            this.TableDataGridView.RowHeadersVisible = false;
            this.TableDataGridView.Size = new System.Drawing.Size(496, 479);
            this.TableDataGridView.TabIndex = 1;
            // 
            // T2Column
            // 
            this.T2Column.HeaderText = "T2(ms)";
            this.T2Column.Name = "T2Column";
            this.T2Column.ReadOnly = true;
            this.T2Column.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.T2Column.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // AmpColumn
            // 
            this.AmpColumn.HeaderText = "Amp";
            this.AmpColumn.Name = "AmpColumn";
            this.AmpColumn.ReadOnly = true;
            this.AmpColumn.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.AmpColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // QmampColumn
            // 
            this.QmampColumn.HeaderText = "QMamp";
            this.QmampColumn.Name = "QmampColumn";
            this.QmampColumn.ReadOnly = true;
            this.QmampColumn.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.QmampColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // NampColumn
            // 
            this.NampColumn.HeaderText = "Namp";
            this.NampColumn.Name = "NampColumn";
            this.NampColumn.ReadOnly = true;
            this.NampColumn.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.NampColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // NqmampColumn
            // 
            this.NqmampColumn.HeaderText = "NQMamp";
            this.NqmampColumn.Name = "NqmampColumn";
            this.NqmampColumn.ReadOnly = true;
            this.NqmampColumn.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.NqmampColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // MultiplierColumn
            // 
            this.MultiplierColumn.HeaderText = "";
            this.MultiplierColumn.Name = "MultiplierColumn";
            this.MultiplierColumn.ReadOnly = true;
            this.MultiplierColumn.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.MultiplierColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // LogT2Column
            // 
            this.LogT2Column.HeaderText = "Log(T2)";
            this.LogT2Column.Name = "LogT2Column";
            this.LogT2Column.ReadOnly = true;
            this.LogT2Column.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.LogT2Column.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // LogT2AmpColumn
            // 
            this.LogT2AmpColumn.HeaderText = "Log(T2)*Amp";
            this.LogT2AmpColumn.Name = "LogT2AmpColumn";
            this.LogT2AmpColumn.ReadOnly = true;
            this.LogT2AmpColumn.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.LogT2AmpColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // TableContextMenu
            // 
            this.TableContextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.CopyTableToClipboardMenuItem,
            this.SaveTableAsXlsFormatMenuItem,
            this.SaveTableAsXmlFormatMenuItem,
            this.ToolStripSeparator1,
            this.SaveXlsMenuItem,
            this.SaveXmlMenuItem,
            this.ToolStripSeparator2,
            this.SaveAllAsXlsMenuItem,
            this.SaveAllAsXmlMenuItem});
            this.TableContextMenu.Name = "TableContextMenu";
            this.TableContextMenu.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.TableContextMenu.Size = new System.Drawing.Size(214, 170);
            // 
            // CopyTableToClipboardMenuItem
            // 
            this.CopyTableToClipboardMenuItem.Name = "CopyTableToClipboardMenuItem";
            this.CopyTableToClipboardMenuItem.Size = new System.Drawing.Size(213, 22);
            this.CopyTableToClipboardMenuItem.Text = "Copy this table to clipboard";
            this.CopyTableToClipboardMenuItem.Click += new System.EventHandler(this.CopyTableToClipboardMenuItemClick);
            // 
            // SaveTableAsXlsFormatMenuItem
            // 
            this.SaveTableAsXlsFormatMenuItem.Name = "SaveTableAsXlsFormatMenuItem";
            this.SaveTableAsXlsFormatMenuItem.Size = new System.Drawing.Size(213, 22);
            this.SaveTableAsXlsFormatMenuItem.Text = "Save this table in XLS format";
            this.SaveTableAsXlsFormatMenuItem.Click += new System.EventHandler(this.SaveTableAsXlsFormatMenuItemClick);
            // 
            // SaveTableAsXmlFormatMenuItem
            // 
            this.SaveTableAsXmlFormatMenuItem.Name = "SaveTableAsXmlFormatMenuItem";
            this.SaveTableAsXmlFormatMenuItem.Size = new System.Drawing.Size(213, 22);
            this.SaveTableAsXmlFormatMenuItem.Text = "Save this table in XML format";
            this.SaveTableAsXmlFormatMenuItem.Click += new System.EventHandler(this.SaveTableAsXmlFormatMenuItemClick);
            // 
            // ToolStripSeparator1
            // 
            this.ToolStripSeparator1.Name = "ToolStripSeparator1";
            this.ToolStripSeparator1.Size = new System.Drawing.Size(210, 6);
            // 
            // SaveXlsMenuItem
            // 
            this.SaveXlsMenuItem.Name = "SaveXlsMenuItem";
            this.SaveXlsMenuItem.Size = new System.Drawing.Size(213, 22);
            this.SaveXlsMenuItem.Text = "Save all tables in XLS format";
            this.SaveXlsMenuItem.Click += new System.EventHandler(this.SaveXlsMenuItemClick);
            // 
            // SaveXmlMenuItem
            // 
            this.SaveXmlMenuItem.Name = "SaveXmlMenuItem";
            this.SaveXmlMenuItem.Size = new System.Drawing.Size(213, 22);
            this.SaveXmlMenuItem.Text = "Save all tables in XML format";
            this.SaveXmlMenuItem.Click += new System.EventHandler(this.SaveXmlMenuItemClick);
            // 
            // ToolStripSeparator2
            // 
            this.ToolStripSeparator2.Name = "ToolStripSeparator2";
            this.ToolStripSeparator2.Size = new System.Drawing.Size(210, 6);
            // 
            // SaveAllAsXlsMenuItem
            // 
            this.SaveAllAsXlsMenuItem.Name = "SaveAllAsXlsMenuItem";
            this.SaveAllAsXlsMenuItem.Size = new System.Drawing.Size(213, 22);
            this.SaveAllAsXlsMenuItem.Text = "Save everything in XLS";
            this.SaveAllAsXlsMenuItem.Click += new System.EventHandler(this.SaveAllAsXlsMenuItemClick);
            // 
            // SaveAllAsXmlMenuItem
            // 
            this.SaveAllAsXmlMenuItem.Name = "SaveAllAsXmlMenuItem";
            this.SaveAllAsXmlMenuItem.Size = new System.Drawing.Size(213, 22);
            this.SaveAllAsXmlMenuItem.Text = "Save everything in XML";
            this.SaveAllAsXmlMenuItem.Click += new System.EventHandler(this.SaveAllAsXmlMenuItemClick);
            // 
            // TablePanel
            // 
            this.TablePanel.Controls.Add(this.MultiplierLabel);
            this.TablePanel.Controls.Add(this.MultiplierTextBox);
            this.TablePanel.Controls.Add(this.MaxQmampLabel);
            this.TablePanel.Controls.Add(this.MaxQmampTextBox);
            this.TablePanel.Controls.Add(this.MeanT2msLabel);
            this.TablePanel.Controls.Add(this.MeanT2msTextBox);
            this.TablePanel.Controls.Add(this.LogMeanTextBox);
            this.TablePanel.Controls.Add(this.LogMeanLabel);
            this.TablePanel.Dock = System.Windows.Forms.DockStyle.Right;
            this.TablePanel.Location = new System.Drawing.Point(496, 0);
            this.TablePanel.Name = "TablePanel";
            this.TablePanel.Size = new System.Drawing.Size(189, 479);
            this.TablePanel.TabIndex = 2;
            // 
            // MultiplierLabel
            // 
            this.MultiplierLabel.Location = new System.Drawing.Point(4, 93);
            this.MultiplierLabel.Name = "MultiplierLabel";
            this.MultiplierLabel.Size = new System.Drawing.Size(86, 23);
            this.MultiplierLabel.TabIndex = 7;
            this.MultiplierLabel.Text = "Multiplier";
            this.MultiplierLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // MultiplierTextBox
            // 
            this.MultiplierTextBox.Location = new System.Drawing.Point(96, 95);
            this.MultiplierTextBox.Name = "MultiplierTextBox";
            this.MultiplierTextBox.ReadOnly = true;
            this.MultiplierTextBox.Size = new System.Drawing.Size(84, 20);
            this.MultiplierTextBox.TabIndex = 6;
            // 
            // MaxQmampLabel
            // 
            this.MaxQmampLabel.Location = new System.Drawing.Point(4, 67);
            this.MaxQmampLabel.Name = "MaxQmampLabel";
            this.MaxQmampLabel.Size = new System.Drawing.Size(86, 23);
            this.MaxQmampLabel.TabIndex = 4;
            this.MaxQmampLabel.Text = "Max QMamp";
            this.MaxQmampLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // MaxQmampTextBox
            // 
            this.MaxQmampTextBox.Location = new System.Drawing.Point(96, 69);
            this.MaxQmampTextBox.Name = "MaxQmampTextBox";
            this.MaxQmampTextBox.ReadOnly = true;
            this.MaxQmampTextBox.Size = new System.Drawing.Size(84, 20);
            this.MaxQmampTextBox.TabIndex = 5;
            // 
            // MeanT2msLabel
            // 
            this.MeanT2msLabel.Location = new System.Drawing.Point(4, 41);
            this.MeanT2msLabel.Name = "MeanT2msLabel";
            this.MeanT2msLabel.Size = new System.Drawing.Size(86, 23);
            this.MeanT2msLabel.TabIndex = 2;
            this.MeanT2msLabel.Text = "Mean T2 (ms)";
            this.MeanT2msLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // MeanT2msTextBox
            // 
            this.MeanT2msTextBox.Location = new System.Drawing.Point(96, 43);
            this.MeanT2msTextBox.Name = "MeanT2msTextBox";
            this.MeanT2msTextBox.ReadOnly = true;
            this.MeanT2msTextBox.Size = new System.Drawing.Size(84, 20);
            this.MeanT2msTextBox.TabIndex = 3;
            // 
            // LogMeanTextBox
            // 
            this.LogMeanTextBox.Location = new System.Drawing.Point(96, 17);
            this.LogMeanTextBox.Name = "LogMeanTextBox";
            this.LogMeanTextBox.ReadOnly = true;
            this.LogMeanTextBox.Size = new System.Drawing.Size(84, 20);
            this.LogMeanTextBox.TabIndex = 1;
            // 
            // LogMeanLabel
            // 
            this.LogMeanLabel.Location = new System.Drawing.Point(4, 15);
            this.LogMeanLabel.Name = "LogMeanLabel";
            this.LogMeanLabel.Size = new System.Drawing.Size(86, 23);
            this.LogMeanLabel.TabIndex = 0;
            this.LogMeanLabel.Text = "Log mean";
            this.LogMeanLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // DistributionTableControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Controls.Add(this.TableDataGridView);
            this.Controls.Add(this.TablePanel);
            this.Name = "DistributionTableControl";
            this.Size = new System.Drawing.Size(685, 479);
            // Set once the columns are not sortable: Mono checks them at once, not at EndInit.
            this.TableDataGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.ColumnHeaderSelect;
            ((System.ComponentModel.ISupportInitialize)(this.TableDataGridView)).EndInit();
            this.TableContextMenu.ResumeLayout(false);
            this.TablePanel.ResumeLayout(false);
            this.TablePanel.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private IContainer components;
        private ContextMenuStrip TableContextMenu;
        private ToolStripSeparator ToolStripSeparator1;
        private ToolStripMenuItem CopyTableToClipboardMenuItem;
        private ToolStripMenuItem SaveXlsMenuItem;
        private ToolStripMenuItem SaveXmlMenuItem;
        private DataGridView TableDataGridView;
        private DataGridViewTextBoxColumn T2Column;
        private DataGridViewTextBoxColumn AmpColumn;
        private DataGridViewTextBoxColumn QmampColumn;
        private DataGridViewTextBoxColumn NampColumn;
        private DataGridViewTextBoxColumn NqmampColumn;
        private DataGridViewTextBoxColumn MultiplierColumn;
        private DataGridViewTextBoxColumn LogT2Column;
        private DataGridViewTextBoxColumn LogT2AmpColumn;
        private Panel TablePanel;
        private Label MaxQmampLabel;
        private TextBox MaxQmampTextBox;
        private Label MeanT2msLabel;
        private TextBox MeanT2msTextBox;
        private TextBox LogMeanTextBox;
        private Label LogMeanLabel;
        private Label MultiplierLabel;
        private TextBox MultiplierTextBox;
        private ToolStripSeparator ToolStripSeparator2;
        private ToolStripMenuItem SaveAllAsXlsMenuItem;
        private ToolStripMenuItem SaveAllAsXmlMenuItem;
        private ToolStripMenuItem SaveTableAsXlsFormatMenuItem;
        private ToolStripMenuItem SaveTableAsXmlFormatMenuItem;

        public DistributionTableControl() {
            InitializeComponent();
        }
    }
}
