namespace Deep
{
    partial class MainForm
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

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.NmrDataOpenFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.MainMenu = new System.Windows.Forms.MenuStrip();
            this.FileMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.LoadNmrMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.LoadDBMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItemSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.ExitMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.WindowMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.CloseAllMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItemSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.OptionsMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.SynchroniseWithinGroupsMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.SynchroniseAcrossGroupsMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItemSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.RowsMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ColumnsMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.GridMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.FaciesMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.NmrFaciesMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.MicpFaciesMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ResultsMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.AboutMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.MainPrintDialog = new System.Windows.Forms.PrintDialog();
            this.MainPrintDocument = new System.Drawing.Printing.PrintDocument();
            this.MainPageSetupDialog = new System.Windows.Forms.PageSetupDialog();
            this.SaveFileDialog = new System.Windows.Forms.SaveFileDialog();
            this.MainMenu.SuspendLayout();
            this.SuspendLayout();
            // 
            // NmrDataOpenFileDialog
            // 
            this.NmrDataOpenFileDialog.Filter = "NMR Files (*.nmr)|*.nmr|All files (*.*)|*.*";
            this.NmrDataOpenFileDialog.Multiselect = true;
            // 
            // MainMenu
            // 
            this.MainMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.FileMenuItem,
            this.WindowMenuItem,
            this.OptionsMenuItem,
            this.FaciesMenuItem,
            this.ResultsMenuItem,
            this.AboutMenuItem});
            this.MainMenu.Location = new System.Drawing.Point(0, 0);
            this.MainMenu.MdiWindowListItem = this.WindowMenuItem;
            this.MainMenu.Name = "MainMenu";
            this.MainMenu.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.MainMenu.Size = new System.Drawing.Size(769, 24);
            this.MainMenu.TabIndex = 0;
            // 
            // FileMenuItem
            // 
            this.FileMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.LoadNmrMenuItem,
            this.LoadDBMenuItem,
            this.MenuItemSeparator1,
            this.ExitMenuItem});
            this.FileMenuItem.Name = "FileMenuItem";
            this.FileMenuItem.Size = new System.Drawing.Size(35, 20);
            this.FileMenuItem.Text = "&File";
            // 
            // LoadNmrMenuItem
            // 
            this.LoadNmrMenuItem.Name = "LoadNmrMenuItem";
            this.LoadNmrMenuItem.Size = new System.Drawing.Size(122, 22);
            this.LoadNmrMenuItem.Text = "Load NMR";
            this.LoadNmrMenuItem.Click += new System.EventHandler(this.LoadNmrMenuItemClick);
            // 
            // LoadDBMenuItem
            // 
            this.LoadDBMenuItem.Name = "LoadDBMenuItem";
            this.LoadDBMenuItem.Size = new System.Drawing.Size(122, 22);
            this.LoadDBMenuItem.Text = "Load DB";
            this.LoadDBMenuItem.Click += new System.EventHandler(this.LoadDBMenuItemClick);
            // 
            // MenuItemSeparator1
            // 
            this.MenuItemSeparator1.Name = "MenuItemSeparator1";
            this.MenuItemSeparator1.Size = new System.Drawing.Size(119, 6);
            // 
            // ExitMenuItem
            // 
            this.ExitMenuItem.Name = "ExitMenuItem";
            this.ExitMenuItem.Size = new System.Drawing.Size(122, 22);
            this.ExitMenuItem.Text = "E&xit";
            this.ExitMenuItem.Click += new System.EventHandler(this.ExitMenuItemClick);
            // 
            // WindowMenuItem
            // 
            this.WindowMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.CloseAllMenuItem,
            this.MenuItemSeparator2});
            this.WindowMenuItem.Name = "WindowMenuItem";
            this.WindowMenuItem.Size = new System.Drawing.Size(57, 20);
            this.WindowMenuItem.Text = "&Window";
            // 
            // CloseAllMenuItem
            // 
            this.CloseAllMenuItem.Name = "CloseAllMenuItem";
            this.CloseAllMenuItem.Size = new System.Drawing.Size(114, 22);
            this.CloseAllMenuItem.Text = "Close All";
            this.CloseAllMenuItem.Click += new System.EventHandler(this.CloseAllMenuItemClick);
            // 
            // MenuItemSeparator2
            // 
            this.MenuItemSeparator2.Name = "MenuItemSeparator2";
            this.MenuItemSeparator2.Size = new System.Drawing.Size(111, 6);
            // 
            // OptionsMenuItem
            // 
            this.OptionsMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.SynchroniseWithinGroupsMenuItem,
            this.SynchroniseAcrossGroupsMenuItem,
            this.MenuItemSeparator3,
            this.RowsMenuItem,
            this.ColumnsMenuItem,
            this.GridMenuItem});
            this.OptionsMenuItem.Name = "OptionsMenuItem";
            this.OptionsMenuItem.Size = new System.Drawing.Size(56, 20);
            this.OptionsMenuItem.Text = "Options";
            // 
            // SynchroniseWithinGroupsMenuItem
            // 
            this.SynchroniseWithinGroupsMenuItem.CheckOnClick = true;
            this.SynchroniseWithinGroupsMenuItem.Name = "SynchroniseWithinGroupsMenuItem";
            this.SynchroniseWithinGroupsMenuItem.Size = new System.Drawing.Size(202, 22);
            this.SynchroniseWithinGroupsMenuItem.Text = "Synchronise within groups";
            // 
            // SynchroniseAcrossGroupsMenuItem
            // 
            this.SynchroniseAcrossGroupsMenuItem.CheckOnClick = true;
            this.SynchroniseAcrossGroupsMenuItem.Name = "SynchroniseAcrossGroupsMenuItem";
            this.SynchroniseAcrossGroupsMenuItem.Size = new System.Drawing.Size(202, 22);
            this.SynchroniseAcrossGroupsMenuItem.Text = "Synchronise across groups";
            // 
            // MenuItemSeparator3
            // 
            this.MenuItemSeparator3.Name = "MenuItemSeparator3";
            this.MenuItemSeparator3.Size = new System.Drawing.Size(199, 6);
            // 
            // RowsMenuItem
            // 
            this.RowsMenuItem.Name = "RowsMenuItem";
            this.RowsMenuItem.Size = new System.Drawing.Size(202, 22);
            this.RowsMenuItem.Text = "Rows";
            this.RowsMenuItem.Click += new System.EventHandler(this.LayoutMenuItemClick);
            // 
            // ColumnsMenuItem
            // 
            this.ColumnsMenuItem.Name = "ColumnsMenuItem";
            this.ColumnsMenuItem.Size = new System.Drawing.Size(202, 22);
            this.ColumnsMenuItem.Text = "Columns";
            this.ColumnsMenuItem.Click += new System.EventHandler(this.LayoutMenuItemClick);
            // 
            // GridMenuItem
            // 
            this.GridMenuItem.Name = "GridMenuItem";
            this.GridMenuItem.Size = new System.Drawing.Size(202, 22);
            this.GridMenuItem.Text = "Grid";
            this.GridMenuItem.Click += new System.EventHandler(this.LayoutMenuItemClick);
            // 
            // FaciesMenuItem
            // 
            this.FaciesMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.NmrFaciesMenuItem,
            this.MicpFaciesMenuItem});
            this.FaciesMenuItem.Name = "FaciesMenuItem";
            this.FaciesMenuItem.Size = new System.Drawing.Size(49, 20);
            this.FaciesMenuItem.Text = "Facies";
            // 
            // NmrFaciesMenuItem
            // 
            this.NmrFaciesMenuItem.Name = "NmrFaciesMenuItem";
            this.NmrFaciesMenuItem.Size = new System.Drawing.Size(130, 22);
            this.NmrFaciesMenuItem.Text = "NMR facies";
            this.NmrFaciesMenuItem.Click += new System.EventHandler(this.NmrFaciesMenuItemClick);
            // 
            // MicpFaciesMenuItem
            // 
            this.MicpFaciesMenuItem.Name = "MicpFaciesMenuItem";
            this.MicpFaciesMenuItem.Size = new System.Drawing.Size(130, 22);
            this.MicpFaciesMenuItem.Text = "MICP facies";
            this.MicpFaciesMenuItem.Click += new System.EventHandler(this.MicpFaciesMenuItemClick);
            // 
            // ResultsMenuItem
            // 
            this.ResultsMenuItem.Name = "ResultsMenuItem";
            this.ResultsMenuItem.Size = new System.Drawing.Size(54, 20);
            this.ResultsMenuItem.Text = "Results";
            this.ResultsMenuItem.Click += new System.EventHandler(this.ResultsMenuItemClick);
            // 
            // AboutMenuItem
            // 
            this.AboutMenuItem.Name = "AboutMenuItem";
            this.AboutMenuItem.Size = new System.Drawing.Size(48, 20);
            this.AboutMenuItem.Text = "About";
            this.AboutMenuItem.Click += new System.EventHandler(this.AboutMenuItemClick);
            // 
            // MainPrintDialog
            // 
            this.MainPrintDialog.Document = this.MainPrintDocument;
            this.MainPrintDialog.UseEXDialog = true;
            // 
            // MainPrintDocument
            // 
            this.MainPrintDocument.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(this.MainPrintDocumentPrintPage);
            // 
            // MainPageSetupDialog
            // 
            this.MainPageSetupDialog.Document = this.MainPrintDocument;
            this.MainPageSetupDialog.EnableMetric = true;
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(769, 597);
            this.Controls.Add(this.MainMenu);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.IsMdiContainer = true;
            this.MainMenuStrip = this.MainMenu;
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "MainForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.MainFormFormClosed);
            this.Load += new System.EventHandler(this.MainFormLoad);
            this.MdiChildActivate += new System.EventHandler(this.MainFormMdiChildActivate);
            this.Resize += new System.EventHandler(this.MainFormResize);
            this.MainMenu.ResumeLayout(false);
            this.MainMenu.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.SaveFileDialog SaveFileDialog;
        private System.Drawing.Printing.PrintDocument MainPrintDocument;
        private System.Windows.Forms.PageSetupDialog MainPageSetupDialog;
        private System.Windows.Forms.PrintDialog MainPrintDialog;
        private System.Windows.Forms.ToolStripSeparator MenuItemSeparator2;
        private System.Windows.Forms.ToolStripMenuItem LoadDBMenuItem;
        private System.Windows.Forms.ToolStripMenuItem CloseAllMenuItem;
        private System.Windows.Forms.ToolStripMenuItem ExitMenuItem;
        private System.Windows.Forms.ToolStripSeparator MenuItemSeparator1;
        private System.Windows.Forms.ToolStripMenuItem LoadNmrMenuItem;
        private System.Windows.Forms.ToolStripMenuItem WindowMenuItem;
        private System.Windows.Forms.ToolStripMenuItem FileMenuItem;
        private System.Windows.Forms.MenuStrip MainMenu;
        private System.Windows.Forms.OpenFileDialog NmrDataOpenFileDialog;
        private System.Windows.Forms.ToolStripMenuItem AboutMenuItem;
        private System.Windows.Forms.ToolStripMenuItem ResultsMenuItem;
        private System.Windows.Forms.ToolStripMenuItem OptionsMenuItem;
        private System.Windows.Forms.ToolStripMenuItem SynchroniseAcrossGroupsMenuItem;
        private System.Windows.Forms.ToolStripSeparator MenuItemSeparator3;
        private System.Windows.Forms.ToolStripMenuItem RowsMenuItem;
        private System.Windows.Forms.ToolStripMenuItem ColumnsMenuItem;
        private System.Windows.Forms.ToolStripMenuItem GridMenuItem;
        private System.Windows.Forms.ToolStripMenuItem FaciesMenuItem;
        private System.Windows.Forms.ToolStripMenuItem NmrFaciesMenuItem;
        private System.Windows.Forms.ToolStripMenuItem MicpFaciesMenuItem;
        private System.Windows.Forms.ToolStripMenuItem SynchroniseWithinGroupsMenuItem;
    }
}
