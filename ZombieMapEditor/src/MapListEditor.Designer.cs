namespace ZombieMapEditor
{
    partial class MapListEditor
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
            this.m_ButtonPanel = new System.Windows.Forms.FlowLayoutPanel();
            this.m_AddMapButton = new System.Windows.Forms.Button();
            this.m_RemoveButton = new System.Windows.Forms.Button();
            this.m_OpenListButton = new System.Windows.Forms.Button();
            this.m_SaveListButton = new System.Windows.Forms.Button();
            this.m_EntryList = new System.Windows.Forms.ListBox();
            this.m_EntryGrid = new System.Windows.Forms.PropertyGrid();
            this.m_ButtonPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_ButtonPanel
            // 
            this.m_ButtonPanel.Controls.Add(this.m_AddMapButton);
            this.m_ButtonPanel.Controls.Add(this.m_RemoveButton);
            this.m_ButtonPanel.Controls.Add(this.m_OpenListButton);
            this.m_ButtonPanel.Controls.Add(this.m_SaveListButton);
            this.m_ButtonPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.m_ButtonPanel.Name = "m_ButtonPanel";
            this.m_ButtonPanel.Size = new System.Drawing.Size(407, 32);
            this.m_ButtonPanel.TabIndex = 0;
            // 
            // m_AddMapButton
            // 
            this.m_AddMapButton.Name = "m_AddMapButton";
            this.m_AddMapButton.Size = new System.Drawing.Size(94, 24);
            this.m_AddMapButton.TabIndex = 0;
            this.m_AddMapButton.Text = "Add map...";
            this.m_AddMapButton.Click += new System.EventHandler(this.AddMapButton_Click);
            // 
            // m_RemoveButton
            // 
            this.m_RemoveButton.Name = "m_RemoveButton";
            this.m_RemoveButton.Size = new System.Drawing.Size(94, 24);
            this.m_RemoveButton.TabIndex = 1;
            this.m_RemoveButton.Text = "Remove";
            this.m_RemoveButton.Click += new System.EventHandler(this.RemoveButton_Click);
            // 
            // m_OpenListButton
            // 
            this.m_OpenListButton.Name = "m_OpenListButton";
            this.m_OpenListButton.Size = new System.Drawing.Size(94, 24);
            this.m_OpenListButton.TabIndex = 2;
            this.m_OpenListButton.Text = "Open list...";
            this.m_OpenListButton.Click += new System.EventHandler(this.OpenListButton_Click);
            // 
            // m_SaveListButton
            // 
            this.m_SaveListButton.Name = "m_SaveListButton";
            this.m_SaveListButton.Size = new System.Drawing.Size(94, 24);
            this.m_SaveListButton.TabIndex = 3;
            this.m_SaveListButton.Text = "Save list...";
            this.m_SaveListButton.Click += new System.EventHandler(this.SaveListButton_Click);
            // 
            // m_EntryList
            // 
            this.m_EntryList.Dock = System.Windows.Forms.DockStyle.Left;
            this.m_EntryList.Name = "m_EntryList";
            this.m_EntryList.Size = new System.Drawing.Size(160, 404);
            this.m_EntryList.TabIndex = 1;
            this.m_EntryList.SelectedIndexChanged += new System.EventHandler(this.EntryList_SelectedIndexChanged);
            // 
            // m_EntryGrid
            // 
            this.m_EntryGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_EntryGrid.Name = "m_EntryGrid";
            this.m_EntryGrid.TabIndex = 2;
            // 
            // MapListEditor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(407, 436);
            this.Controls.Add(this.m_EntryGrid);
            this.Controls.Add(this.m_EntryList);
            this.Controls.Add(this.m_ButtonPanel);
            this.Name = "MapListEditor";
            this.Text = "Map List Editor";
            this.m_ButtonPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.FlowLayoutPanel m_ButtonPanel;
        private System.Windows.Forms.Button m_AddMapButton;
        private System.Windows.Forms.Button m_RemoveButton;
        private System.Windows.Forms.Button m_OpenListButton;
        private System.Windows.Forms.Button m_SaveListButton;
        private System.Windows.Forms.ListBox m_EntryList;
        private System.Windows.Forms.PropertyGrid m_EntryGrid;
    }
}
