using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using Utility;

namespace ZombieMapEditor
{
    public enum UNIT_TYPES
    {
        CRATE = 0,
    }

    public enum DROP_TYPES
    {
        SPEED_BURST = 0,
    }

    public enum MARKER_TYPES
    {
        PLAYER_START = 0,
    }

    public enum OBJECT_TYPES
    {
        UNIT=0,
        DROP,
        SPAWNER,
        MARKER,
        NUM_TYPES
    }

    public class ObjectEditor
    {
        public enum TOOL_MODES
        {
            SELECT=0,
            ADD,
        }

        private const float m_fIconSize = 32.0f;
        private const float m_fObjectRadius = m_fIconSize * 0.5f;

        private ZombieMapEditor m_MainForm;
        private CObjectData m_ObjectData;

        private TOOL_MODES m_Mode; 
        
        // icon names can probably be determined from object data
        private string[] m_IconNames;

        //active object type
        private OBJECT_TYPES m_ObjectType;

        //selected object
        private CObject m_CurrentObject;

        //setters/getters
        public CObjectData ObjectData{
            get{
                return m_ObjectData;
            }
            set{
                m_ObjectData = value;
            }
        }

        //constructor
        public ObjectEditor(ZombieMapEditor mainForm){
            m_MainForm = mainForm;
            // One slot per OBJECT_TYPES value below NUM_TYPES; the MARKER slot is left null.
            m_IconNames = new string[(int)OBJECT_TYPES.NUM_TYPES];
            // unit types
            m_IconNames[(int)OBJECT_TYPES.UNIT] = "U";
            // drop types
            m_IconNames[(int)OBJECT_TYPES.DROP] = "D";
            // spawner types
            m_IconNames[(int)OBJECT_TYPES.SPAWNER] = "S";
        }

        //tool mode setter/getter
        public TOOL_MODES ToolMode{
            get{
                return m_Mode;
            }
            set{
                m_Mode = value;
            }
        }

        //create an object
        public CObject CreateObject(Point mouse){
            if(m_ObjectData == null){
                return null;
            }
            // The new object is centred on the raw mouse point, so callers must pass map
            // coordinates, not offset ones.
            return m_ObjectData.AddObject( m_ObjectType, new Vec2( mouse.X, mouse.Y ) );
        }

        //update the object type being placed
        public void SetObjectType(int index){
            // set the object type
            m_ObjectType = (OBJECT_TYPES)index;
        }

        //return the first object that was clicked on by the mouse
        public CObject MousePickObjects(Point mouse){
            // With no data loaded there is nothing to pick, so a click selects nothing.
            if(m_ObjectData == null){
                return null;
            }
            List<CObject> objects = m_ObjectData.Objects;
            //loop through the objects and return the first one the mouse intersects
            foreach(CObject obj in objects){
                if(MousePickObject(obj, mouse) == true){
                    return obj;
                }
            }
            return null;
        }

        //detect if an object was clicked on by the mouse
        public bool MousePickObject(CObject obj, Point mouse){
            // provisory
            Vec2 mouse_pos = new Vec2( mouse.X, mouse.Y );

            // true if the mouse is within the object's radius
            if( ( mouse_pos - obj.Position ).Length() <= m_fObjectRadius ){
                return true;
            }

            return false;
        }

        //called on a mouse click
        public bool OnMouseDown(Point mouse, MouseEventArgs e){
            
            //respond to each tool mode
            switch(m_Mode){
                //add an object
                case TOOL_MODES.ADD:
                    //add an object
                    m_CurrentObject = CreateObject(mouse);
                    
                    // The property grid always shows the new object, or nothing when no data is
                    // loaded.
                    m_MainForm.ObjectGrid.SelectedObject = m_CurrentObject;

                    break;
                //select an object
                case TOOL_MODES.SELECT:
                    //look to see if an object was selected
                    m_CurrentObject = MousePickObjects(mouse);

                    //display the selected object in the property grid
                    m_MainForm.ObjectGrid.SelectedObject = m_CurrentObject;

                    break;
            }
            
            //true means we don't pass the event on to the main form
            return true;
        }

        //called on a mouse move
        public bool OnMouseMove(Point mouse, MouseEventArgs e){
            // Only a left-button drag moves the selection; other moves are passed back to the main
            // form.
            if(e.Button != MouseButtons.Left){
                return false;
            }
            //respond to each tool mode
            switch(m_Mode){
                //select an object then move it with the mouse
                case TOOL_MODES.SELECT:
                    if(m_CurrentObject != null){
                        // The object's centre snaps to the cursor, so grabbing it off-centre makes
                        // it jump by the grab offset.
                        m_CurrentObject.X = mouse.X;
                        m_CurrentObject.Y = mouse.Y;
                    }else{
                        m_CurrentObject = null;
                    }
                    break;
                //add an object hold the mouse down or something
                case TOOL_MODES.ADD:
                    break;
            }
            
            return true;
        }

        //called on a key down
        public bool OnKeyDown(KeyEventArgs e){

            if(m_ObjectData == null){
                return false;
            }
            if(m_CurrentObject != null){
                //handle deleting an object by pressing delete
                if(e.KeyCode == Keys.Delete){
                    //delete the selected object
                    m_ObjectData.DeleteObject(m_CurrentObject);
                    m_CurrentObject = null;
                    m_MainForm.ObjectGrid.SelectedObject = null;
                    return true;
                }

            }

            return false;
        }

        //called on a paint
        public void OnPaint(PaintEventArgs e){
            
            if(m_ObjectData == null){
                return;
            }

            List<CObject> objects = m_ObjectData.Objects;

            // These pens and the font are created on every paint and disposed at its end.
            Pen pen = new Pen(Color.Gray, 2.0f);
            Pen select_pen = new Pen(Color.Red, 2.0f);
            Pen cur_pen = null;

            float fontSize = 10.0f;

            Font font = new Font(FontFamily.GenericSansSerif, fontSize, GraphicsUnit.Pixel);
            PointF pos = new PointF();
            string draw_string = "";

            foreach(CObject obj in objects){
                // Subtracting the radius turns the centre into the ellipse's top-left corner; an
                // object at (100, 100) draws its circle from (84, 84) to (116, 116).
                pos.X = obj.X - m_fObjectRadius;
                pos.Y = obj.Y - m_fObjectRadius;

                // The selected object is drawn in red, all others in gray.
                if(obj == m_CurrentObject){
                    cur_pen = select_pen;
                }else{
                    cur_pen = pen;
                }
                e.Graphics.DrawEllipse(
                    cur_pen, 
                    pos.X, 
                    pos.Y, 
                    m_fIconSize, 
                    m_fIconSize
                    );

                // The label is raised by half the font height so it sits on the object's vertical
                // centre, starting at the circle's left edge.
                pos.Y = obj.Y - (fontSize * 0.5f);

                // An unlisted type keeps the previous object's label, because draw_string is not
                // reset inside the loop.
                switch(obj.ObjectType){
                    case OBJECT_TYPES.UNIT:
                        draw_string = ((CUnit)obj).UnitType.ToString();
                        break;
                    case OBJECT_TYPES.DROP:
                        draw_string = ((CDrop)obj).DropType.ToString();
                        break;
                    case OBJECT_TYPES.SPAWNER:
                        draw_string = "Spawner " + ((CSpawner)obj).UnitType.ToString();
                        break;
                    case OBJECT_TYPES.MARKER:
                        draw_string = ((CMarker)obj).MarkerType.ToString();
                        break;
                }

                e.Graphics.DrawString(
                    draw_string,
                    font,
                    cur_pen == select_pen ? Brushes.Red : Brushes.Gray,
                    pos
                );
            }
            pen.Dispose();
            select_pen.Dispose();
            font.Dispose();
        }

    }
}
