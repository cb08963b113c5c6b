namespace ZombieMapEditor
{
    partial class Palette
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
            this.m_LoadButton = new System.Windows.Forms.Button();
            this.m_ScrollPanel = new System.Windows.Forms.Panel();
            this.m_TileSetBox = new System.Windows.Forms.PictureBox();
            this.m_ScrollPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_TileSetBox)).BeginInit();
            this.SuspendLayout();
            // 
            // m_LoadButton
            // 
            this.m_LoadButton.Dock = System.Windows.Forms.DockStyle.Top;
            this.m_LoadButton.Name = "m_LoadButton";
            this.m_LoadButton.Size = new System.Drawing.Size(400, 24);
            this.m_LoadButton.TabIndex = 0;
            this.m_LoadButton.Text = "Load tile set...";
            this.m_LoadButton.Click += new System.EventHandler(this.LoadButton_Click);
            // 
            // m_ScrollPanel
            // 
            this.m_ScrollPanel.AutoScroll = true;
            this.m_ScrollPanel.Controls.Add(this.m_TileSetBox);
            this.m_ScrollPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_ScrollPanel.Name = "m_ScrollPanel";
            this.m_ScrollPanel.TabIndex = 1;
            // 
            // m_TileSetBox
            // 
            this.m_TileSetBox.Location = new System.Drawing.Point(0, 0);
            this.m_TileSetBox.Name = "m_TileSetBox";
            this.m_TileSetBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.m_TileSetBox.TabStop = false;
            this.m_TileSetBox.Paint += new System.Windows.Forms.PaintEventHandler(this.TileSetBox_Paint);
            this.m_TileSetBox.MouseDown += new System.Windows.Forms.MouseEventHandler(this.TileSetBox_MouseDown);
            // 
            // Palette
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(400, 400);
            this.Controls.Add(this.m_ScrollPanel);
            this.Controls.Add(this.m_LoadButton);
            this.Name = "Palette";
            this.ShowInTaskbar = false;
            this.Text = "Tile Palette";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Palette_FormClosing);
            this.m_ScrollPanel.ResumeLayout(false);
            this.m_ScrollPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_TileSetBox)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Button m_LoadButton;
        private System.Windows.Forms.Panel m_ScrollPanel;
        private System.Windows.Forms.PictureBox m_TileSetBox;
    }
}
