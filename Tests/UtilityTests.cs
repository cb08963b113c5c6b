/*
 * Checks small utility classes one at a time, with no window involved: circle radius limits,
 * binary and script streams, the draw tool, camera panning and package entry IDs.
 */
using System.Drawing;
using System.IO;
using Utility;
using Xunit;

namespace ZombieMapEditor.Tests
{
    public class UtilityTests
    {
        [Fact]
        public void CircleRadiusOfZeroOrLessBecomesThree()
        {
            CCircle circle = new CCircle();
            // A negative radius comes back as 3, while a radius of 7 is kept.
            circle.Radius = -5;
            Assert.Equal(3, circle.Radius);
            circle.Radius = 7;
            Assert.Equal(7, circle.Radius);
        }

        [Fact]
        public void BinaryStreamWriteIntAfterCloseReturnsFalse()
        {
            CBinaryStream stream = new CBinaryStream();
            stream.Open(Path.GetTempFileName(), true);
            stream.Close();
            // Writing after Close reports failure through the return value instead of throwing.
            Assert.False(stream.WriteInt(1));
        }

        [Fact]
        public void ScriptStreamReadsFromTheStartAgainAfterReset()
        {
            string file = Path.GetTempFileName();
            File.WriteAllLines(file, new[] { "1", "2" });
            CScriptStream stream = new CScriptStream();
            stream.Open(file, false);
            int i = 0;
            stream.ReadInt(ref i);
            stream.Reset();
            // The first read took "1"; after Reset, the next read must return it again.
            Assert.True(stream.ReadInt(ref i));
            Assert.Equal(1, i);
            stream.Close();
        }

        [Fact]
        public void DrawToolKeepsAMouseDownWithNothingSelected()
        {
            CDrawTool tool = new CDrawTool();
            tool.Tool = CDrawTool.ToolMode.TRANSLATE;
            tool.MouseDown(new Point(30, 40));
            Assert.Equal(new Vec2(30, 40), tool.MouseDownPosition);
        }

        [Fact]
        public void CameraPanFollowsTheMouseAtAnyScale()
        {
            Camera camera = new Camera();
            camera.Scale = 2;
            camera.OnMouseDown(new Point(0, 0));
            camera.OnMouseMove(new Point(10, -4));
            // The camera moves opposite to the drag, by the drag divided by the scale: (10, -4) /
            // 2 gives a position of (-5, 2).
            Assert.Equal(new Vec2(-5, 2), camera.Position);
        }

        [Fact]
        public void PackageGivesEachNewEntryOneMoreThanTheHighestID()
        {
            CPackage package = new CPackage();
            CEntry[] entries = { new CEntry(), new CEntry(), new CEntry() };
            foreach (CEntry entry in entries)
                package.AddEntry(entry);
            package.RemoveEntry(entries[1]);
            CEntry added = new CEntry();
            package.AddEntry(added);
            // The three entries get IDs 0, 1 and 2. After entry 1 is removed, the highest ID left
            // is 2, so the new entry gets 3 and not the freed 1.
            Assert.Equal(3, added.ID);
        }
    }
}
