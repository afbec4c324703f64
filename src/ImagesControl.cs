/*
 * Windows Forms control that shows images as numbered tabs, one docked picture box per tab, and
 * raises clicks on its tab strip again as its own ImageTabClick event. AddImage appends a tab and
 * selects it, and NumberSelected reads or moves the selection.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace Deep
{
    public class ImagesControl : UserControl
    {
        private System.ComponentModel.IContainer components;

        private System.Windows.Forms.TabControl ImageTabControl;

        public int Number { get; set; }

        public string Identification
        {
            get
            {
                // A Number of 0 or below gives plain "Images"; Number 3 gives "Images.3".
                return "Images" + (Number > 0 ? "." + Number : string.Empty);
            }
        }

        public int NumberSelected 
        {
			get {return ImageTabControl.SelectedIndex;}
			// Indexes past the last tab are clamped to it: with 5 tabs, 9 selects index 4.
			set {ImageTabControl.SelectedIndex = System.Math.Min(value,ImageTabControl.TabCount-1);}
		}
		
		public event EventHandler ImageTabClick;
		
        public ImagesControl()
        {
            InitializeComponent();
        }

        public void AddImage(Image image)
        {
            // Captions count from 1, based on the number of pages already present.
            var page = new TabPage((ImageTabControl.Controls.Count + 1).ToString(CultureInfo.CurrentCulture)); 
            ImageTabControl.Controls.Add(page);
            var pictureBox = new PictureBox();
            pictureBox.Dock = DockStyle.Fill;
            pictureBox.SizeMode = PictureBoxSizeMode.CenterImage;
            page.Controls.Add(pictureBox);
            pictureBox.Image = image;
            ImageTabControl.SelectedIndex = ImageTabControl.TabCount - 1;
        }
        
        private void ImageTabControlClick(object sender, EventArgs e)
        {
			// The sender passed on is this control, not the inner tab control.
			if (ImageTabClick != null)
				ImageTabClick(this,e);		        	
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }
        
        private void InitializeComponent()
        {
			this.ImageTabControl = new System.Windows.Forms.TabControl();
			this.SuspendLayout();
			// 
			// ImageTabControl
			// 
			this.ImageTabControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ImageTabControl.Location = new System.Drawing.Point(0, 0);
			this.ImageTabControl.Name = "ImageTabControl";
			this.ImageTabControl.SelectedIndex = 0;
			this.ImageTabControl.Size = new System.Drawing.Size(315, 343);
			this.ImageTabControl.TabIndex = 1;
			this.ImageTabControl.Click += new System.EventHandler(this.ImageTabControlClick);
			// 
			// ImagesControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.Controls.Add(this.ImageTabControl);
			this.Name = "ImagesControl";
			this.Size = new System.Drawing.Size(315, 343);
			this.ResumeLayout(false);

        }
    }
}
