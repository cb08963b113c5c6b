namespace ZombieMapEditor
{
    partial class ShapePalettes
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
            this.m_PaletteList = new System.Windows.Forms.ListBox();
            this.m_ButtonPanel = new System.Windows.Forms.FlowLayoutPanel();
            this.m_AddButton = new System.Windows.Forms.Button();
            this.m_PlaceButton = new System.Windows.Forms.Button();
            this.m_RemoveButton = new System.Windows.Forms.Button();
            this.m_ButtonPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_PaletteList
            // 
            this.m_PaletteList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_PaletteList.Name = "m_PaletteList";
            this.m_PaletteList.TabIndex = 0;
            // 
            // m_ButtonPanel
            // 
            this.m_ButtonPanel.Controls.Add(this.m_AddButton);
            this.m_ButtonPanel.Controls.Add(this.m_PlaceButton);
            this.m_ButtonPanel.Controls.Add(this.m_RemoveButton);
            this.m_ButtonPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.m_ButtonPanel.Name = "m_ButtonPanel";
            this.m_ButtonPanel.Size = new System.Drawing.Size(260, 32);
            this.m_ButtonPanel.TabIndex = 1;
            // 
            // m_AddButton
            // 
            this.m_AddButton.Name = "m_AddButton";
            this.m_AddButton.TabIndex = 0;
            this.m_AddButton.Text = "Add";
            this.m_AddButton.Click += new System.EventHandler(this.AddButton_Click);
            // 
            // m_PlaceButton
            // 
            this.m_PlaceButton.Name = "m_PlaceButton";
            this.m_PlaceButton.TabIndex = 1;
            this.m_PlaceButton.Text = "Place";
            this.m_PlaceButton.Click += new System.EventHandler(this.PlaceButton_Click);
            // 
            // m_RemoveButton
            // 
            this.m_RemoveButton.Name = "m_RemoveButton";
            this.m_RemoveButton.TabIndex = 2;
            this.m_RemoveButton.Text = "Remove";
            this.m_RemoveButton.Click += new System.EventHandler(this.RemoveButton_Click);
            // 
            // ShapePalettes
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(260, 300);
            this.Controls.Add(this.m_PaletteList);
            this.Controls.Add(this.m_ButtonPanel);
            this.Name = "ShapePalettes";
            this.ShowInTaskbar = false;
            this.Text = "Shape Palettes";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ShapePalettes_FormClosing);
            this.m_ButtonPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.ListBox m_PaletteList;
        private System.Windows.Forms.FlowLayoutPanel m_ButtonPanel;
        private System.Windows.Forms.Button m_AddButton;
        private System.Windows.Forms.Button m_PlaceButton;
        private System.Windows.Forms.Button m_RemoveButton;
    }
}
