namespace Deep {

   partial class XrayDiffractionChartControl {

      private System.ComponentModel.IContainer components;
      private System.Windows.Forms.DataVisualization.Charting.Chart XrayDiffractionChart;
      private System.Windows.Forms.ContextMenuStrip OptionsContextMenu;
      private System.Windows.Forms.ToolStripMenuItem CopyChartToClipboardMenuItem;
      private System.Windows.Forms.ToolStripMenuItem SaveChartAsJpgMenuItem;
      private System.Windows.Forms.ToolStripMenuItem PrintChartMenuItem;
      private System.Windows.Forms.ToolStripSeparator ToolStripSeparator1;
      private System.Windows.Forms.ToolStripMenuItem CopyDataToClipboardMenuItem;
      private System.Windows.Forms.ToolStripMenuItem SaveDataAsXlsMenuItem;
      private System.Windows.Forms.ToolStripMenuItem SaveDataAsXmlMenuItem;
      private System.Windows.Forms.ToolStripMenuItem PrintDataMenuItem;

      private void InitializeComponent() {
         this.components = new System.ComponentModel.Container();
         System.Windows.Forms.DataVisualization.Charting.ChartArea chartArea = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
         System.Windows.Forms.DataVisualization.Charting.Series series = new System.Windows.Forms.DataVisualization.Charting.Series();
         this.XrayDiffractionChart = new System.Windows.Forms.DataVisualization.Charting.Chart();
         this.OptionsContextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
         this.CopyChartToClipboardMenuItem = new System.Windows.Forms.ToolStripMenuItem();
         this.SaveChartAsJpgMenuItem = new System.Windows.Forms.ToolStripMenuItem();
         this.PrintChartMenuItem = new System.Windows.Forms.ToolStripMenuItem();
         this.ToolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
         this.CopyDataToClipboardMenuItem = new System.Windows.Forms.ToolStripMenuItem();
         this.SaveDataAsXlsMenuItem = new System.Windows.Forms.ToolStripMenuItem();
         this.SaveDataAsXmlMenuItem = new System.Windows.Forms.ToolStripMenuItem();
         this.PrintDataMenuItem = new System.Windows.Forms.ToolStripMenuItem();
         ((System.ComponentModel.ISupportInitialize)(this.XrayDiffractionChart)).BeginInit();
         this.OptionsContextMenu.SuspendLayout();
         this.SuspendLayout();
         //
         // XrayDiffractionChart
         //
         chartArea.AxisX.Interval = 1D;
         chartArea.AxisX.MajorGrid.Enabled = false;
         chartArea.BorderDashStyle = System.Windows.Forms.DataVisualization.Charting.ChartDashStyle.Solid;
         chartArea.Name = "Xrd";
         this.XrayDiffractionChart.ChartAreas.Add(chartArea);
         this.XrayDiffractionChart.ContextMenuStrip = this.OptionsContextMenu;
         this.XrayDiffractionChart.Dock = System.Windows.Forms.DockStyle.Fill;
         this.XrayDiffractionChart.Location = new System.Drawing.Point(0, 0);
         this.XrayDiffractionChart.Name = "XrayDiffractionChart";
         this.XrayDiffractionChart.Palette = System.Windows.Forms.DataVisualization.Charting.ChartColorPalette.Bright;
         series.ChartArea = "Xrd";
         series.IsValueShownAsLabel = true;
         series.Name = "Xrd";
         series.Palette = System.Windows.Forms.DataVisualization.Charting.ChartColorPalette.Bright;
         this.XrayDiffractionChart.Series.Add(series);
         this.XrayDiffractionChart.Size = new System.Drawing.Size(396, 407);
         this.XrayDiffractionChart.TabIndex = 1;
         //
         // OptionsContextMenu
         //
         this.OptionsContextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.CopyChartToClipboardMenuItem,
            this.SaveChartAsJpgMenuItem,
            this.PrintChartMenuItem,
            this.ToolStripSeparator1,
            this.CopyDataToClipboardMenuItem,
            this.SaveDataAsXlsMenuItem,
            this.SaveDataAsXmlMenuItem,
            this.PrintDataMenuItem});
         this.OptionsContextMenu.Name = "TableContextMenu";
         this.OptionsContextMenu.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
         this.OptionsContextMenu.ShowImageMargin = false;
         this.OptionsContextMenu.Size = new System.Drawing.Size(169, 164);
         //
         // CopyChartToClipboardMenuItem
         //
         this.CopyChartToClipboardMenuItem.Name = "CopyChartToClipboardMenuItem";
         this.CopyChartToClipboardMenuItem.Size = new System.Drawing.Size(168, 22);
         this.CopyChartToClipboardMenuItem.Text = "Copy chart to clipboard";
         this.CopyChartToClipboardMenuItem.Click += new System.EventHandler(this.CopyChartToClipboardMenuItemClick);
         //
         // SaveChartAsJpgMenuItem
         //
         this.SaveChartAsJpgMenuItem.Name = "SaveChartAsJpgMenuItem";
         this.SaveChartAsJpgMenuItem.Size = new System.Drawing.Size(168, 22);
         this.SaveChartAsJpgMenuItem.Text = "Save chart in JPG format";
         this.SaveChartAsJpgMenuItem.Click += new System.EventHandler(this.SaveChartAsJpgMenuItemClick);
         //
         // PrintChartMenuItem
         //
         this.PrintChartMenuItem.Name = "PrintChartMenuItem";
         this.PrintChartMenuItem.Size = new System.Drawing.Size(168, 22);
         this.PrintChartMenuItem.Text = "Print chart";
         this.PrintChartMenuItem.Click += new System.EventHandler(this.PrintChartMenuItemClick);
         //
         // ToolStripSeparator1
         //
         this.ToolStripSeparator1.Name = "ToolStripSeparator1";
         this.ToolStripSeparator1.Size = new System.Drawing.Size(165, 6);
         //
         // CopyDataToClipboardMenuItem
         //
         this.CopyDataToClipboardMenuItem.Name = "CopyDataToClipboardMenuItem";
         this.CopyDataToClipboardMenuItem.Size = new System.Drawing.Size(168, 22);
         this.CopyDataToClipboardMenuItem.Text = "Copy data to clipboard";
         this.CopyDataToClipboardMenuItem.Click += new System.EventHandler(this.CopyDataToClipboardMenuItemClick);
         //
         // SaveDataAsXlsMenuItem
         //
         this.SaveDataAsXlsMenuItem.Name = "SaveDataAsXlsMenuItem";
         this.SaveDataAsXlsMenuItem.Size = new System.Drawing.Size(168, 22);
         this.SaveDataAsXlsMenuItem.Text = "Save data in XLS format";
         this.SaveDataAsXlsMenuItem.Click += new System.EventHandler(this.SaveDataAsXlsMenuItemClick);
         //
         // SaveDataAsXmlMenuItem
         //
         this.SaveDataAsXmlMenuItem.Name = "SaveDataAsXmlMenuItem";
         this.SaveDataAsXmlMenuItem.Size = new System.Drawing.Size(168, 22);
         this.SaveDataAsXmlMenuItem.Text = "Save data in XML format";
         this.SaveDataAsXmlMenuItem.Click += new System.EventHandler(this.SaveDataAsXmlMenuItemClick);
         //
         // PrintDataMenuItem
         //
         this.PrintDataMenuItem.Enabled = false;
         this.PrintDataMenuItem.Name = "PrintDataMenuItem";
         this.PrintDataMenuItem.Size = new System.Drawing.Size(168, 22);
         this.PrintDataMenuItem.Text = "Print data";
         this.PrintDataMenuItem.Click += new System.EventHandler(this.PrintDataMenuItemClick);
         //
         // XrayDiffractionChartControl
         //
         this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
         this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
         this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
         this.Controls.Add(this.XrayDiffractionChart);
         this.Name = "XrayDiffractionChartControl";
         this.Size = new System.Drawing.Size(396, 407);
         ((System.ComponentModel.ISupportInitialize)(this.XrayDiffractionChart)).EndInit();
         this.OptionsContextMenu.ResumeLayout(false);
         this.ResumeLayout(false);
      }
   }
}
