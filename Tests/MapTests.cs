/*
 * Checks map persistence and graph edits without any window. The theory builds a map with a
 * textured tile, a closed tile, two nav graphs, a spawner, a drop and a force emitter on a rotated
 * rectangle. It saves the map under German number formatting, loads it under the invariant culture
 * and compares each part it set. The other tests check that XML saves and loads of object data and
 * of a vector report success, and how removing a node renumbers the edges.
 */
using System;
using System.Globalization;
using System.IO;
using System.Threading;
using System.Xml;
using Utility;
using Xunit;

namespace ZombieMapEditor.Tests
{
    public class MapTests
    {
        /// <summary>
        /// The three extensions reach SaveMap and LoadMap only through the file name, so the
        /// extension alone selects the format under test.
        /// </summary>
        [Theory]
        [InlineData("MAP")]
        [InlineData("MAPBIN")]
        [InlineData("MAPXML")]
        public void MapKeepsAllItsPartsInEachFormat(string szExtension)
        {
            CMap map = new CMap();
            map.ID = 7;
            map.Name = "Yard";
            // Tile column 1, row 2 gets tile set cell (3, 4); with 16 tiles to a row, it is read
            // back at index 2 * 16 + 1 = 33.
            map.TileMap.SetTileTexture(1, 2, 3, 4);
            map.TileMap.SetTileCollision(5, 6, true);
            for (int i = 0; i < 2; ++i)
            {
                CNavGraph graph = new CNavGraph();
                graph.Name = "Graph " + i;
                map.AddGraph(graph);
                // The first node's y differs per graph, so the asserts also catch graphs that are
                // loaded in the wrong order.
                graph.AddNode(new Vec2(10, 20 + i));
                graph.AddNode(new Vec2(30, 40));
                // The edge runs from node 1 to node 0, so a load that swapped its ends would fail.
                graph.AddEdge(1, 0);
            }
            CSpawner spawner = (CSpawner)map.ObjectData.AddObject(OBJECT_TYPES.SPAWNER, new Vec2(5.5f, 6));
            spawner.MaxSpawnCount = 9;
            spawner.SpawnDelay = 0.25f;
            ((CDrop)map.ObjectData.AddObject(OBJECT_TYPES.DROP, new Vec2())).RespawnDelay = 2.5f;
            CForceEmitter emitter = new CForceEmitter();
            emitter.Amount = 1.5f;
            CORect rect = new CORect();
            rect.Position = new Vec2(8, 9);
            rect.Rotation = 30;
            emitter.Shape = rect;
            map.StaticGeometry.AddShape(emitter);

            // Saved where the decimal separator is a comma, opened where it is a point.
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + "." + szExtension);
            // Under de-DE, 5.5 is written as "5,5" wherever numbers are formatted with the current
            // culture, so this catches saves that would not load back under the invariant culture.
            Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
            try
            {
                CMap.SaveMap(map, file);
            }
            finally
            {
                // The load and any later tests run under the invariant culture, even if the save
                // throws.
                Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
            }
            CMap loaded = CMap.LoadMap(file);

            Assert.Equal(7, loaded.ID);
            Assert.Equal("Yard", loaded.Name);
            Assert.Equal(3, loaded.TileMap.Tiles[2 * 16 + 1].X);
            Assert.Equal(4, loaded.TileMap.Tiles[2 * 16 + 1].Y);
            Assert.True(loaded.TileMap.Tiles[6 * 16 + 5].Closed);
            Assert.Equal(2, loaded.Graphs.Count);
            for (int i = 0; i < 2; ++i)
            {
                CNavGraph graph = loaded.Graphs[i];
                Assert.Equal("Graph " + i, graph.Name);
                // The IDs are expected to follow the order in which AddGraph was called: 0, then
                // 1.
                Assert.Equal(i, graph.ID);
                Assert.Equal(new Vec2(10, 20 + i), graph.Nodes[0].Position);
                Assert.Equal(new Vec2(30, 40), graph.Nodes[1].Position);
                CNavGraph.Edge edge = Assert.Single(graph.Edges);
                Assert.Equal(1, edge.iFrom);
                Assert.Equal(0, edge.iTo);
            }
            Assert.Equal(2, loaded.ObjectData.Objects.Count);
            CSpawner loadedSpawner = Assert.IsType<CSpawner>(loaded.ObjectData.Objects[0]);
            Assert.Equal(new Vec2(5.5f, 6), loadedSpawner.Position);
            Assert.Equal(9, loadedSpawner.MaxSpawnCount);
            Assert.Equal(0.25f, loadedSpawner.SpawnDelay);
            Assert.Equal(2.5f, Assert.IsType<CDrop>(loaded.ObjectData.Objects[1]).RespawnDelay);
            CForceEmitter loadedEmitter = Assert.IsType<CForceEmitter>(Assert.Single(loaded.StaticGeometry.Geometry));
            Assert.Equal(1.5f, loadedEmitter.Amount);
            CORect loadedRect = Assert.IsType<CORect>(loadedEmitter.Shape);
            Assert.Equal(new Vec2(8, 9), loadedRect.Position);
            Assert.Equal(30, loadedRect.Rotation);
        }

        [Fact]
        public void XmlSavesAndLoadsReportSuccess()
        {
            XmlDocument doc = new XmlDocument();
            XmlElement objects = doc.CreateElement("objects");
            CObjectData data = new CObjectData();
            data.AddObject(OBJECT_TYPES.MARKER, new Vec2(1, 2));
            data.Save(objects);
            Assert.True(new CObjectData().Load(objects));

            XmlElement position = doc.CreateElement("position");
            Vec2 v = new Vec2(3, 4);
            Assert.True(v.Save(position));
            Assert.True(v.Load(position));
        }

        [Fact]
        public void RemovingANodeDropsItsEdgesAndRenumbersTheRest()
        {
            CNavGraph graph = new CNavGraph();
            for (int i = 0; i < 4; ++i)
                graph.AddNode(new Vec2(i, 0));
            Assert.True(graph.AddEdge(0, 1));
            // The reverse of an existing edge is refused.
            Assert.False(graph.AddEdge(1, 0));
            graph.AddEdge(2, 3);
            // Removing node 1 drops edge 0 to 1 and shifts nodes 2 and 3 down to 1 and 2, so edge
            // 2 to 3 becomes 1 to 2.
            graph.RemoveNode(1);
            CNavGraph.Edge edge = Assert.Single(graph.Edges);
            Assert.Equal(1, edge.iFrom);
            Assert.Equal(2, edge.iTo);
        }
    }
}
