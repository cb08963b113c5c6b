using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

// The forms share one display, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ZombieMapEditor.Tests
{
    /// <summary>
    /// Drives the forms as a user would: menus, buttons, choosers and the map view's events.
    /// </summary>
    static class UI
    {
        const BindingFlags Members = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

        /// <summary>
        /// Starts the main window as Program does.
        /// </summary>
        public static ZombieMapEditor Open()
        {
            ZombieMapEditor form = new ZombieMapEditor();
            form.Show();
            return form;
        }

        /// <summary>
        /// Calls a member the form keeps to itself: an event raiser, a handler or a private step.
        /// </summary>
        public static object Call(object target, string name, params object[] args)
        {
            return target.GetType().GetMethod(name, Members).Invoke(target, args);
        }

        public static object Field(object target, string name)
        {
            return target.GetType().GetField(name, Members).GetValue(target);
        }

        public static T Find<T>(Form form, string name) where T : Control
        {
            return (T)form.Controls.Find(name, true)[0];
        }

        public static void Menu(Form form, string name)
        {
            ((ToolStripItem)Field(form, name)).PerformClick();
        }

        public static void Choose(Form form, string name, object item)
        {
            Find<ComboBox>(form, name).SelectedItem = item;
        }

        public static void Press(Form form, string name)
        {
            Find<Button>(form, name).PerformClick();
        }

        /// <summary>
        /// Loads a blank tile set into the tile palette and clicks the palette at (x, y).
        /// </summary>
        public static Palette LoadTileSet(ZombieMapEditor form, int x, int y)
        {
            Palette palette = (Palette)Field(Field(form, "m_TileEditor"), "m_Palette");
            PictureBox tileSet = Find<PictureBox>(palette, "m_TileSetBox");
            tileSet.Image = new Bitmap(256, 256);
            Call(tileSet, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, x, y, 0));
            return palette;
        }

        /// <summary>
        /// Map view events take screen points; with the camera untouched, map (0, 0) is the view's
        /// centre. Halves are rounded up, so a point at or right of the centre maps to itself.
        /// </summary>
        public static Point Screen(Control view, int x, int y)
        {
            return new Point((view.Width + 1) / 2 + x, (view.Height + 1) / 2 + y);
        }

        public static void Mouse(Control view, string raiser, MouseButtons button, Point screen, int delta = 0)
        {
            Call(view, raiser, new MouseEventArgs(button, 1, screen.X, screen.Y, delta));
        }

        public static void Click(Form form, int x, int y)
        {
            Drag(form, x, y, x, y);
        }

        /// <summary>
        /// A left-button drag from one map point to another.
        /// </summary>
        public static void Drag(Form form, int x0, int y0, int x1, int y1)
        {
            Control view = Find<Control>(form, "m_MapView");
            Mouse(view, "OnMouseDown", MouseButtons.Left, Screen(view, x0, y0));
            Mouse(view, "OnMouseMove", MouseButtons.Left, Screen(view, x1, y1));
            Mouse(view, "OnMouseUp", MouseButtons.Left, Screen(view, x1, y1));
        }

        public static void KeyDown(Form form, Keys key)
        {
            Call(Find<Control>(form, "m_MapView"), "OnKeyDown", new KeyEventArgs(key));
        }

        public static void KeyUp(Form form, Keys key)
        {
            Call(Find<Control>(form, "m_MapView"), "OnKeyUp", new KeyEventArgs(key));
        }
    }
}
