using System;
using System.Drawing;
using System.Windows.Forms;

namespace ZombieMapEditor
{
    /// <summary>
    /// Shows the tile set image; the cell last clicked, marked in red, is the one the tile editor
    /// paints with.
    /// </summary>
    public partial class Palette : Form
    {
        private int m_iTileSize;
        private Point m_Selection;

        /// <summary>
        /// Null until the user loads a tile set image.
        /// </summary>
        public Image TileSet
        {
            get { return m_TileSetBox.Image; }
        }
        public int TileSize
        {
            get
            {
                return m_iTileSize;
            }
            set
            {
                m_iTileSize = value;
                m_TileSetBox.Invalidate();
            }
        }
        /// <summary>
        /// The chosen cell of the tile set, in cells.
        /// </summary>
        public Point Selection
        {
            get { return m_Selection; }
        }

        public Palette()
        {
            InitializeComponent();
        }

        private void LoadButton_Click(object sender, EventArgs e)
        {
            OpenFileDialog dialog = new OpenFileDialog();
            dialog.Filter = "Images|*.png;*.bmp;*.jpg;*.gif|All files|*.*";
            if (dialog.ShowDialog(this) == DialogResult.OK)
                m_TileSetBox.Image = Image.FromFile(dialog.FileName);
        }

        private void TileSetBox_MouseDown(object sender, MouseEventArgs e)
        {
            // With tile size 64 a click at (130, 70) picks cell (2, 1).
            m_Selection = new Point(e.X / m_iTileSize, e.Y / m_iTileSize);
            m_TileSetBox.Invalidate();
        }

        private void TileSetBox_Paint(object sender, PaintEventArgs e)
        {
            if (TileSet != null)
                e.Graphics.DrawRectangle(Pens.Red, m_Selection.X * m_iTileSize, m_Selection.Y * m_iTileSize, m_iTileSize - 1, m_iTileSize - 1);
        }

        private void Palette_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Closing only hides the palette, so that it can be shown again.
            if (e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                Hide();
            }
        }
    }
}
