/*
 * Runs the map editor's main window, which holds one map, a camera, a grid and four editors that
 * all draw on the same map view. Mouse and key events from the view go to the editor that the
 * Editor menu has chosen, kept in m_Editor. An editor returns true when it changed something, and
 * InvalidateForm then repaints the view and marks the document unsaved. SetMap hands each editor
 * its part of a new or loaded map and starts a fresh Document. New, Open and closing the window
 * all go through AskToSave first, so unsaved changes can be saved or the action cancelled.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using Utility;

namespace ZombieMapEditor
{
    /// <summary>
    /// The main window: the chosen editor works on the map view, with the property grid and the
    /// editors' choosers beside it.
    /// </summary>
    public partial class ZombieMapEditor : Form
    {
        /// <summary>
        /// In the order of the Editor menu's items.
        /// </summary>
        private enum EDITOR
        {
            /// <summary>
            /// EditorMenuItem_Click casts a menu item's index straight to this enum, so reordering
            /// the menu or these values changes which editor an item selects; any value the mouse
            /// and key switches don't name goes to the static geometry editor.
            /// </summary>
            TILES = 0,
            NAVGRAPH,
            OBJECTS,
            STATIC_GEOMETRY
        }

        /// <summary>
        /// Replaced as a whole by SetMap; the editors are given its parts rather than the map
        /// itself.
        /// </summary>
        private CMap m_Map;
        /// <summary>
        /// Holds the file name, empty while untitled, and whether the map is saved; SetMap makes a
        /// new one for each map.
        /// </summary>
        private Document m_Doc;
        private Camera m_Camera;
        private CUniversalGrid m_Grid;
        private TileEditor m_TileEditor;
        private NavGraphEditor m_NavGraphEditor;
        private ObjectEditor m_ObjectEditor;
        private StaticGeometryEditor m_StaticGeometryEditor;
        /// <summary>
        /// Starts at TILES (0), which matches the Tiles item that the designer marks as checked.
        /// </summary>
        private EDITOR m_Editor;

        /// <summary>
        /// The editors receive this form in their constructors, so these getters are how they can
        /// reach the grid, the graph list, the map and the document.
        /// </summary>
        public PropertyGrid ObjectGrid
        {
            get { return m_ObjectGrid; }
        }
        public ComboBox GraphComboBox
        {
            get { return m_GraphComboBox; }
        }
        public CMap Map
        {
            get { return m_Map; }
        }
        public Document Doc
        {
            get { return m_Doc; }
        }

        public ZombieMapEditor()
        {
            // The map view is laid out, and so resized, inside InitializeComponent.
            m_Camera = new Camera();
            InitializeComponent();

            // The grid shares the camera with the view so that it pans and zooms with the map.
            m_Grid = new CUniversalGrid(m_Camera);
            m_Grid.GridColor = Color.DimGray;
            m_TileEditor = new TileEditor(this);
            m_NavGraphEditor = new NavGraphEditor(this);
            m_ObjectEditor = new ObjectEditor(this);
            m_StaticGeometryEditor = new StaticGeometryEditor(this);

            // The choosers list the enums in order, so an index is the enum value.
            Helper.ResetItemList(m_ObjectTypeBox.Items, Enum.GetValues(typeof(OBJECT_TYPES)));
            // Removed so that this value is never offered as a choice.
            m_ObjectTypeBox.Items.Remove(OBJECT_TYPES.NUM_TYPES);
            Helper.ResetItemList(m_ObjectToolBox.Items, Enum.GetValues(typeof(ObjectEditor.TOOL_MODES)));
            Helper.ResetItemList(m_ShapeBox.Items, Enum.GetValues(typeof(CDrawTool.DrawMode)));
            m_ShapeBox.Items.Remove(CDrawTool.DrawMode.NUM_MODES);
            Helper.ResetItemList(m_LogicTypeBox.Items, Enum.GetValues(typeof(CStaticShape.Type)));
            m_LogicTypeBox.Items.Remove(CStaticShape.Type.NUM_TYPES);
            Helper.ResetItemList(m_DrawToolBox.Items, Enum.GetValues(typeof(CDrawTool.ToolMode)));
            // Each choice sets all of them, so the draw tool's mode is read first.
            m_ShapeBox.SelectedItem = m_StaticGeometryEditor.DrawTool.Mode;
            m_ObjectTypeBox.SelectedIndex = 0;
            m_ObjectToolBox.SelectedIndex = 0;
            m_LogicTypeBox.SelectedIndex = 0;
            m_DrawToolBox.SelectedIndex = 0;

            // An empty file name marks the map as untitled; UpdateTitle then shows the map's name,
            // and the first Save asks for a file.
            SetMap(new CMap(), "");
        }

        /// <summary>
        /// Redraws the map view after an edit and marks the map unsaved.
        /// </summary>
        public void InvalidateForm()
        {
            // Every edit goes through here, so anything that changes the map without calling it
            // leaves the document marked as saved.
            m_Doc.UpToDate = false;
            m_MapView.Invalidate();
        }

        /// <summary>
        /// Hands each editor its part of the map and starts a new document for it.
        /// </summary>
        private void SetMap(CMap map, string szFile)
        {
            m_Map = map;
            m_Doc = new Document();
            m_Doc.FileName = szFile;
            m_Camera.Reset();
            m_Camera.Update();
            // The grid's cell size follows the new map's tile size;
            // ObjectGrid_PropertyValueChanged keeps it in step when the tile map is edited later.
            m_Grid.GridSize = map.TileMap.TileSize;
            m_TileEditor.TileMap = map.TileMap;
            m_NavGraphEditor.Clear();
            m_NavGraphEditor.Reset();
            // Selecting index 0 fires GraphComboBox_SelectedIndexChanged, which makes the first
            // graph current and shows it in the property grid.
            if (m_GraphComboBox.Items.Count != 0)
                m_GraphComboBox.SelectedIndex = 0;
            m_ObjectEditor.ObjectData = map.ObjectData;
            // Called before the new map's geometry is handed over.
            m_StaticGeometryEditor.Unselect();
            m_StaticGeometryEditor.StaticGeometry = map.StaticGeometry;
            // Runs after the graph selection above, so the property grid always starts empty on a
            // new map.
            m_ObjectGrid.SelectedObject = null;
            UpdateTitle();
            m_MapView.Invalidate();
        }

        private void UpdateTitle()
        {
            // For example, an untitled map named "Level1" gives "Zombie Map Editor - Level1", and
            // once it is saved the title shows the file path instead.
            Text = "Zombie Map Editor - " + (m_Doc.FileName == "" ? m_Map.Name : m_Doc.FileName);
        }

        /// <summary>
        /// Saves to the document's file, asking for one when there is none or for Save As. Returns
        /// false when the user cancels.
        /// </summary>
        private bool Save(bool bSaveAs)
        {
            string szFile = m_Doc.FileName;
            // After one successful save, FileName is set, so a later plain Save writes to that
            // file without a dialog.
            if (bSaveAs || szFile == "")
            {
                SaveFileDialog dialog = new SaveFileDialog();
                dialog.Filter = CMap.m_szFileFilter;
                // A cancelled dialog returns false without changing the document's file name or
                // saved state.
                if (dialog.ShowDialog(this) != DialogResult.OK)
                    return false;
                szFile = dialog.FileName;
            }
            CMap.SaveMap(m_Map, szFile);
            m_Doc.FileName = szFile;
            m_Doc.UpToDate = true;
            UpdateTitle();
            return true;
        }

        /// <summary>
        /// Asks to save unsaved changes; returns false when the user cancels.
        /// </summary>
        private bool AskToSave()
        {
            if (m_Doc.UpToDate)
                return true;
            // Only Yes and No are handled; Cancel or any other result falls through to false.
            switch (MessageBox.Show(this, "Save changes to the map?", Text, MessageBoxButtons.YesNoCancel))
            {
                case DialogResult.Yes:
                    // Cancelling the save dialog also returns false, so the New, Open or close
                    // action is abandoned.
                    return Save(false);
                case DialogResult.No:
                    return true;
            }
            return false;
        }

        private void NewMenuItem_Click(object sender, EventArgs e)
        {
            if (AskToSave())
                SetMap(new CMap(), "");
        }

        private void OpenMenuItem_Click(object sender, EventArgs e)
        {
            if (!AskToSave())
                return;
            OpenFileDialog dialog = new OpenFileDialog();
            dialog.Filter = CMap.m_szFileFilter;
            // If this dialog is cancelled, the current map stays open, even though it may just
            // have been saved.
            if (dialog.ShowDialog(this) == DialogResult.OK)
                SetMap(CMap.LoadMap(dialog.FileName), dialog.FileName);
        }

        private void SaveMenuItem_Click(object sender, EventArgs e)
        {
            Save(false);
        }

        private void SaveAsMenuItem_Click(object sender, EventArgs e)
        {
            Save(true);
        }

        private void MapPropertiesMenuItem_Click(object sender, EventArgs e)
        {
            // Edits made in the grid then reach ObjectGrid_PropertyValueChanged, which marks the
            // map unsaved.
            m_ObjectGrid.SelectedObject = m_Map;
        }

        private void MapListMenuItem_Click(object sender, EventArgs e)
        {
            // Opened without a modal loop, and a new window is made on each click.
            new MapListEditor().Show(this);
        }

        private void ExitMenuItem_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void ZombieMapEditor_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Blocks closing only when the user cancels the save question or the save dialog.
            e.Cancel = !AskToSave();
        }

        private void CopyMenuItem_Click(object sender, EventArgs e)
        {
            // Copying leaves the map unchanged, so there is no redraw and the saved state stays as
            // it was.
            m_StaticGeometryEditor.Copy();
        }

        private void PasteMenuItem_Click(object sender, EventArgs e)
        {
            // Paste reports whether it added anything; only then is the map repainted and marked
            // unsaved.
            if (m_StaticGeometryEditor.Paste())
                InvalidateForm();
        }

        private void ChangeLogicMenuItem_Click(object sender, EventArgs e)
        {
            // Unlike Paste, this always marks the map unsaved, even when no shape is selected.
            m_StaticGeometryEditor.ChangeShapeLogic();
            InvalidateForm();
        }

        private void ShapePalettesMenuItem_Click(object sender, EventArgs e)
        {
            m_StaticGeometryEditor.OpenPalettes();
        }

        private void EditorMenuItem_Click(object sender, EventArgs e)
        {
            // Example: Objects is the third item, so its index 2 becomes EDITOR.OBJECTS.
            m_Editor = (EDITOR)m_EditorMenu.DropDownItems.IndexOf((ToolStripItem)sender);
            // Works like radio buttons: only the item that was clicked stays checked.
            foreach (ToolStripMenuItem item in m_EditorMenu.DropDownItems)
                item.Checked = (item == sender);
            // The other editors leave the property grid as it is until they select something.
            if (m_Editor == EDITOR.TILES)
                m_ObjectGrid.SelectedObject = m_Map.TileMap;
        }

        private void TilesMenu_DropDownOpening(object sender, EventArgs e)
        {
            // The tile editor changes these itself too (Shift toggles the grid), so they are read
            // each time the menu opens.
            m_CollisionModeMenuItem.Checked = m_TileEditor.CollisionMode;
            m_ShowGridMenuItem.Checked = m_TileEditor.ShowGrid;
            m_CollisionViewMenuItem.Checked = m_TileEditor.CollisionView;
            m_DrawImageMenuItem.Checked = m_TileEditor.DrawImage;
        }

        private void PaletteMenuItem_Click(object sender, EventArgs e)
        {
            // No repaint here, since the palette is not drawn on the map view.
            m_TileEditor.TogglePalette();
        }

        private void CollisionModeMenuItem_Click(object sender, EventArgs e)
        {
            m_TileEditor.ToggleCollisionMode();
            m_MapView.Invalidate();
        }

        private void ShowGridMenuItem_Click(object sender, EventArgs e)
        {
            m_TileEditor.ShowGrid = !m_TileEditor.ShowGrid;
            m_MapView.Invalidate();
        }

        private void CollisionViewMenuItem_Click(object sender, EventArgs e)
        {
            m_TileEditor.CollisionView = !m_TileEditor.CollisionView;
            m_MapView.Invalidate();
        }

        private void DrawImageMenuItem_Click(object sender, EventArgs e)
        {
            m_TileEditor.DrawImage = !m_TileEditor.DrawImage;
            m_MapView.Invalidate();
        }

        private void GraphComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // With nothing selected, the cast yields null, and the editor and property grid are
            // both cleared.
            m_NavGraphEditor.Graph = (CNavGraph)m_GraphComboBox.SelectedItem;
            m_ObjectGrid.SelectedObject = m_NavGraphEditor.Graph;
            m_MapView.Invalidate();
        }

        private void AddGraphButton_Click(object sender, EventArgs e)
        {
            CNavGraph graph = new CNavGraph();
            m_Map.AddGraph(graph);
            m_NavGraphEditor.Reset();
            // If this changes the selection, it fires GraphComboBox_SelectedIndexChanged, which
            // makes the new graph current and shows it in the grid.
            m_GraphComboBox.SelectedItem = graph;
            InvalidateForm();
        }

        private void RemoveGraphButton_Click(object sender, EventArgs e)
        {
            // Nothing happens when no graph is current.
            if (m_NavGraphEditor.Graph == null)
                return;
            m_Map.RemoveGraph(m_NavGraphEditor.Graph);
            // Cleared before Reset so that the editor does not keep the removed graph.
            m_NavGraphEditor.Graph = null;
            m_ObjectGrid.SelectedObject = null;
            m_NavGraphEditor.Reset();
            InvalidateForm();
        }

        private void Chooser_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Any one chooser's change re-reads all five, so each index must still match the enum
            // order used to fill its box; for example, the third shape item, index 2, becomes
            // DrawMode value 2.
            m_ObjectEditor.SetObjectType(m_ObjectTypeBox.SelectedIndex);
            m_ObjectEditor.ToolMode = (ObjectEditor.TOOL_MODES)m_ObjectToolBox.SelectedIndex;
            m_StaticGeometryEditor.DrawTool.Mode = (CDrawTool.DrawMode)m_ShapeBox.SelectedIndex;
            m_StaticGeometryEditor.ShapeLogicType = (CStaticShape.Type)m_LogicTypeBox.SelectedIndex;
            m_StaticGeometryEditor.DrawTool.Tool = (CDrawTool.ToolMode)m_DrawToolBox.SelectedIndex;
        }

        private void ObjectGrid_PropertyValueChanged(object s, PropertyValueChangedEventArgs e)
        {
            // Edits to the tile map may change its tile size, so the tile editor is refreshed and
            // the grid takes the new size.
            if (m_ObjectGrid.SelectedObject == m_Map.TileMap)
            {
                m_TileEditor.Update();
                m_Grid.GridSize = m_Map.TileMap.TileSize;
            }
            CNavGraph graph = m_ObjectGrid.SelectedObject as CNavGraph;
            if (graph != null)
            {
                // Refills the list so that a renamed graph shows its new name.
                m_NavGraphEditor.Reset();
                m_GraphComboBox.SelectedItem = graph;
            }
            // Any change made through the grid marks the map unsaved, whatever object was being
            // edited.
            InvalidateForm();
        }

        private void MapView_Paint(object sender, PaintEventArgs e)
        {
            // The camera transform is set first, so every editor draws in map coordinates; the
            // later calls draw over the earlier ones, and every editor draws whichever one is
            // active.
            e.Graphics.Transform = m_Camera.Transformation;
            m_Grid.OnPaint(e);
            m_TileEditor.OnPaint(e);
            m_StaticGeometryEditor.OnPaint(e);
            m_ObjectEditor.OnPaint(e);
            m_NavGraphEditor.OnPaint(e);
        }

        private void MapView_Resize(object sender, EventArgs e)
        {
            // Keeps the camera's position at the centre of the view.
            m_Camera.SetViewingRect(m_MapView.Width, m_MapView.Height);
            // Example: an 800 by 600 view gets an offset of (400, 300).
            m_Camera.ScreenOffset = new Vec2(m_MapView.Width * 0.5f, m_MapView.Height * 0.5f);
            m_Camera.Update();
            m_MapView.Invalidate();
        }

        private void MapView_MouseDown(object sender, MouseEventArgs e)
        {
            // Takes the focus so that later key presses reach the map view's key handlers.
            m_MapView.Focus();
            // The right button always pans, whichever editor is active, and no redraw is needed
            // until the mouse moves.
            if (e.Button == MouseButtons.Right)
            {
                m_Camera.Mode = Camera.CAMERA_MODE.PAN;
                m_Camera.OnMouseDown(e.Location);
                return;
            }
            if (e.Button != MouseButtons.Left)
                return;
            // Converts the screen point to map coordinates; the tile and graph editors take the
            // event first, the others take the point first.
            Point mouse = m_Camera.ConvertMouse(e.Location);
            bool bRedraw;
            switch (m_Editor)
            {
                case EDITOR.TILES:
                    bRedraw = m_TileEditor.OnMouseDown(e, mouse);
                    break;
                case EDITOR.NAVGRAPH:
                    bRedraw = m_NavGraphEditor.OnMouseDown(e, mouse);
                    break;
                case EDITOR.OBJECTS:
                    bRedraw = m_ObjectEditor.OnMouseDown(mouse, e);
                    break;
                default:
                    bRedraw = m_StaticGeometryEditor.OnMouseDown(mouse, e);
                    break;
            }
            if (bRedraw)
                InvalidateForm();
        }

        private void MapView_MouseMove(object sender, MouseEventArgs e)
        {
            // Panning repaints the view but does not mark the map unsaved.
            if (e.Button == MouseButtons.Right)
            {
                m_Camera.OnMouseMove(e.Location);
                m_Camera.Update();
                m_MapView.Invalidate();
                return;
            }
            if (e.Button != MouseButtons.Left)
                return;
            Point mouse = m_Camera.ConvertMouse(e.Location);
            bool bRedraw;
            switch (m_Editor)
            {
                case EDITOR.TILES:
                    bRedraw = m_TileEditor.OnMouseMove(e, mouse);
                    break;
                case EDITOR.NAVGRAPH:
                    bRedraw = m_NavGraphEditor.OnMouseMove(e, mouse);
                    break;
                case EDITOR.OBJECTS:
                    bRedraw = m_ObjectEditor.OnMouseMove(mouse, e);
                    break;
                default:
                    bRedraw = m_StaticGeometryEditor.OnMouseMove(mouse, e);
                    break;
            }
            if (bRedraw)
                InvalidateForm();
        }

        private void MapView_MouseUp(object sender, MouseEventArgs e)
        {
            // Only the left button reaches the editors; the right button ends panning with no
            // handler here.
            if (e.Button != MouseButtons.Left)
                return;
            Point mouse = m_Camera.ConvertMouse(e.Location);
            // Starts as false because the switch has no default: the object editor gets no
            // mouse-up and never asks for a redraw here.
            bool bRedraw = false;
            switch (m_Editor)
            {
                case EDITOR.TILES:
                    bRedraw = m_TileEditor.OnMouseUp(e, mouse);
                    break;
                case EDITOR.NAVGRAPH:
                    bRedraw = m_NavGraphEditor.OnMouseUp(e, mouse);
                    break;
                case EDITOR.STATIC_GEOMETRY:
                    bRedraw = m_StaticGeometryEditor.OnMouseUp(mouse, e);
                    break;
            }
            if (bRedraw)
                InvalidateForm();
        }

        private void MapView_MouseWheel(object sender, MouseEventArgs e)
        {
            // One notch up multiplies the zoom by 1.25 and one notch down by 0.8, its inverse, so
            // one notch each way returns to the same zoom.
            m_Camera.Zoom(e.Delta > 0 ? 1.25f : 0.8f);
            m_Camera.Update();
            m_MapView.Invalidate();
        }

        private void MapView_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            // The arrow keys (Left to Down) go to the editors instead of moving the focus.
            e.IsInputKey = (e.KeyCode >= Keys.Left && e.KeyCode <= Keys.Down);
        }

        private void MapView_KeyDown(object sender, KeyEventArgs e)
        {
            bool bRedraw;
            switch (m_Editor)
            {
                case EDITOR.TILES:
                    bRedraw = m_TileEditor.OnKeyDown(e);
                    break;
                case EDITOR.NAVGRAPH:
                    // A mode lasts while its key is held; OnKeyUp drops back to NOTHING.
                    if (e.KeyCode == Keys.A)
                        m_NavGraphEditor.Mode = NavGraphEditor.NAVGRAPH_MODE.ADD;
                    else if (e.KeyCode == Keys.C)
                        m_NavGraphEditor.Mode = NavGraphEditor.NAVGRAPH_MODE.CONNECT;
                    else if (e.KeyCode == Keys.S)
                        m_NavGraphEditor.Mode = NavGraphEditor.NAVGRAPH_MODE.SELECTION;
                    // The key is still passed on after the mode is set, so the editor also sees A,
                    // C and S.
                    bRedraw = m_NavGraphEditor.OnKeyDown(e);
                    break;
                case EDITOR.OBJECTS:
                    bRedraw = m_ObjectEditor.OnKeyDown(e);
                    break;
                default:
                    bRedraw = m_StaticGeometryEditor.OnKeyDown(e);
                    break;
            }
            if (bRedraw)
                InvalidateForm();
        }

        private void MapView_KeyUp(object sender, KeyEventArgs e)
        {
            // Only these two editors need key releases; the tile and object editors get none.
            if (m_Editor == EDITOR.NAVGRAPH)
                m_NavGraphEditor.OnKeyUp(e);
            else if (m_Editor == EDITOR.STATIC_GEOMETRY)
                m_StaticGeometryEditor.OnKeyUp(e);
        }
    }
}
