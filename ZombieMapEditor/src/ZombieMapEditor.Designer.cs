namespace ZombieMapEditor
{
    partial class ZombieMapEditor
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
            this.m_MenuStrip = new System.Windows.Forms.MenuStrip();
            this.m_FileMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.m_NewMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.m_OpenMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.m_SaveMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.m_SaveAsMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.m_MapPropertiesMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.m_MapListMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.m_ExitMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.m_EditMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.m_CopyMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.m_PasteMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.m_ChangeLogicMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.m_ShapePalettesMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.m_EditorMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.m_TilesMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.m_NavGraphsMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.m_ObjectsMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.m_StaticGeometryMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.m_TilesMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.m_PaletteMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.m_CollisionModeMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.m_ShowGridMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.m_CollisionViewMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.m_DrawImageMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.m_MapView = new System.Windows.Forms.UserControl();
            this.m_SidePanel = new System.Windows.Forms.Panel();
            this.m_ObjectGrid = new System.Windows.Forms.PropertyGrid();
            this.m_GeometryGroup = new System.Windows.Forms.GroupBox();
            this.m_ShapeBox = new System.Windows.Forms.ComboBox();
            this.m_LogicTypeBox = new System.Windows.Forms.ComboBox();
            this.m_DrawToolBox = new System.Windows.Forms.ComboBox();
            this.m_ObjectGroup = new System.Windows.Forms.GroupBox();
            this.m_ObjectTypeBox = new System.Windows.Forms.ComboBox();
            this.m_ObjectToolBox = new System.Windows.Forms.ComboBox();
            this.m_GraphGroup = new System.Windows.Forms.GroupBox();
            this.m_GraphComboBox = new System.Windows.Forms.ComboBox();
            this.m_AddGraphButton = new System.Windows.Forms.Button();
            this.m_RemoveGraphButton = new System.Windows.Forms.Button();
            this.m_MenuStrip.SuspendLayout();
            this.m_SidePanel.SuspendLayout();
            this.m_GeometryGroup.SuspendLayout();
            this.m_ObjectGroup.SuspendLayout();
            this.m_GraphGroup.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_MenuStrip
            // 
            this.m_MenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.m_FileMenu,
            this.m_EditMenu,
            this.m_EditorMenu,
            this.m_TilesMenu});
            this.m_MenuStrip.Location = new System.Drawing.Point(0, 0);
            this.m_MenuStrip.Name = "m_MenuStrip";
            this.m_MenuStrip.Size = new System.Drawing.Size(1000, 24);
            this.m_MenuStrip.TabIndex = 0;
            // 
            // m_FileMenu
            // 
            this.m_FileMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.m_NewMenuItem,
            this.m_OpenMenuItem,
            this.m_SaveMenuItem,
            this.m_SaveAsMenuItem,
            this.m_MapPropertiesMenuItem,
            this.m_MapListMenuItem,
            this.m_ExitMenuItem});
            this.m_FileMenu.Name = "m_FileMenu";
            this.m_FileMenu.Text = "&File";
            // 
            // m_NewMenuItem
            // 
            this.m_NewMenuItem.Name = "m_NewMenuItem";
            this.m_NewMenuItem.Text = "&New";
            this.m_NewMenuItem.Click += new System.EventHandler(this.NewMenuItem_Click);
            // 
            // m_OpenMenuItem
            // 
            this.m_OpenMenuItem.Name = "m_OpenMenuItem";
            this.m_OpenMenuItem.Text = "&Open...";
            this.m_OpenMenuItem.Click += new System.EventHandler(this.OpenMenuItem_Click);
            // 
            // m_SaveMenuItem
            // 
            this.m_SaveMenuItem.Name = "m_SaveMenuItem";
            this.m_SaveMenuItem.Text = "&Save";
            this.m_SaveMenuItem.Click += new System.EventHandler(this.SaveMenuItem_Click);
            // 
            // m_SaveAsMenuItem
            // 
            this.m_SaveAsMenuItem.Name = "m_SaveAsMenuItem";
            this.m_SaveAsMenuItem.Text = "Save &As...";
            this.m_SaveAsMenuItem.Click += new System.EventHandler(this.SaveAsMenuItem_Click);
            // 
            // m_MapPropertiesMenuItem
            // 
            this.m_MapPropertiesMenuItem.Name = "m_MapPropertiesMenuItem";
            this.m_MapPropertiesMenuItem.Text = "&Map properties";
            this.m_MapPropertiesMenuItem.Click += new System.EventHandler(this.MapPropertiesMenuItem_Click);
            // 
            // m_MapListMenuItem
            // 
            this.m_MapListMenuItem.Name = "m_MapListMenuItem";
            this.m_MapListMenuItem.Text = "Map &list editor...";
            this.m_MapListMenuItem.Click += new System.EventHandler(this.MapListMenuItem_Click);
            // 
            // m_ExitMenuItem
            // 
            this.m_ExitMenuItem.Name = "m_ExitMenuItem";
            this.m_ExitMenuItem.Text = "E&xit";
            this.m_ExitMenuItem.Click += new System.EventHandler(this.ExitMenuItem_Click);
            // 
            // m_EditMenu
            // 
            this.m_EditMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.m_CopyMenuItem,
            this.m_PasteMenuItem,
            this.m_ChangeLogicMenuItem,
            this.m_ShapePalettesMenuItem});
            this.m_EditMenu.Name = "m_EditMenu";
            this.m_EditMenu.Text = "&Edit";
            // 
            // m_CopyMenuItem
            // 
            this.m_CopyMenuItem.Name = "m_CopyMenuItem";
            this.m_CopyMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.C)));
            this.m_CopyMenuItem.Text = "&Copy";
            this.m_CopyMenuItem.Click += new System.EventHandler(this.CopyMenuItem_Click);
            // 
            // m_PasteMenuItem
            // 
            this.m_PasteMenuItem.Name = "m_PasteMenuItem";
            this.m_PasteMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.V)));
            this.m_PasteMenuItem.Text = "&Paste";
            this.m_PasteMenuItem.Click += new System.EventHandler(this.PasteMenuItem_Click);
            // 
            // m_ChangeLogicMenuItem
            // 
            this.m_ChangeLogicMenuItem.Name = "m_ChangeLogicMenuItem";
            this.m_ChangeLogicMenuItem.Text = "Change &logic";
            this.m_ChangeLogicMenuItem.Click += new System.EventHandler(this.ChangeLogicMenuItem_Click);
            // 
            // m_ShapePalettesMenuItem
            // 
            this.m_ShapePalettesMenuItem.Name = "m_ShapePalettesMenuItem";
            this.m_ShapePalettesMenuItem.Text = "Shape p&alettes";
            this.m_ShapePalettesMenuItem.Click += new System.EventHandler(this.ShapePalettesMenuItem_Click);
            // 
            // m_EditorMenu
            // 
            this.m_EditorMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.m_TilesMenuItem,
            this.m_NavGraphsMenuItem,
            this.m_ObjectsMenuItem,
            this.m_StaticGeometryMenuItem});
            this.m_EditorMenu.Name = "m_EditorMenu";
            this.m_EditorMenu.Text = "E&ditor";
            // 
            // m_TilesMenuItem
            // 
            this.m_TilesMenuItem.Checked = true;
            this.m_TilesMenuItem.Name = "m_TilesMenuItem";
            this.m_TilesMenuItem.Text = "&Tiles";
            this.m_TilesMenuItem.Click += new System.EventHandler(this.EditorMenuItem_Click);
            // 
            // m_NavGraphsMenuItem
            // 
            this.m_NavGraphsMenuItem.Name = "m_NavGraphsMenuItem";
            this.m_NavGraphsMenuItem.Text = "&Navigation graphs";
            this.m_NavGraphsMenuItem.Click += new System.EventHandler(this.EditorMenuItem_Click);
            // 
            // m_ObjectsMenuItem
            // 
            this.m_ObjectsMenuItem.Name = "m_ObjectsMenuItem";
            this.m_ObjectsMenuItem.Text = "&Objects";
            this.m_ObjectsMenuItem.Click += new System.EventHandler(this.EditorMenuItem_Click);
            // 
            // m_StaticGeometryMenuItem
            // 
            this.m_StaticGeometryMenuItem.Name = "m_StaticGeometryMenuItem";
            this.m_StaticGeometryMenuItem.Text = "&Static geometry";
            this.m_StaticGeometryMenuItem.Click += new System.EventHandler(this.EditorMenuItem_Click);
            // 
            // m_TilesMenu
            // 
            this.m_TilesMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.m_PaletteMenuItem,
            this.m_CollisionModeMenuItem,
            this.m_ShowGridMenuItem,
            this.m_CollisionViewMenuItem,
            this.m_DrawImageMenuItem});
            this.m_TilesMenu.Name = "m_TilesMenu";
            this.m_TilesMenu.Text = "&Tiles";
            this.m_TilesMenu.DropDownOpening += new System.EventHandler(this.TilesMenu_DropDownOpening);
            // 
            // m_PaletteMenuItem
            // 
            this.m_PaletteMenuItem.Name = "m_PaletteMenuItem";
            this.m_PaletteMenuItem.Text = "&Palette";
            this.m_PaletteMenuItem.Click += new System.EventHandler(this.PaletteMenuItem_Click);
            // 
            // m_CollisionModeMenuItem
            // 
            this.m_CollisionModeMenuItem.Name = "m_CollisionModeMenuItem";
            this.m_CollisionModeMenuItem.Text = "&Collision mode";
            this.m_CollisionModeMenuItem.Click += new System.EventHandler(this.CollisionModeMenuItem_Click);
            // 
            // m_ShowGridMenuItem
            // 
            this.m_ShowGridMenuItem.Name = "m_ShowGridMenuItem";
            this.m_ShowGridMenuItem.Text = "Show &grid";
            this.m_ShowGridMenuItem.Click += new System.EventHandler(this.ShowGridMenuItem_Click);
            // 
            // m_CollisionViewMenuItem
            // 
            this.m_CollisionViewMenuItem.Name = "m_CollisionViewMenuItem";
            this.m_CollisionViewMenuItem.Text = "Collision &view";
            this.m_CollisionViewMenuItem.Click += new System.EventHandler(this.CollisionViewMenuItem_Click);
            // 
            // m_DrawImageMenuItem
            // 
            this.m_DrawImageMenuItem.Name = "m_DrawImageMenuItem";
            this.m_DrawImageMenuItem.Text = "&Draw image";
            this.m_DrawImageMenuItem.Click += new System.EventHandler(this.DrawImageMenuItem_Click);
            // 
            // m_MapView
            // 
            this.m_MapView.BackColor = System.Drawing.Color.Black;
            this.m_MapView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_MapView.Name = "m_MapView";
            this.m_MapView.TabIndex = 1;
            this.m_MapView.Paint += new System.Windows.Forms.PaintEventHandler(this.MapView_Paint);
            this.m_MapView.Resize += new System.EventHandler(this.MapView_Resize);
            this.m_MapView.MouseDown += new System.Windows.Forms.MouseEventHandler(this.MapView_MouseDown);
            this.m_MapView.MouseMove += new System.Windows.Forms.MouseEventHandler(this.MapView_MouseMove);
            this.m_MapView.MouseUp += new System.Windows.Forms.MouseEventHandler(this.MapView_MouseUp);
            this.m_MapView.MouseWheel += new System.Windows.Forms.MouseEventHandler(this.MapView_MouseWheel);
            this.m_MapView.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.MapView_PreviewKeyDown);
            this.m_MapView.KeyDown += new System.Windows.Forms.KeyEventHandler(this.MapView_KeyDown);
            this.m_MapView.KeyUp += new System.Windows.Forms.KeyEventHandler(this.MapView_KeyUp);
            // 
            // m_SidePanel
            // 
            this.m_SidePanel.Controls.Add(this.m_ObjectGrid);
            this.m_SidePanel.Controls.Add(this.m_GeometryGroup);
            this.m_SidePanel.Controls.Add(this.m_ObjectGroup);
            this.m_SidePanel.Controls.Add(this.m_GraphGroup);
            this.m_SidePanel.Dock = System.Windows.Forms.DockStyle.Right;
            this.m_SidePanel.Name = "m_SidePanel";
            this.m_SidePanel.Size = new System.Drawing.Size(240, 676);
            this.m_SidePanel.TabIndex = 2;
            // 
            // m_ObjectGrid
            // 
            this.m_ObjectGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_ObjectGrid.Name = "m_ObjectGrid";
            this.m_ObjectGrid.TabIndex = 3;
            this.m_ObjectGrid.PropertyValueChanged += new System.Windows.Forms.PropertyValueChangedEventHandler(this.ObjectGrid_PropertyValueChanged);
            // 
            // m_GeometryGroup
            // 
            this.m_GeometryGroup.Controls.Add(this.m_ShapeBox);
            this.m_GeometryGroup.Controls.Add(this.m_LogicTypeBox);
            this.m_GeometryGroup.Controls.Add(this.m_DrawToolBox);
            this.m_GeometryGroup.Dock = System.Windows.Forms.DockStyle.Top;
            this.m_GeometryGroup.Name = "m_GeometryGroup";
            this.m_GeometryGroup.Size = new System.Drawing.Size(240, 104);
            this.m_GeometryGroup.TabIndex = 2;
            this.m_GeometryGroup.TabStop = false;
            this.m_GeometryGroup.Text = "Static geometry: shape, logic, tool";
            // 
            // m_ShapeBox
            // 
            this.m_ShapeBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_ShapeBox.Location = new System.Drawing.Point(8, 19);
            this.m_ShapeBox.Name = "m_ShapeBox";
            this.m_ShapeBox.Size = new System.Drawing.Size(224, 21);
            this.m_ShapeBox.TabIndex = 0;
            this.m_ShapeBox.SelectedIndexChanged += new System.EventHandler(this.Chooser_SelectedIndexChanged);
            // 
            // m_LogicTypeBox
            // 
            this.m_LogicTypeBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_LogicTypeBox.Location = new System.Drawing.Point(8, 46);
            this.m_LogicTypeBox.Name = "m_LogicTypeBox";
            this.m_LogicTypeBox.Size = new System.Drawing.Size(224, 21);
            this.m_LogicTypeBox.TabIndex = 1;
            this.m_LogicTypeBox.SelectedIndexChanged += new System.EventHandler(this.Chooser_SelectedIndexChanged);
            // 
            // m_DrawToolBox
            // 
            this.m_DrawToolBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_DrawToolBox.Location = new System.Drawing.Point(8, 73);
            this.m_DrawToolBox.Name = "m_DrawToolBox";
            this.m_DrawToolBox.Size = new System.Drawing.Size(224, 21);
            this.m_DrawToolBox.TabIndex = 2;
            this.m_DrawToolBox.SelectedIndexChanged += new System.EventHandler(this.Chooser_SelectedIndexChanged);
            // 
            // m_ObjectGroup
            // 
            this.m_ObjectGroup.Controls.Add(this.m_ObjectTypeBox);
            this.m_ObjectGroup.Controls.Add(this.m_ObjectToolBox);
            this.m_ObjectGroup.Dock = System.Windows.Forms.DockStyle.Top;
            this.m_ObjectGroup.Name = "m_ObjectGroup";
            this.m_ObjectGroup.Size = new System.Drawing.Size(240, 77);
            this.m_ObjectGroup.TabIndex = 1;
            this.m_ObjectGroup.TabStop = false;
            this.m_ObjectGroup.Text = "Objects: type, tool";
            // 
            // m_ObjectTypeBox
            // 
            this.m_ObjectTypeBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_ObjectTypeBox.Location = new System.Drawing.Point(8, 19);
            this.m_ObjectTypeBox.Name = "m_ObjectTypeBox";
            this.m_ObjectTypeBox.Size = new System.Drawing.Size(224, 21);
            this.m_ObjectTypeBox.TabIndex = 0;
            this.m_ObjectTypeBox.SelectedIndexChanged += new System.EventHandler(this.Chooser_SelectedIndexChanged);
            // 
            // m_ObjectToolBox
            // 
            this.m_ObjectToolBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_ObjectToolBox.Location = new System.Drawing.Point(8, 46);
            this.m_ObjectToolBox.Name = "m_ObjectToolBox";
            this.m_ObjectToolBox.Size = new System.Drawing.Size(224, 21);
            this.m_ObjectToolBox.TabIndex = 1;
            this.m_ObjectToolBox.SelectedIndexChanged += new System.EventHandler(this.Chooser_SelectedIndexChanged);
            // 
            // m_GraphGroup
            // 
            this.m_GraphGroup.Controls.Add(this.m_GraphComboBox);
            this.m_GraphGroup.Controls.Add(this.m_AddGraphButton);
            this.m_GraphGroup.Controls.Add(this.m_RemoveGraphButton);
            this.m_GraphGroup.Dock = System.Windows.Forms.DockStyle.Top;
            this.m_GraphGroup.Name = "m_GraphGroup";
            this.m_GraphGroup.Size = new System.Drawing.Size(240, 80);
            this.m_GraphGroup.TabIndex = 0;
            this.m_GraphGroup.TabStop = false;
            this.m_GraphGroup.Text = "Navigation graphs";
            // 
            // m_GraphComboBox
            // 
            this.m_GraphComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_GraphComboBox.Location = new System.Drawing.Point(8, 19);
            this.m_GraphComboBox.Name = "m_GraphComboBox";
            this.m_GraphComboBox.Size = new System.Drawing.Size(224, 21);
            this.m_GraphComboBox.TabIndex = 0;
            this.m_GraphComboBox.SelectedIndexChanged += new System.EventHandler(this.GraphComboBox_SelectedIndexChanged);
            // 
            // m_AddGraphButton
            // 
            this.m_AddGraphButton.Location = new System.Drawing.Point(8, 46);
            this.m_AddGraphButton.Name = "m_AddGraphButton";
            this.m_AddGraphButton.Size = new System.Drawing.Size(109, 24);
            this.m_AddGraphButton.TabIndex = 1;
            this.m_AddGraphButton.Text = "Add graph";
            this.m_AddGraphButton.Click += new System.EventHandler(this.AddGraphButton_Click);
            // 
            // m_RemoveGraphButton
            // 
            this.m_RemoveGraphButton.Location = new System.Drawing.Point(123, 46);
            this.m_RemoveGraphButton.Name = "m_RemoveGraphButton";
            this.m_RemoveGraphButton.Size = new System.Drawing.Size(109, 24);
            this.m_RemoveGraphButton.TabIndex = 2;
            this.m_RemoveGraphButton.Text = "Remove graph";
            this.m_RemoveGraphButton.Click += new System.EventHandler(this.RemoveGraphButton_Click);
            // 
            // ZombieMapEditor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1000, 700);
            this.Controls.Add(this.m_MapView);
            this.Controls.Add(this.m_SidePanel);
            this.Controls.Add(this.m_MenuStrip);
            this.MainMenuStrip = this.m_MenuStrip;
            this.Name = "ZombieMapEditor";
            this.Text = "Zombie Map Editor";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ZombieMapEditor_FormClosing);
            this.m_MenuStrip.ResumeLayout(false);
            this.m_MenuStrip.PerformLayout();
            this.m_SidePanel.ResumeLayout(false);
            this.m_GeometryGroup.ResumeLayout(false);
            this.m_ObjectGroup.ResumeLayout(false);
            this.m_GraphGroup.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.MenuStrip m_MenuStrip;
        private System.Windows.Forms.ToolStripMenuItem m_FileMenu;
        private System.Windows.Forms.ToolStripMenuItem m_NewMenuItem;
        private System.Windows.Forms.ToolStripMenuItem m_OpenMenuItem;
        private System.Windows.Forms.ToolStripMenuItem m_SaveMenuItem;
        private System.Windows.Forms.ToolStripMenuItem m_SaveAsMenuItem;
        private System.Windows.Forms.ToolStripMenuItem m_MapPropertiesMenuItem;
        private System.Windows.Forms.ToolStripMenuItem m_MapListMenuItem;
        private System.Windows.Forms.ToolStripMenuItem m_ExitMenuItem;
        private System.Windows.Forms.ToolStripMenuItem m_EditMenu;
        private System.Windows.Forms.ToolStripMenuItem m_CopyMenuItem;
        private System.Windows.Forms.ToolStripMenuItem m_PasteMenuItem;
        private System.Windows.Forms.ToolStripMenuItem m_ChangeLogicMenuItem;
        private System.Windows.Forms.ToolStripMenuItem m_ShapePalettesMenuItem;
        private System.Windows.Forms.ToolStripMenuItem m_EditorMenu;
        private System.Windows.Forms.ToolStripMenuItem m_TilesMenuItem;
        private System.Windows.Forms.ToolStripMenuItem m_NavGraphsMenuItem;
        private System.Windows.Forms.ToolStripMenuItem m_ObjectsMenuItem;
        private System.Windows.Forms.ToolStripMenuItem m_StaticGeometryMenuItem;
        private System.Windows.Forms.ToolStripMenuItem m_TilesMenu;
        private System.Windows.Forms.ToolStripMenuItem m_PaletteMenuItem;
        private System.Windows.Forms.ToolStripMenuItem m_CollisionModeMenuItem;
        private System.Windows.Forms.ToolStripMenuItem m_ShowGridMenuItem;
        private System.Windows.Forms.ToolStripMenuItem m_CollisionViewMenuItem;
        private System.Windows.Forms.ToolStripMenuItem m_DrawImageMenuItem;
        private System.Windows.Forms.UserControl m_MapView;
        private System.Windows.Forms.Panel m_SidePanel;
        private System.Windows.Forms.PropertyGrid m_ObjectGrid;
        private System.Windows.Forms.GroupBox m_GeometryGroup;
        private System.Windows.Forms.ComboBox m_ShapeBox;
        private System.Windows.Forms.ComboBox m_LogicTypeBox;
        private System.Windows.Forms.ComboBox m_DrawToolBox;
        private System.Windows.Forms.GroupBox m_ObjectGroup;
        private System.Windows.Forms.ComboBox m_ObjectTypeBox;
        private System.Windows.Forms.ComboBox m_ObjectToolBox;
        private System.Windows.Forms.GroupBox m_GraphGroup;
        private System.Windows.Forms.ComboBox m_GraphComboBox;
        private System.Windows.Forms.Button m_AddGraphButton;
        private System.Windows.Forms.Button m_RemoveGraphButton;
    }
}
