namespace CommonControls.UIEditors
{
    partial class ImageEditControl
    {
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.PictureBox imgBox;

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
            imgBox = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)imgBox).BeginInit();
            SuspendLayout();
            // 
            // imgBox
            // 
            imgBox.Location = new System.Drawing.Point(4, 4);
            imgBox.Name = "imgBox";
            imgBox.Size = new System.Drawing.Size(230, 190);
            imgBox.TabIndex = 0;
            imgBox.TabStop = false;
            // 
            // ImageEditControl
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(imgBox);
            Name = "ImageEditControl";
            Size = new System.Drawing.Size(237, 197);
            ((System.ComponentModel.ISupportInitialize)imgBox).EndInit();
            ResumeLayout(false);
        }
    }
}
