/*
 * Drives the editor's main window end to end, with each test opening a fresh window through
 * UI.Open and disposing it at the end. Menu items and buttons are clicked by name and combo boxes
 * are set by item. Mouse and key events are raised straight on the map view, with map points
 * turned into screen points around the view's centre. The asserts then read the map model, the
 * document's file name and up-to-date flag, the graph chooser and the property grid. The helpers
 * look up controls and fields by name, so renaming any of them breaks these tests.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Utility;
using Xunit;

namespace ZombieMapEditor.Tests
{
    /// <summary>
    /// One test a job of the main window, driven through its menus, choosers and map view.
    /// </summary>
    public class EditorTests
    {
        /// <summary>
        /// A fresh GUID on each call gives every saved file its own path in the temp folder, so
        /// files from different tests and runs do not collide.
        /// </summary>
        static string TempFile(string szExtension)
        {
            return Path.Combine(Path.GetTempPath(), Guid.NewGuid() + "." + szExtension);
        }

        [Fact]
        public void FilesSaveOpenAndNewTheMap()
        {
            using (ZombieMapEditor form = UI.Open())
            {
                UI.Press(form, "m_AddGraphButton");
                Assert.False(form.Doc.UpToDate);

                // Naming the document before Save gives the save a known path that the test can
                // load back from.
                string file = TempFile(CMap.m_szBinFile);
                form.Doc.FileName = file;
                UI.Menu(form, "m_SaveMenuItem");
                Assert.True(form.Doc.UpToDate);
                Assert.Contains(file, form.Text);
                // Loading the file again proves that the one graph reached the disk and is not
                // only in the open map.
                Assert.Single(CMap.LoadMap(file).Graphs);

                UI.Menu(form, "m_NewMenuItem");
                Assert.Empty(form.Map.Graphs);
                Assert.Equal("", form.Doc.FileName);

                // What Open does once its dialog has a file.
                UI.Call(form, "SetMap", CMap.LoadMap(file), file);
                // Assert.Same checks the exact object, so the chooser must list the loaded map's
                // own graphs, with the first one selected.
                Assert.Same(form.Map.Graphs[0], form.GraphComboBox.SelectedItem);

                UI.Menu(form, "m_MapPropertiesMenuItem");
                Assert.Same(form.Map, form.ObjectGrid.SelectedObject);
            }
        }

        [Fact]
        public void ViewPansZoomsAndPaintsThroughTheCamera()
        {
            using (ZombieMapEditor form = UI.Open())
            {
                Control view = UI.Find<Control>(form, "m_MapView");
                // Nav graph mode and one graph are set up first, so that the A-key click below
                // adds a node to that graph.
                UI.Menu(form, "m_NavGraphsMenuItem");
                UI.Press(form, "m_AddGraphButton");

                // The content follows a right-button drag, then the wheel zooms in.
                UI.Mouse(view, "OnMouseDown", MouseButtons.Right, UI.Screen(view, 0, 0));
                UI.Mouse(view, "OnMouseMove", MouseButtons.Right, UI.Screen(view, 40, 20));
                UI.Mouse(view, "OnMouseWheel", MouseButtons.None, UI.Screen(view, 0, 0), 120);
                // Holding A makes the next left click add a node.
                UI.KeyDown(form, Keys.A);
                // With an untouched camera this click would land on map (50, 25). It lands on map
                // (0, 0) only because the drag and the zoom both moved the map's origin away from
                // the view centre.
                UI.Click(form, 50, 25);
                Assert.Equal(new Vec2(0, 0), form.Map.Graphs[0].Nodes[0].Position);

                using (Bitmap bitmap = new Bitmap(view.Width, view.Height))
                using (Graphics g = Graphics.FromImage(bitmap))
                {
                    UI.Call(view, "OnPaint", new PaintEventArgs(g, view.ClientRectangle));
                    Point node = UI.Screen(view, 50, 25);
                    // The pixel under the node's screen point must have the node colour. This
                    // shows that painting uses the same camera transform as the click did.
                    Assert.Equal(Color.FromArgb(0x20, 0x50, 0xE0).ToArgb(), bitmap.GetPixel(node.X, node.Y).ToArgb());
                }
            }
        }

        [Fact]
        public void TilesAreClosedAndPaintedFromThePalette()
        {
            using (ZombieMapEditor form = UI.Open())
            {
                UI.Menu(form, "m_TilesMenuItem");
                Assert.Same(form.Map.TileMap, form.ObjectGrid.SelectedObject);
                CTileMap.CTile[] tiles = form.Map.TileMap.Tiles;

                UI.Menu(form, "m_CollisionModeMenuItem");
                // With 64-unit tiles and 16 tiles to a row, this drag along the top row runs from
                // column 0 (10 / 64) to column 2 (140 / 64), so tiles 0 and 2 sit at its ends.
                UI.Drag(form, 10, 10, 140, 10);
                Assert.True(tiles[0].Closed && tiles[2].Closed);
                // The second click turns collision mode off again, so the next map click paints a
                // texture instead of closing a tile.
                UI.Menu(form, "m_CollisionModeMenuItem");

                UI.Menu(form, "m_PaletteMenuItem");
                // With 64-unit cells, the palette click at (130, 70) picks tile set cell (2, 1).
                Assert.True(UI.LoadTileSet(form, 130, 70).Visible);
                UI.Click(form, 10, 70);
                // The map click at (10, 70) falls in row 1 and column 0, which is tile 1 * 16 + 0
                // = 16, and the tile takes the palette's cell (2, 1).
                Assert.Equal(2, tiles[16].X);
                Assert.Equal(1, tiles[16].Y);

                // A real Shift press reports ShiftKey as its key code with the Shift modifier set,
                // so both are passed; after this press the tile grid is hidden.
                UI.KeyDown(form, Keys.ShiftKey | Keys.Shift);
                Assert.False(((TileEditor)UI.Field(form, "m_TileEditor")).ShowGrid);
            }
        }

        [Fact]
        public void TileClickWithoutTileSetLeavesTheTileAndTheMode()
        {
            using (ZombieMapEditor form = UI.Open())
            {
                CTileMap.CTile tile = form.Map.TileMap.Tiles[0];
                UI.Click(form, 10, 10);
                Assert.False(tile.Closed);

                UI.LoadTileSet(form, 70, 0);
                UI.Click(form, 10, 10);
                Assert.False(tile.Closed);
                // The palette click at (70, 0) chose cell (1, 0). The tile takes column 1 and
                // stays open, so collision mode stayed off.
                Assert.Equal(1, tile.X);
            }
        }

        [Fact]
        public void NavGraphNodesAreAddedConnectedSelectedAndDeleted()
        {
            using (ZombieMapEditor form = UI.Open())
            {
                UI.Menu(form, "m_NavGraphsMenuItem");
                UI.Press(form, "m_AddGraphButton");
                CNavGraph graph = form.Map.Graphs[0];
                Assert.Same(graph, form.ObjectGrid.SelectedObject);

                UI.KeyDown(form, Keys.A);
                // While A is held, each click adds a node, here at (0, 0) and (100, 0).
                UI.Click(form, 0, 0);
                UI.Click(form, 100, 0);
                UI.KeyUp(form, Keys.A);
                // With A released, this click adds nothing, so the count stays at two.
                UI.Click(form, 200, 0);
                Assert.Equal(2, graph.Nodes.Count);

                UI.KeyDown(form, Keys.C);
                // While C is held, a click on one node and then on another joins them with one
                // edge.
                UI.Click(form, 0, 0);
                UI.Click(form, 100, 0);
                UI.KeyUp(form, Keys.C);
                Assert.Single(graph.Edges);

                UI.KeyDown(form, Keys.S);
                UI.Drag(form, 100, 0, 100, 50);
                // The flag is reset so that the next asserts show the arrow key by itself marks
                // the document as changed.
                form.Doc.UpToDate = true;
                UI.KeyDown(form, Keys.Right);
                // Right nudges the selected node by one unit along x, from (100, 50) to (101, 50).
                Assert.Equal(new Vec2(101, 50), graph.Nodes[1].Position);
                Assert.False(form.Doc.UpToDate);
                form.Doc.UpToDate = true;
                // Delete removes the selected node together with the edge that used it.
                UI.KeyDown(form, Keys.Delete);
                Assert.Single(graph.Nodes);
                Assert.Empty(graph.Edges);
                Assert.False(form.Doc.UpToDate);

                UI.Press(form, "m_RemoveGraphButton");
                Assert.Empty(form.Map.Graphs);
                Assert.Empty(form.GraphComboBox.Items);
            }
        }

        [Fact]
        public void NavGraphDeleteAfterNewOrAnotherGraphDoesNothing()
        {
            using (ZombieMapEditor form = UI.Open())
            {
                UI.Menu(form, "m_NavGraphsMenuItem");
                UI.Press(form, "m_AddGraphButton");
                UI.KeyDown(form, Keys.A);
                UI.Click(form, 0, 0);
                UI.Click(form, 100, 0);
                UI.KeyDown(form, Keys.C);
                UI.Click(form, 0, 0);
                UI.Click(form, 100, 0);
                // A click at its midpoint selects the edge.
                UI.KeyDown(form, Keys.S);
                UI.Click(form, 50, 0);

                form.Doc.UpToDate = true;
                UI.Menu(form, "m_NewMenuItem");
                UI.KeyDown(form, Keys.S);
                UI.KeyDown(form, Keys.Delete);
                Assert.Empty(form.Map.Graphs);

                // The edge selected in the old graph is not deleted from the new one.
                UI.Press(form, "m_AddGraphButton");
                UI.KeyDown(form, Keys.S);
                UI.KeyDown(form, Keys.Delete);
                Assert.Single(form.Map.Graphs);
            }
        }

        [Fact]
        public void ObjectsAreAddedSelectedMovedAndDeleted()
        {
            using (ZombieMapEditor form = UI.Open())
            {
                UI.Menu(form, "m_ObjectsMenuItem");
                UI.Choose(form, "m_ObjectTypeBox", OBJECT_TYPES.DROP);
                UI.Choose(form, "m_ObjectToolBox", ObjectEditor.TOOL_MODES.ADD);
                UI.Click(form, 100, 100);
                // Assert.Single followed by Assert.IsType requires exactly one object, and that
                // object must be a drop.
                CObject obj = Assert.IsType<CDrop>(Assert.Single(form.Map.ObjectData.Objects));
                Assert.Equal(new Vec2(100, 100), obj.Position);

                UI.Choose(form, "m_ObjectToolBox", ObjectEditor.TOOL_MODES.SELECT);
                // The drag starts 5 units right of the object, yet the object ends at exactly
                // (150, 120). So the move sets its position to the mouse point rather than adding
                // the drag's offset.
                UI.Drag(form, 105, 100, 150, 120);
                Assert.Same(obj, form.ObjectGrid.SelectedObject);
                Assert.Equal(new Vec2(150, 120), obj.Position);

                UI.KeyDown(form, Keys.Delete);
                Assert.Empty(form.Map.ObjectData.Objects);
            }
        }

        [Fact]
        public void StaticShapesAreCreatedMovedCopiedChangedAndDeleted()
        {
            using (ZombieMapEditor form = UI.Open())
            {
                UI.Menu(form, "m_StaticGeometryMenuItem");
                UI.Choose(form, "m_LogicTypeBox", CStaticShape.Type.TRIGGER);
                UI.Drag(form, 10, 10, 40, 30);
                CStaticShape shape = Assert.IsType<CTrigger>(Assert.Single(form.Map.StaticGeometry.Geometry));
                CRect rect = Assert.IsType<CRect>(shape.Shape);
                Assert.Equal(40, rect.Width);
                Assert.Equal(30, rect.Height);

                UI.Choose(form, "m_DrawToolBox", CDrawTool.ToolMode.TRANSLATE);
                // The drag of (10, 5) moves the rectangle from the first drag's start at (10, 10)
                // to (20, 15).
                UI.Drag(form, 20, 20, 30, 25);
                Assert.Equal(new Vec2(20, 15), rect.Position);

                UI.Menu(form, "m_CopyMenuItem");
                UI.Menu(form, "m_PasteMenuItem");
                Assert.Equal(2, form.Map.StaticGeometry.Geometry.Count);

                UI.Choose(form, "m_LogicTypeBox", CStaticShape.Type.FORCE_EMITTER);
                // Change Logic turns the selected shape into the chosen type. Index 1 changing
                // shows that the pasted copy is now the selected shape.
                UI.Menu(form, "m_ChangeLogicMenuItem");
                Assert.IsType<CForceEmitter>(form.Map.StaticGeometry.Geometry[1]);

                UI.KeyDown(form, Keys.Delete);
                Assert.Same(shape, Assert.Single(form.Map.StaticGeometry.Geometry));
            }
        }

        [Fact]
        public void ShapePalettesPlaceTheSelectionAgainAtTheLastClick()
        {
            using (ZombieMapEditor form = UI.Open())
            {
                UI.Menu(form, "m_StaticGeometryMenuItem");
                UI.Choose(form, "m_ShapeBox", CDrawTool.DrawMode.CIRCLE);
                UI.Drag(form, 10, 10, 10, 10);
                UI.Menu(form, "m_ShapePalettesMenuItem");
                StaticGeometryEditor editor = (StaticGeometryEditor)UI.Field(form, "m_StaticGeometryEditor");
                ShapePalettes palettes = (ShapePalettes)UI.Field(editor, "m_Palettes");
                Assert.True(palettes.Visible);
                UI.Press(palettes, "m_AddButton");
                UI.Find<ListBox>(palettes, "m_PaletteList").SelectedIndex = 0;

                // With nothing selected, a click on an empty spot is where the palette goes.
                UI.KeyDown(form, Keys.Delete);
                // The circle was deleted, so in TRANSLATE mode this click hits no shape and is
                // remembered.
                UI.Choose(form, "m_DrawToolBox", CDrawTool.ToolMode.TRANSLATE);
                UI.Click(form, 300, 200);
                UI.Press(palettes, "m_PlaceButton");
                CStaticShape placed = Assert.Single(form.Map.StaticGeometry.Geometry);
                Assert.Equal(new Vec2(300, 200), placed.Shape.Position);
            }
        }

        [Fact]
        public void MapListKeepsItsEntriesThroughSaveAndOpen()
        {
            using (ZombieMapEditor form = UI.Open())
            {
                UI.Menu(form, "m_MapListMenuItem");
                MapListEditor editor = Assert.IsType<MapListEditor>(Assert.Single(form.OwnedForms));
                // One map is saved as XML and one as binary, so the list has to handle both kinds.
                string[] files = { TempFile(CMap.m_szXMLFile), TempFile(CMap.m_szBinFile) };
                foreach (string file in files)
                {
                    CMap map = new CMap();
                    map.Name = Path.GetFileName(file);
                    CMap.SaveMap(map, file);
                    UI.Call(editor, "AddMap", file);
                }
                string list = TempFile("MAPLIST");
                UI.Call(editor, "SaveList", list);

                MapListEditor reopened = new MapListEditor();
                // A second, new editor reads the list back, so nothing can come from the first
                // editor's memory.
                UI.Call(reopened, "OpenList", list);
                ListBox entries = UI.Find<ListBox>(reopened, "m_EntryList");
                Assert.Equal(2, entries.Items.Count);
                for (int i = 0; i < 2; ++i)
                {
                    CEntry entry = (CEntry)entries.Items[i];
                    // IDs run 0 and 1 in the order the maps were added, and each entry keeps the
                    // map's name and full path.
                    Assert.Equal(i, entry.ID);
                    Assert.Equal(Path.GetFileName(files[i]), entry.EntryName);
                    Assert.Equal(files[i], entry.File);
                }
            }
        }
    }
}
