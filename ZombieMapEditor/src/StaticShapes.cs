/*
 * Holds the editing logic for a map's static shapes and the saveable world objects placed on the
 * map. StaticGeometryEditor receives mouse, key and paint events from the main form. It keeps a
 * selection list in step with the shapes registered on a CDrawTool, and it adds and removes shapes
 * in a CStaticGeometry, which OnPaint then draws. CObject and its subclasses write themselves to
 * an IStream or an XmlElement, with the base fields first and the subclass fields after them. Each
 * Load reads the fields back in the same order that Save wrote them.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using System.Xml;
using Utility;

namespace ZombieMapEditor
{
    /// <summary>
    /// Keeps the editor state for one CStaticGeometry: the selection, the clipboard, the shape type
    /// that new shapes get, and the flags for creation, shift and drag-select. While StaticGeometry
    /// is null, every input handler returns false and OnPaint draws nothing.
    /// </summary>
    public class StaticGeometryEditor
    {
        /// <summary>
        /// Used to repaint the form after palette shapes are inserted, and to show the last
        /// selected shape in its property grid.
        /// </summary>
        ZombieMapEditor m_MainForm;
        ShapePalettes m_Palettes;

        CStaticGeometry m_StaticGeometry;
        CDrawTool m_DrawTool;

        /// <summary>
        /// The current selection. Each add or remove here is paired with the matching call on
        /// m_DrawTool, and Unselect clears both lists, so they hold the same shapes.
        /// </summary>
        List<CStaticShape> m_CurrentShapes;
        /// <summary>
        /// The clipboard. It holds clones made at Copy time and is never registered with the
        /// geometry or the draw tool.
        /// </summary>
        List<CStaticShape> m_CopyShapes;
        /// <summary>
        /// Decides which class CreateShape builds for new shapes and for ChangeShapeLogic.
        /// </summary>
        CStaticShape.Type m_ShapeLogicType;

        /// <summary>
        /// Set only between a left mouse-down in CREATE mode and the following OnMouseUp.
        /// </summary>
        bool m_bCreating;
        /// <summary>
        /// True only while the most recent key-down was Shift. Any other key-down or any key-up
        /// clears it.
        /// </summary>
        bool m_bShiftDown;
        bool m_bDragSelect;
        /// <summary>
        /// Corners of the drag-select box in mouse coordinates. The mouse-down corner stays fixed
        /// while the move corner follows the cursor.
        /// </summary>
        Point m_DragSelectMouseDown;
        Point m_DragSelectMouseMove;

        /// <summary>
        /// Assigning a new geometry does not clear the current selection or the clipboard.
        /// </summary>
        public CStaticGeometry StaticGeometry
        {
            get { return m_StaticGeometry; }
            set { m_StaticGeometry = value; }
        }

        public CDrawTool DrawTool
        {
            get { return m_DrawTool; }
        }

        public CStaticShape.Type ShapeLogicType
        {
            get { return m_ShapeLogicType; }
            set { m_ShapeLogicType = value; }
        }

        /// <summary>
        /// Returns the live selection list itself, so callers see later changes and changes they
        /// make affect the editor.
        /// </summary>
        public List<CStaticShape> SelectedShapes
        {
            get { return m_CurrentShapes; }
        }

        /// <summary>
        /// The static geometry starts out null here, so the editor ignores input until
        /// StaticGeometry is assigned.
        /// </summary>
        public StaticGeometryEditor( ZombieMapEditor form )
        {
            m_MainForm = form;
            m_DrawTool = new CDrawTool();
            m_CurrentShapes = new List<CStaticShape>();
            m_CopyShapes = new List<CStaticShape>();
            m_bShiftDown = false;
            m_bDragSelect = false;
            m_Palettes = new ShapePalettes( this );
        }

        public void OpenPalettes()
        {
            m_Palettes.Visible = !m_Palettes.Visible;
        }

        /// <summary>
        /// Replaces the selection with clones of the palette's shapes, offset by the draw tool's
        /// last mouse-down position, so palette positions act as offsets from that point. For
        /// example, a palette shape at (10,0) with the mouse-down at (200,100) is placed at
        /// (210,100).
        /// </summary>
        public void LoadPalette( CShapePalette palette )
        {
            if( m_StaticGeometry == null )
                return;

            Unselect();
            CStaticShape shape;
            foreach( var item in palette.Shapes )
            {
                shape = item.Clone();
                shape.Shape.Position += m_DrawTool.MouseDownPosition;
                m_CurrentShapes.Add( shape );
                m_StaticGeometry.AddShape( shape );
                m_DrawTool.AddShape( shape.Shape );
            }
            m_MainForm.InvalidateForm();
        }

        /// <summary>
        /// Empties the selection only. The shapes stay in the static geometry.
        /// </summary>
        public void Unselect()
        {
            m_CurrentShapes.Clear();
            m_DrawTool.Clear();
        }

        // create a new shape with logic based on user selection
        CStaticShape CreateShape()
        {
            // Returns null if the type is not one of the three cases below.
            CStaticShape shape = null;
            switch( m_ShapeLogicType )
            {
                case CStaticShape.Type.GEOMETRY:
                    shape = new CStaticShape( CStaticShape.Type.GEOMETRY );
                    break;
                case CStaticShape.Type.TRIGGER:
                    shape = new CTrigger();
                    break;
                case CStaticShape.Type.FORCE_EMITTER:
                    shape = new CForceEmitter();
                    break;
            }
            return shape;
        }

        /// <summary>
        /// Returns false when nothing is selected, so OnKeyDown reports the Delete key as
        /// unhandled.
        /// </summary>
        bool DeleteShapes()
        {
            if( m_CurrentShapes.Count == 0 )
                return false;

            foreach( var item in m_CurrentShapes )
                m_StaticGeometry.DeleteShape( item );
            Unselect();
            return true;
        }

        // change shape logic type
        public void ChangeShapeLogic()
        {
            if( m_CurrentShapes.Count == 0 )
                return;
            // The selection is copied first because the loop below rebuilds m_CurrentShapes while
            // it walks the old entries.
            List<CStaticShape> shapes = new List<CStaticShape>();
            foreach( var item in m_CurrentShapes )
                shapes.Add( item );
            m_CurrentShapes.Clear();
            m_DrawTool.Clear();

            CShape shape;
            CStaticShape replaceShape;
            foreach( var item in shapes )
            {
                // Only the CShape moves across to the new wrapper, so position and size are kept.
                // Other properties of the old wrapper, such as its direction, are not copied to
                // the replacement.
                shape = item.Shape;
                m_StaticGeometry.DeleteShape( item );
                replaceShape = CreateShape();
                replaceShape.Shape = shape;
                m_StaticGeometry.AddShape( replaceShape );
                m_CurrentShapes.Add( replaceShape );
                m_DrawTool.AddShape( shape );
            }
            shapes.Clear();
        }

        // copy shapes
        public void Copy()
        {
            if( m_CurrentShapes.Count == 0 )
                return;
            // Stores clones instead of the selected objects, so a later Paste does not place the
            // very objects that are already in the geometry.
            m_CopyShapes.Clear();
            foreach( var item in m_CurrentShapes )
                m_CopyShapes.Add( item.Clone() );
        }

        /// <summary>
        /// Clones the clipboard again on every call, so repeated pastes add separate objects. Each
        /// one goes at its copied position with no offset, so it lands on top of its source.
        /// Returns false when the clipboard is empty.
        /// </summary>
        public bool Paste()
        {
            if( m_CopyShapes.Count == 0 )
                return false;
            m_CurrentShapes.Clear();
            m_DrawTool.Clear();

            CStaticShape shape;
            foreach( var item in m_CopyShapes )
            {
                shape = item.Clone();
                m_CurrentShapes.Add( shape );
                m_StaticGeometry.AddShape( shape );
                m_DrawTool.AddShape( shape.Shape );
            }
            return true;
        }

        /// <summary>
        /// Tests the selected shapes first, so a selected shape wins over an unselected one that
        /// overlaps it. Otherwise the first hit in geometry order is returned, or null when nothing
        /// is hit.
        /// </summary>
        CStaticShape MousePickShapes( Point mouse )
        {
            foreach( var item in m_CurrentShapes )
            {
                if( item.Shape.PointIntersection( mouse ) )
                {
                    return item;
                }
            }
            foreach( var item in m_StaticGeometry.Geometry )
            {
                if( item.Shape.PointIntersection( mouse ) )
                {
                    return item;
                }
            }
            return null;
        }

        public bool OnMouseDown( Point mouse, MouseEventArgs e )
        {
            if( m_StaticGeometry == null || e.Button != MouseButtons.Left )
                return false;

            // In CREATE mode a left click creates a new shape of the current logic type instead of
            // picking.
            if( m_DrawTool.Tool == CDrawTool.ToolMode.CREATE )
            {
                Unselect();
                CStaticShape shape = CreateShape();
                // The draw tool builds the new shape at the click point, and that becomes the
                // geometry of the logic wrapper.
                shape.Shape = m_DrawTool.MouseDown( mouse );
                m_StaticGeometry.AddShape( shape );
                m_CurrentShapes.Add( shape );
                // The new shape is resized while the mouse drags until OnMouseUp sets the tool back
                // to CREATE.
                m_DrawTool.Tool = CDrawTool.ToolMode.SCALE;
                m_bCreating = true;
                return true;
            }
            // A click on empty space while a selection exists and shift is not held starts no
            // drag-select. The selection is kept, and the draw tool still receives the mouse-down
            // below.
            CStaticShape pickedShape = MousePickShapes( mouse );
            if( pickedShape == null )
            {
                // start dragselect if the user clicked an empty space with nothing selected or while holding shift
                if( m_CurrentShapes.Count == 0 || m_bShiftDown )
                {
                    m_DragSelectMouseDown = mouse;
                    m_DragSelectMouseMove = mouse;
                    m_bDragSelect = true;
                }
            }
            // mouse pick shapes
            if( pickedShape != null )
            {
                if( !m_bShiftDown )
                    Unselect();
                // The draw tool's return value decides whether the picked shape joins or leaves
                // the selection list. With shift held, clicking an already selected shape can
                // therefore take it out again.
                if( m_DrawTool.AddShape( pickedShape.Shape ) )
                {
                    m_CurrentShapes.Add( pickedShape );
                }
                else
                {
                    m_CurrentShapes.Remove( pickedShape );
                }
            }
            // The property grid shows the most recently added selected shape.
            if( m_CurrentShapes.Count != 0 )
                m_MainForm.ObjectGrid.SelectedObject = m_CurrentShapes[m_CurrentShapes.Count - 1];
            // Every left click that does not create a shape ends here, including the one that
            // starts a drag-select.
            m_DrawTool.MouseDown( mouse );
            return true;
        }

        /// <summary>
        /// Normalises the two corners so a drag in any direction gives the same box. Only each
        /// shape's Position is tested, and it must be strictly inside. For start (50,80) and end
        /// (10,20), left=10, right=50, top=20, bottom=80, so a shape at (30,50) is inside and one
        /// at (10,50) is not. The selection is not cleared first, and shapes inside the box are
        /// toggled, so already selected ones inside it are deselected.
        /// </summary>
        void DragSelectShapes( Point start, Point end )
        {
           int left = Math.Min( start.X, end.X );
           int right = Math.Max( start.X, end.X );
           int top = Math.Min( start.Y, end.Y );
           int bottom = Math.Max( start.Y, end.Y );
           foreach( var item in m_StaticGeometry.Geometry )
           {
               Vec2 pos = item.Shape.Position;
               // check to see if a shape is in the bounds of the draw box
               if( pos.X > left && pos.X < right && pos.Y > top && pos.Y < bottom )
               {
                   // add or remove from selected shapes list
                   if( m_DrawTool.AddShape( item.Shape ) )
                       m_CurrentShapes.Add( item );
                   else
                       m_CurrentShapes.Remove( item );
               }
           }
        }

        /// <summary>
        /// Does not check which button was released. Ending a creation puts the tool back into
        /// CREATE mode, so the next click creates another shape. A drag-select uses the last move
        /// position, not the release point.
        /// </summary>
        public bool OnMouseUp( Point mouse, MouseEventArgs e )
        {
            if( m_bCreating )
            {
                m_bCreating = false;
                m_DrawTool.Tool = CDrawTool.ToolMode.CREATE;
                return true;
            }
            if( m_bDragSelect )
            {
               DragSelectShapes( m_DragSelectMouseDown, m_DragSelectMouseMove );
               m_bDragSelect = false;
               return true;
            }
            return false;
        }

        /// <summary>
        /// Acts only on drags with the left button. During a drag-select, only the box corner is
        /// updated here. Otherwise the draw tool moves or scales the selected shapes, and nothing
        /// happens when the selection is empty.
        /// </summary>
        public bool OnMouseMove( Point mouse, MouseEventArgs e )
        {
            if( m_StaticGeometry == null || e.Button != MouseButtons.Left )
                return false;

            if( m_bDragSelect )
            {
                m_DragSelectMouseMove = mouse;
                return true;
            }
            if( m_CurrentShapes.Count == 0 )
                return false;
            m_DrawTool.MouseMove( mouse );

            return true;
        }

        /// <summary>
        /// Delete is handled before the shift tracking, so pressing Delete leaves m_bShiftDown
        /// unchanged.
        /// </summary>
        public bool OnKeyDown( KeyEventArgs e )
        {
            if( m_StaticGeometry == null )
                return false;
            if( e.KeyCode == Keys.Delete )
              return DeleteShapes();

            if( e.KeyCode == Keys.ShiftKey )
                m_bShiftDown = true;
            else
                m_bShiftDown = false;

            // A fixed rotation step for each key press. The Left arrow negates it, so the two
            // arrows turn in opposite directions.
            float rotateAmount = 0.08726647f;
            if( e.KeyCode == Keys.Left )
            {
                rotateAmount *= -1.0f;
            }
            // rotate shapes about origin
            if( e.KeyCode == Keys.Left || e.KeyCode == Keys.Right )
            {
                // Only each selected shape's Direction vector is rotated, never the shape's
                // outline. Returns true even when nothing is selected.
                foreach( var item in m_CurrentShapes )
                {
                    item.Direction = item.Direction.Rotate( rotateAmount );
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Always returns false, so the key-up still reaches the form's other handlers.
        /// </summary>
        public bool OnKeyUp( KeyEventArgs e )
        {
            if( m_StaticGeometry == null )
                return false;
            m_bShiftDown = false;
            return false;
        }

        /// <summary>
        /// Draws every shape in the geometry. Selected shapes and their direction lines are green.
        /// Unselected shapes and their lines use the colour for their LogicType.
        /// </summary>
        public void OnPaint( PaintEventArgs e )
        {
            if( m_StaticGeometry == null )
                return;

            Color redShape = Color.Red;
            Color selectShape = Color.Green;
            Color triggerShape = Color.Blue;
            Color forceShape = Color.Purple;

            PointF start = new PointF();
            PointF end = new PointF();
            Pen selectPen = new Pen( selectShape, 1.0f );
            Pen shapePen = new Pen( redShape, 1.0f );

            // draw the selection box
            if( m_bDragSelect )
            {
                // Min and Abs keep the width and height non-negative whichever way the box was
                // dragged.
                e.Graphics.DrawRectangle( selectPen, Math.Min( m_DragSelectMouseDown.X, m_DragSelectMouseMove.X ), Math.Min( m_DragSelectMouseDown.Y, m_DragSelectMouseMove.Y ), Math.Abs( m_DragSelectMouseMove.X - m_DragSelectMouseDown.X ), Math.Abs( m_DragSelectMouseMove.Y - m_DragSelectMouseDown.Y ) );
            }
            foreach( var item in m_StaticGeometry.Geometry )
            {
                start.X = item.Shape.Position.X;
                start.Y = item.Shape.Position.Y;
                // if the shape is a bounding rectangle we want to draw the direction from the center
                if( item.Shape.Shape == CShape.ShapeType.RECT )
                {
                    // A rectangle's Position is its corner, so half its size is added to start the
                    // direction line at its centre. For Position (100,40), width 20 and height 10,
                    // the line starts at (110,45).
                    CRect bounds = (CRect)item.Shape;
                    start.X += bounds.Width / 2.0f;
                    start.Y += bounds.Height / 2.0f;
                }
                // The line length is the direction vector scaled by 50. A direction of (1,0) from
                // (110,45) ends at (160,45).
                end.X = start.X + item.Direction.X * 50;
                end.Y = start.Y + item.Direction.Y * 50;

                if( m_CurrentShapes.Contains( item ) )
                {
                    item.Shape.Render( e.Graphics, selectShape );
                    e.Graphics.DrawLine( selectPen, start, end );
                }
                else
                {
                    switch( item.LogicType )
                    {
                        case CStaticShape.Type.GEOMETRY:
                            shapePen.Color = redShape;
                            item.Shape.Render( e.Graphics, redShape );
                            break;
                        case CStaticShape.Type.TRIGGER:
                            shapePen.Color = triggerShape;
                            item.Shape.Render( e.Graphics, triggerShape );
                            break;
                        case CStaticShape.Type.FORCE_EMITTER:
                            shapePen.Color = forceShape;
                            item.Shape.Render( e.Graphics, forceShape );
                            break;
                    }
                    // For a LogicType not in the switch, the pen keeps the colour it was given for
                    // the previous item, or red for the first one.
                    e.Graphics.DrawLine( shapePen, start, end );
                }
            }
            // The pens are created on every paint, so they are disposed at the end of it.
            selectPen.Dispose();
            shapePen.Dispose();
        }
    }

    /// <summary>
    /// base object from which all other entities in game inherit from
    /// </summary>
    public class CObject : ISerializable
    {
        protected OBJECT_TYPES m_Type;  // general type of object, child classes will set these parameters
        Vec2 m_Position;                // every object has a position in the world

        public OBJECT_TYPES ObjectType
        {
            get { return m_Type; }
        }
        public Vec2 Position
        {
            get { return m_Position; }
            set { m_Position = value; }
        }
        public float X
        {
            get { return m_Position.X; }
            set { m_Position.X = value; }
        }
        public float Y
        {
            get { return m_Position.Y; }
            set { m_Position.Y = value; }
        }

        public CObject()
        {
        }

        // load an object from a file stream
        public virtual bool Load( IStream stream )
        {
            bool res = true;
            res &= m_Position.Load( stream );
            return res;
        }
        // save an object to a file stream
        public virtual bool Save( IStream stream )
        {
            // The order here is comment, type integer, position. Subclasses append their fields
            // after this, and their stream Load reads them in the same order.
            bool res = true;
            stream.AddComment( "Object - " + m_Type.ToString() );
            res &= stream.WriteInt( (int)m_Type );
            res &= m_Position.Save( stream );
            return res;
        }
        public virtual bool Save( XmlElement node )
        {
            // The type goes in an attribute, and the position is appended as the first child
            // element. Subclass Load methods depend on this, because they read their own element
            // at child index 1.
            node.SetAttribute( "objectTypeID", ( (int)m_Type ).ToString() );
            XmlElement pos = node.OwnerDocument.CreateElement( "position" );
            node.AppendChild( pos );
            m_Position.Save( pos );

            return true;
        }
        public virtual bool Load( XmlElement node )
        {
            // The lookup only checks that a position element exists. The data is then read from
            // the first child node, which matches the order Save writes.
            XmlNode pos = node.SelectSingleNode( "position" );
            if( pos != null )
            {
                XmlElement posElement = (XmlElement)node.ChildNodes[0];
                m_Position.Load( posElement );
            }
            return true;
        }
    }
    /// <summary>
    /// Unit that enemies will attack
    /// </summary>
    public class CUnit : CObject
    {
        UNIT_TYPES m_UnitType;

        public UNIT_TYPES UnitType
        {
            get { return m_UnitType; }
            set { m_UnitType = value; }
        }

        public CUnit()
            : base()
        {
            m_Type = OBJECT_TYPES.UNIT;
            // New units start as crates until UnitType is changed.
            m_UnitType = UNIT_TYPES.CRATE;
        }

        public override bool Load( IStream stream )
        {
            bool res = true;
            res &= base.Load( stream );
            // The current type seeds the value passed by ref before the stream overwrites it.
            int temp = (int)m_UnitType;
            res &= stream.ReadInt( ref temp );
            m_UnitType = (UNIT_TYPES)temp;
            return res;
        }
        public override bool Save( IStream stream )
        {
            bool res = true;
            res &= base.Save( stream );
            res &= stream.WriteInt( (int)m_UnitType );
            return res;
        }
        public override bool Save( XmlElement node )
        {
            // The unit element is appended after the position element, so Load finds it at child
            // index 1.
            base.Save( node );
            XmlElement unit = node.OwnerDocument.CreateElement( "unit" );
            node.AppendChild( unit );
            unit.SetAttribute( "unitTypeID", ( (int)m_UnitType ).ToString() );
            return true;
        }
        public override bool Load( XmlElement node )
        {
            base.Load( node );
            XmlNode unit = node.SelectSingleNode( "unit" );
            if( unit != null )
            {
                // Reads the second child node, the place Save puts the unit element. The type is
                // parsed from its unitTypeID attribute, and int.Parse throws if that attribute is
                // missing or not a number.
                XmlElement unitElement = (XmlElement)node.ChildNodes[1];
                int unitType = int.Parse( unitElement.GetAttribute( "unitTypeID" ) );
                m_UnitType = (UNIT_TYPES)unitType; 
            }
            return true;
        }
    }
    /// <summary>
    /// Object that can be picked up, has custom bounding volumes
    /// </summary>
    public class CDrop : CObject
    {
        DROP_TYPES m_DropType;
        bool m_bRespawn;
        float m_RespawnDelay;

        public DROP_TYPES DropType
        {
            get { return m_DropType; }
            set { m_DropType = value; }
        }

        public bool Respawn
        {
            get { return m_bRespawn; }
            set { m_bRespawn = value; }
        }

        public float RespawnDelay
        {
            get { return m_RespawnDelay; }
            set { m_RespawnDelay = value; }
        }

        public CDrop()
            : base()
        {
            m_Type = OBJECT_TYPES.DROP;
        }

        /// <summary>
        /// The stream order is position, drop type, respawn flag as an integer, then respawn delay
        /// as a float.
        /// </summary>
        public override bool Load( IStream stream )
        {
            bool res = true;
            res &= base.Load( stream );
            int temp = (int)m_DropType;
            res &= stream.ReadInt( ref temp );
            m_DropType = (DROP_TYPES)temp;
            temp = 0;
            res &= stream.ReadInt( ref temp );
            // Only the value 1 turns respawn on when reading from the stream. Any other integer
            // turns it off.
            if( temp == 1 )
                m_bRespawn = true;
            else
                m_bRespawn = false;
            res &= stream.ReadFloat( ref m_RespawnDelay );

            return res;
        }
        public override bool Save( IStream stream )
        {
            bool res = true;
            res &= base.Save( stream );
            res &= stream.WriteInt( (int)m_DropType );
            // The flag is written as 1 or 0 because the stream only has integer and float writers.
            int respawn = 0;
            if( m_bRespawn )
            {
                respawn = 1;
            }
            res &= stream.WriteInt( respawn );
            res &= stream.WriteFloat( m_RespawnDelay );
            return res;
        }
        public override bool Save( XmlElement node )
        {
            base.Save( node );
            XmlElement drop = node.OwnerDocument.CreateElement( "drop" );
            node.AppendChild( drop );
            drop.SetAttribute( "dropTypeID", ( (int)m_DropType ).ToString() );
            int respawn = 0;
            if( m_bRespawn )
            {
                respawn = 1;
            }
            drop.SetAttribute( "respawn", respawn.ToString() );
            // The delay is written and read back in the invariant culture, so files round-trip
            // between machines with any decimal separator.
            drop.SetAttribute( "respawnDelay", m_RespawnDelay.ToString( CultureInfo.InvariantCulture ) );

            return true;
        }
        public override bool Load( XmlElement node )
        {
            base.Load( node );
            XmlNode drop = node.SelectSingleNode( "drop" );
            // Returns false when there is no drop element, but only after the base class has
            // already loaded the position.
            if( drop == null )
                return false;
            XmlElement dropElement = (XmlElement)node.ChildNodes[1];
            int type = int.Parse( dropElement.GetAttribute( "dropTypeID" ) );
            m_DropType = (DROP_TYPES)type; 
            // In XML any respawn value other than 0 counts as true, which is looser than the
            // stream reader.
            m_bRespawn = true;
            if( int.Parse( dropElement.GetAttribute( "respawn" ) ) == 0 )
                m_bRespawn = false;
            m_RespawnDelay = float.Parse( dropElement.GetAttribute( "respawnDelay" ), CultureInfo.InvariantCulture );
            return true;
        }
    }
    /// <summary>
    /// Creates new units in the world
    /// </summary>
    public class CSpawner : CObject
    {
        /// <summary>
        /// The type of unit to create, the initial delay, the delay between spawns, and the maximum
        /// number of spawns. They are saved in that order.
        /// </summary>
        UNIT_TYPES m_UnitType;
        float m_InitDelay;
        float m_SpawnDelay;
        int m_SpawnLimit;

        public UNIT_TYPES UnitType
        {
            get { return m_UnitType; }
            set { m_UnitType = value; }
        }

        public float InitialDelay
        {
            get { return m_InitDelay; }
            set { m_InitDelay = value; }

        }

        public float SpawnDelay
        {
            get { return m_SpawnDelay; }
            set { m_SpawnDelay = value; }
        }

        public int MaxSpawnCount
        {
            get { return m_SpawnLimit; }
            set { m_SpawnLimit = value; }
        }

        public CSpawner()
            : base()
        {
            m_Type = OBJECT_TYPES.SPAWNER;
        }

        /// <summary>
        /// Reads the fields in the same order Save writes them: unit type, initial delay, spawn
        /// delay, spawn limit.
        /// </summary>
        public override bool Load( IStream stream )
        {
            bool res = true;
            res &= base.Load( stream );
            int temp = (int)m_UnitType;
            res &= stream.ReadInt( ref temp );
            m_UnitType = (UNIT_TYPES)temp;
            res &= stream.ReadFloat( ref m_InitDelay );
            res &= stream.ReadFloat( ref m_SpawnDelay );
            res &= stream.ReadInt( ref m_SpawnLimit );
            return res;
        }
        public override bool Save( IStream stream )
        {
            bool res = true;
            res &= base.Save( stream );
            res &= stream.WriteInt( (int)m_UnitType );
            res &= stream.WriteFloat( m_InitDelay );
            res &= stream.WriteFloat( m_SpawnDelay );
            res &= stream.WriteInt( m_SpawnLimit );
            return res;
        }
        public override bool Save( XmlElement node )
        {
            base.Save( node );
            // The spawner's element is named "unit" and carries the same unitTypeID attribute as
            // CUnit, plus its three extra attributes.
            XmlElement spawn = node.OwnerDocument.CreateElement( "unit" );
            node.AppendChild( spawn );
            spawn.SetAttribute( "unitTypeID", ( (int)m_UnitType ).ToString() );
            spawn.SetAttribute( "initDelay", m_InitDelay.ToString( CultureInfo.InvariantCulture ) );
            spawn.SetAttribute( "spawnDelay", m_SpawnDelay.ToString( CultureInfo.InvariantCulture ) );
            spawn.SetAttribute( "spawnLimit", m_SpawnLimit.ToString() );

            return true;
        }
        public override bool Load( XmlElement node )
        {
            base.Load( node );
            // Takes the second child without checking its name or that it exists. Any missing
            // attribute makes int.Parse or float.Parse throw.
            XmlElement spawn = (XmlElement)node.ChildNodes[1];
            int unitType = int.Parse( spawn.GetAttribute( "unitTypeID" ) );
            m_UnitType = (UNIT_TYPES)unitType;
            m_InitDelay = float.Parse( spawn.GetAttribute( "initDelay" ), CultureInfo.InvariantCulture );
            m_SpawnDelay = float.Parse( spawn.GetAttribute( "spawnDelay" ), CultureInfo.InvariantCulture );
            m_SpawnLimit = int.Parse( spawn.GetAttribute( "spawnLimit" ) );
            return true;
        }
    }
    /// <summary>
    /// Marks a location in the world, extra information may be stored such as spawn points
    /// </summary>
    public class CMarker : CObject
    {
        MARKER_TYPES m_MarkerType;

        public MARKER_TYPES MarkerType
        {
            get { return m_MarkerType; }
            set { m_MarkerType = value; }
        }

        public CMarker()
            : base()
        {
            m_Type = OBJECT_TYPES.MARKER;
        }

        public override bool Save( IStream stream )
        {
            bool res = true;
            res &= base.Save( stream );
            res &= stream.WriteInt( (int)m_MarkerType );
            return res;
        }
        /// <summary>
        /// The marker type is read into a temporary that starts at 0. The stream value replaces it.
        /// </summary>
        public override bool Load( IStream stream )
        {
            bool res = true;
            res &= base.Load( stream );
            int temp = 0;
            res &= stream.ReadInt( ref temp );
            m_MarkerType = (MARKER_TYPES)temp;
            return res;
        }
        public override bool Save( XmlElement node )
        {
            base.Save( node );
            XmlElement marker = node.OwnerDocument.CreateElement( "marker" );
            node.AppendChild( marker );
            marker.SetAttribute( "markerTypeID", ( (int)m_MarkerType ).ToString() );
            return true;
        }
        public override bool Load( XmlElement node )
        {
            base.Load( node );
            // Like the other subclasses, this expects the marker element as the second child,
            // after position.
            XmlElement marker = (XmlElement)node.ChildNodes[1];
            int unitType = int.Parse( marker.GetAttribute( "markerTypeID" ) );
            m_MarkerType = (MARKER_TYPES)unitType;
            return true;
        }
    }
}
