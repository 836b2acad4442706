/*
 * Describes a drawn shape (line, rectangle, rounded rectangle, ellipse, oblique line or polygon)
 * and moves it between this form and LabelManager2 shapes. ConvertULDToCS picks the Shapes factory
 * method from Type and builds corner coordinates from Location and Size. The polygon points are
 * packed into a two-column integer array. Only after the COM shape exists are the common object
 * fields, back mode, line width and lock flag written to it. ConvertCSToULD maps the library shape
 * type back to Type, copies polygon points and then reads the common fields. ShapeCollection is a
 * typed list of shapes with lookup by name.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Drawing;
using System.Runtime.InteropServices;

namespace Converter
{
    /// <summary>
    /// Shape Object
    /// </summary>
    public class Shape : Object
    {
        #region Attribute
        /// <summary>
        /// Get or Set points
        /// </summary>
        public List<Point> Points;

        /// <summary>
        /// Straight lines are Line and are rebuilt from Size and LineWidth. Free lines between two
        /// points are LineOblique.
        /// </summary>
        public enum EnumType
        {
            Line,
            Rectangle,
            RoundRect,
            Ellipse,
            LineOblique,
            Polygone
        }

        /// <summary>
        /// 
        /// </summary>
        public EnumType Type;

        /// <summary>
        /// Cast to and from the int BackMode property by position: Unknown 0, Empty 1, Opaque 2.
        /// </summary>
        public enum EnumBackMode
        {
            Unknown,
            Empty,
            Opaque
        }

        /// <summary>
        /// Get or Set BackMode
        /// </summary>
        public EnumBackMode BackMode;

        /// <summary>
        /// Get or Set LineWidth
        /// </summary>
        public int LineWidth;

        #endregion

        #region Methods
        /// <summary>
        /// 
        /// </summary>
        /// <param name="CsShapes"></param>
        /// <returns></returns>
        public bool ConvertULDToCS(LabelManager2.Shapes CsShapes)
        {
            LabelManager2.Shape Shape;
            int X, Y;
            try
            {
                Shape = null;
                X = this.Location.X;
                Y = this.Location.Y;
                // Create Shapes
                switch (this.Type)
                {
                    case EnumType.Line:
                        // A straight line is recognised by which side equals LineWidth. With
                        // LineWidth 5 and Size 5x200, AddLine runs from (X, Y) down to (X, Y +
                        // 200). With Size 200x5, it runs right to (X + 200, Y).
                        if (Size.Width == LineWidth)
                            Shape = CsShapes.AddLine(X, Y, X, Y + Size.Height);
                        else if (Size.Height == LineWidth)
                            Shape = CsShapes.AddLine(X, Y, X + Size.Width, Y);
                        // When neither side equals LineWidth, no shape is created, the common
                        // settings are skipped, and the method still returns true.
                        break;
                    case EnumType.Rectangle:
                        Shape = CsShapes.AddRectangle(X, Y, X + Size.Width, Y + Size.Height);
                        break;
                    case EnumType.RoundRect:
                        // The rounded rectangle always gets the fixed corner value 50, because the
                        // class has no field for it.
                        Shape = CsShapes.AddRoundRect(X, Y, X + Size.Width, Y + Size.Height, 50);
                        break;
                    case EnumType.Ellipse:
                        Shape = CsShapes.AddEllipse(X, Y, X + Size.Width, Y + Size.Height);
                        break;
                    case EnumType.LineOblique:
                        Shape = CsShapes.AddOblique(X, Y, X + Size.Width, Y + Size.Height);
                        break;
                    case EnumType.Polygone: //with points

                        // The array has one row per point, with column 0 holding X and column 1
                        // holding Y. Three points give a 3x2 array, for example. Points must be
                        // non-null here.
                        Array Points = Array.CreateInstance(typeof(Int32), this.Points.Count, 2);
                        for (int i = 0; i < this.Points.Count; i++)
                        {
                            int[] index = new int[2];
                            index[0] = i; index[1] = 0;
                            Points.SetValue(this.Points[i].X, index);
                            index[0] = i; index[1] = 1;
                            Points.SetValue(this.Points[i].Y, index);
                        }
                        Shape = CsShapes.AddPolygon(Points);
                        break;
                }

                // Common attributes can be written only after the COM shape exists, which is why
                // base.ConvertULDToCS comes after the switch.
                if (Shape != null)
                {
                    //common attributes with next level
                    base.ConvertULDToCS((LabelManager2.DocObject)Shape);

                    Shape.BackMode = (int)this.BackMode;

                    Shape.LineWidth = this.LineWidth;

                    // Parameters
                    Shape.Locked = this.ShapeSettings.IsLocked ? 1 : 0;

                    // The shape wrapper is released here. An exception before this point leaves it
                    // to the runtime.
                    Marshal.ReleaseComObject(Shape);
                }
            }
            catch (Exception ex)
            {
                DorroNia.AlertMessageBox.Show(ex.Message);
                return false;
            }
            return true;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="CsShape"></param>
        /// <returns></returns>
        public bool ConvertCSToULD(LabelManager2.Shape CsShape)
        {
            try
            {
                // Shape types not listed leave Type at its current value, and the common
                // attributes are still read.
                switch ((LabelManager2.enumShapeType)CsShape.Type)
                {
                    case LabelManager2.enumShapeType.stLineWidth:
                        this.Type = EnumType.Line;
                        break;
                    case LabelManager2.enumShapeType.stRectangle:
                        this.Type = EnumType.Rectangle;
                        break;

                    case LabelManager2.enumShapeType.stRoundRect:
                        this.Type = EnumType.RoundRect;
                        break;
                    case LabelManager2.enumShapeType.stEllipse:
                        this.Type = EnumType.Ellipse;
                        break;
                    case LabelManager2.enumShapeType.stLine:
                        this.Type = EnumType.LineOblique;
                        break;
                    case LabelManager2.enumShapeType.stPolygone:
                        this.Type = EnumType.Polygone;
                        Array arPoints = (Array)CsShape.GetPoints();
                        bool IsClosed = false;
                        // GetUpperBound(0) + 1 is the number of point rows. An upper bound of 3
                        // gives Len 4.
                        int Len = arPoints.GetUpperBound(0) + 1;
                        // IsClosed becomes true only when the shape reports Closed and its first
                        // and last points differ.
                        if (CsShape.Closed != 0)
                        {
                            int frX = (int)arPoints.GetValue(0, 0);
                            int frY = (int)arPoints.GetValue(0, 1);
                            int lastX = (int)arPoints.GetValue(Len - 1, 0);
                            int lastY = (int)arPoints.GetValue(Len - 1, 1);
                            if (frX != lastX || frY != lastY)
                                IsClosed = true;
                        }
                        if (IsClosed)
                        {
                            // The list then has Len + 1 entries, and the extra last slot repeats
                            // the first point. With four points, Points[4] equals Points[0].
                            this.Points = new List<Point>();
                            for (int i = 0; i <= Len; i++)
                                this.Points.Add(new Point());
                            Point BackToFirst = new Point((int)arPoints.GetValue(0, 0), (int)arPoints.GetValue(0, 1));
                            this.Points[Len] = BackToFirst;
                        }
                        else
                        {
                            this.Points = new List<Point>();
                            for (int i = 0; i < Len; i++)
                                this.Points.Add(new Point());
                        }
                        // Fills entries 0 to Len - 1 from the array, leaving any closing point at
                        // index Len in place.
                        for (int i = 0; i < arPoints.GetUpperBound(0) + 1; i++)
                        {
                            Point point = new Point((int)arPoints.GetValue(i, 0), (int)arPoints.GetValue(i, 1));
                            this.Points[i] = point;
                        }
                        break;
                }
                //call Object for common attributes
                base.ConvertCSToULD((LabelManager2.DocObject)CsShape);

                //get attributes
                this.BackMode = (EnumBackMode)CsShape.BackMode;
                // LineWidth is read back so that ConvertULDToCS can tell horizontal from vertical
                // Line shapes.
                this.LineWidth = CsShape.LineWidth;
            }
            catch (Exception ex)
            {
                DorroNia.AlertMessageBox.Show(ex.Message);
                return false;
            }
            return true;
        }
        #endregion
    }

    /// <summary>
    /// Typed wrapper over CollectionBase. The casts throw if another type was stored.
    /// </summary>
    public class ShapeCollection : CollectionBase
    {
        public Shape this[int index]
        {
            get { return (Shape)List[index]; }
            set { List[index] = value; }
        }

        public Shape this[string Name]
        {
            get
            {
                for (int i = 0; i < List.Count; i++)
                {
                    // The name indexer returns the first shape with a matching Name, or null when
                    // there is none.
                    if (((Shape)List[i]).Name == Name)
                        return (Shape)List[i];
                }
                return null;
            }
            set
            {
                for (int i = 0; i < List.Count; i++)
                {
                    // Assigning by name replaces every matching shape and adds nothing when none
                    // matches.
                    if (((Shape)List[i]).Name == Name)
                        List[i] = value;
                }
            }
        }

        public int Add(Shape value)
        {
            // Returns the index at which the shape was added.
            return (List.Add(value));
        }

        public int IndexOf(Shape value)
        {
            return (List.IndexOf(value));
        }

        public void Insert(int index, Shape value)
        {
            List.Insert(index, value);
        }

        public void Remove(Shape value)
        {
            List.Remove(value);
        }
    }

}
