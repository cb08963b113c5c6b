using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace ZombieMapEditor
{
    /// <summary>
    /// Keeps groups of static shapes taken from the selection, to be placed again on the map.
    /// </summary>
    public partial class ShapePalettes : Form
    {
        private StaticGeometryEditor m_Editor;

        public ShapePalettes(StaticGeometryEditor editor)
        {
            InitializeComponent();
            m_Editor = editor;
        }

        private void AddButton_Click(object sender, EventArgs e)
        {
            CShapePalette palette = new CShapePalette();
            CStaticShape shape;
            foreach (var item in m_Editor.SelectedShapes)
            {
                // Positions are kept relative to the last mouse down; LoadPalette adds the next
                // one back.
                shape = item.Clone();
                shape.Shape.Position -= m_Editor.DrawTool.MouseDownPosition;
                palette.Shapes.Add(shape);
            }
            m_PaletteList.Items.Add(palette);
        }

        private void PlaceButton_Click(object sender, EventArgs e)
        {
            if (m_PaletteList.SelectedItem != null)
                m_Editor.LoadPalette((CShapePalette)m_PaletteList.SelectedItem);
        }

        private void RemoveButton_Click(object sender, EventArgs e)
        {
            m_PaletteList.Items.Remove(m_PaletteList.SelectedItem);
        }

        private void ShapePalettes_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Closing only hides the window, so that OpenPalettes can show it again.
            if (e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                Hide();
            }
        }
    }

    /// <summary>
    /// A group of static shapes whose positions are relative to where it is placed.
    /// </summary>
    public class CShapePalette
    {
        private List<CStaticShape> m_Shapes;

        public List<CStaticShape> Shapes
        {
            get { return m_Shapes; }
        }

        public CShapePalette()
        {
            m_Shapes = new List<CStaticShape>();
        }

        public override string ToString()
        {
            return "Palette of " + m_Shapes.Count + " shapes";
        }
    }
}
