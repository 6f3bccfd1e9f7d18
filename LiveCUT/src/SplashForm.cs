/*
 * Shows a borderless 500 by 500 window centred on the screen and filled by a picture box with the
 * Splash resource image. When that resource is null, a dark slate gray background is shown
 * instead.
 */
using System.Drawing;
using System.Windows.Forms;
using LiveCUT.Properties;

namespace LiveCUT
{
    /// <summary>
    /// Форма заставки для отображения изображения.
    /// </summary>
    public class SplashForm : Form
    {
        private System.ComponentModel.IContainer components;
        private PictureBox pictureBox1;

        public SplashForm()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // pictureBox1
            // 
            this.pictureBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            // Устанавливаем цвет фона, если изображение не загрузится
            if (Properties.Resources.Splash != null)
            {
                this.pictureBox1.Image = Properties.Resources.Splash;
            }
            else
            {
                this.pictureBox1.BackColor = Color.DarkSlateGray;
            }
            this.pictureBox1.Location = new System.Drawing.Point(0, 0);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(500, 500);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pictureBox1.TabIndex = 0;
            this.pictureBox1.TabStop = false;
            // 
            // SplashForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.DarkSlateGray;
            this.ClientSize = new System.Drawing.Size(500, 500);
            this.Controls.Add(this.pictureBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "SplashForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "SplashForm";
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
