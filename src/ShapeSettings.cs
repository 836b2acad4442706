/*
 * Holds the appearance of a shape object: colors, rotation, printable and locked flags, shape
 * kind, line style and fill. It copies these between its fields and a LabelManager2 DocObject.
 * Colors are kept as "R , G , B" text through Color, and the two flags as Booleans over 1/0
 * integers. Everything else travels through numbered shape properties, each fetched as its own
 * DocObjectProperty and released at once. ConvertULDToCS writes the same sixteen properties that
 * ConvertCSToULD reads, so the two methods must change together. Neither method catches
 * exceptions.
 */
using System;
using System.Runtime.InteropServices;
using LabelManager2;

namespace Converter
{
    public class ShapeSettings
    {
        #region 基本的な情報

        /// <summary>
        /// Basic Information
        /// </summary>
        public string ForeColor;
        public string BackColor;
        public int Rotation;
        public bool IsPrintable;
        public bool IsLocked;
        public bool UseBorder;
        public EnumShape Shape;
        /// <summary>
        /// Member order fixes the number exchanged with the shape property in both directions, so
        /// the members must not be reordered.
        /// </summary>
        public enum EnumShape
        {
            Rectangle,
            RoundRect,
            Ellipse,
            Polygon,
            Polyline,
            Line,
        }

        #endregion 基本的な情報

        #region 枠線属性

        /// <summary>
        /// Border Property
        /// </summary>
        public bool UseOutLine;
        /// <summary>
        /// Sent as a short and read back with a short unboxing cast.
        /// </summary>
        public short LineWidth;

        public string LinePatternName;
        public string LinePatternBackColor;

        public float RoundPercentX;
        public float RoundPercentY;

        public EnumDashStyle LineDashStyle;
        /// <summary>
        /// Cast to and from the property value by position, like the other enums here: Solid is 0
        /// and None is 11.
        /// </summary>
        public enum EnumDashStyle
        {
            Solid,			//実線を描く。
            Dash,			//線分を描く。
            Dot,			//点線でラインを描く。
            DashDot,		//線分と点を交互に描く。点線分を描く。
            DashDotDot,		//線分と2つの点を交互に描く。
            DashDotDotDot,	//線分と3つの点を交互に描く。
            DashGap,		//線分とギャップを交互に描く。
            DotGap,			//点とギャップを交互に描く。
            DashDotGap,		//線分、点、ギャップを交互に描く。
            DashDotDotGap,	//線分、2つの点、ギャップを交互に描く。
            DashDotDotDotGap,	//線分、3つの点、ギャップを交互に描く。
            None,			//線分を描かない。
        }

        public EnumLineJoin LineJoin;
        public enum EnumLineJoin
        {
            Round,			//丸みを帯びた変わり角の結合点
            Bevel,			//そぎ落とされた面取り付きの結合点
            Miter,			//鋭い変わり角の結合点
            Triangle,		//三角形の結合
            Hexagonal,		//六角形の結合
        }

        public EnumCapStyle LineStartCap;
        public EnumCapStyle LineEndCap;
        public EnumCapStyle LineDashCap;
        /// <summary>
        /// Shared by the start, end and dash caps; Round is 0 and Hexagonal is 4.
        /// </summary>
        public enum EnumCapStyle
        {
            Round,			//丸みを帯びたアンカー キャップ
            Square,			//四角いアンカー キャップ
            Flat,			//フラットにされたアンカー キャップ
            Triangle,		//三角形の結合
            Hexagonal,		//六角形の結合
        }


        #endregion 枠線属性

        #region 背景属性

        /// <summary>
        /// Background Property
        /// </summary>
        public bool UseBackGround;

        public string BackPatternName;
        public string BackPatternBackColor;

        #endregion 背景属性

        #region コンストラクタ

        public ShapeSettings()
        {

        }
        #endregion コンストラクタ

        #region コンバートメソッド

        /// <summary>
        /// Returns true whenever it finishes; any failing COM call throws to the caller instead of
        /// returning false.
        /// </summary>
        public bool ConvertULDToCS(DocObject DocObject)
        {
            // The mirror of ConvertCSToULD: the same members and property ids, each value with
            // the type that ConvertCSToULD reads back.
            DocObject.ForeColor = Color.RGBToIntColor(this.ForeColor);
            DocObject.BackColor = Color.RGBToIntColor(this.BackColor);
            DocObject.Rotation = this.Rotation;
            // Written as 1 or 0; on the way back any non-zero number counts as true.
            DocObject.Printable = this.IsPrintable ? 1 : 0;
            DocObject.Locked = this.IsLocked ? 1 : 0;
            SetProperty(DocObject, enumSHPProperty.shpShape, this.Shape);
            SetProperty(DocObject, enumSHPProperty.shpDrawWidth, this.LineWidth);
            SetProperty(DocObject, enumSHPProperty.shpOutline, this.UseOutLine);
            SetProperty(DocObject, enumSHPProperty.shpDrawStyle, this.LineDashStyle);
            SetProperty(DocObject, enumSHPProperty.shpJoinStyle, this.LineJoin);
            SetProperty(DocObject, enumSHPProperty.shpStartCap, this.LineStartCap);
            SetProperty(DocObject, enumSHPProperty.shpEndCap, this.LineEndCap);
            SetProperty(DocObject, enumSHPProperty.shpDashCap, this.LineDashCap);
            SetProperty(DocObject, enumSHPProperty.shpFill, this.UseBackGround);
            SetProperty(DocObject, enumSHPProperty.shpRoundX, this.RoundPercentX);
            SetProperty(DocObject, enumSHPProperty.shpRoundY, this.RoundPercentY);
            SetProperty(DocObject, enumSHPProperty.shpDrawBorder, this.UseBorder);
            SetProperty(DocObject, enumSHPProperty.shpDrawPattern, this.LinePatternName);
            SetProperty(DocObject, enumSHPProperty.shpFillPattern, this.BackPatternName);
            // LinePatternBackColor goes to shpDrawForeColor and BackPatternBackColor to
            // shpBackColor, each as a packed integer.
            SetProperty(DocObject, enumSHPProperty.shpDrawForeColor, Color.RGBToIntColor(this.LinePatternBackColor));
            SetProperty(DocObject, enumSHPProperty.shpBackColor, Color.RGBToIntColor(this.BackPatternBackColor));
            return true;
        }

        /// <summary>
        /// Sets one property through its own DocObjectProperty, released straight after.
        /// </summary>
        private static void SetProperty(DocObject DocObject, enumSHPProperty Id, object Value)
        {
            // A fresh property object per call means only one of them is held at a time.
            DocObjectProperty LabelDocObjectProperty = DocObject.GetPropertyID(Id);
            LabelDocObjectProperty.Value = Value;
            Marshal.ReleaseComObject(LabelDocObjectProperty);
        }

        /// <summary>
        /// Overwrites every field from the DocObject; an exception partway leaves the earlier
        /// fields updated and the later ones as they were.
        /// </summary>
        public bool ConvertCSToULD(DocObject DocObject)
        {

            this.ForeColor = Color.IntColorToRGB(DocObject.ForeColor);
            this.BackColor = Color.IntColorToRGB(DocObject.BackColor);
            // Rotation is copied as a raw number, with no conversion.
            this.Rotation = DocObject.Rotation;
            // Any non-zero value counts as true, so 1 and -1 both map to true.
            this.IsPrintable = DocObject.Printable != 0;
            this.IsLocked = DocObject.Locked != 0;
            DocObjectProperty LabelDocObjectProperty = DocObject.GetPropertyID(enumSHPProperty.shpShape);
            // These casts unbox. shpShape and the other enum properties must come back as boxed
            // Int32, shpDrawWidth as a short, and shpRoundX and shpRoundY as floats. The flags
            // must come back as Booleans and the patterns as strings. Any other boxed type throws
            // InvalidCastException to the caller.
            this.Shape = (EnumShape)LabelDocObjectProperty.Value;
            Marshal.ReleaseComObject(LabelDocObjectProperty);

            LabelDocObjectProperty = DocObject.GetPropertyID(enumSHPProperty.shpDrawWidth);
            this.LineWidth = (short)LabelDocObjectProperty.Value;
            Marshal.ReleaseComObject(LabelDocObjectProperty);

            LabelDocObjectProperty = DocObject.GetPropertyID(enumSHPProperty.shpOutline);
            this.UseOutLine = (bool)LabelDocObjectProperty.Value;
            Marshal.ReleaseComObject(LabelDocObjectProperty);

            LabelDocObjectProperty = DocObject.GetPropertyID(enumSHPProperty.shpDrawStyle);
            this.LineDashStyle = (EnumDashStyle)LabelDocObjectProperty.Value;
            Marshal.ReleaseComObject(LabelDocObjectProperty);

            LabelDocObjectProperty = DocObject.GetPropertyID(enumSHPProperty.shpJoinStyle);
            this.LineJoin = (EnumLineJoin)LabelDocObjectProperty.Value;
            Marshal.ReleaseComObject(LabelDocObjectProperty);

            LabelDocObjectProperty = DocObject.GetPropertyID(enumSHPProperty.shpStartCap);
            this.LineStartCap = (EnumCapStyle)LabelDocObjectProperty.Value;
            Marshal.ReleaseComObject(LabelDocObjectProperty);

            LabelDocObjectProperty = DocObject.GetPropertyID(enumSHPProperty.shpEndCap);
            this.LineEndCap = (EnumCapStyle)LabelDocObjectProperty.Value;
            Marshal.ReleaseComObject(LabelDocObjectProperty);

            LabelDocObjectProperty = DocObject.GetPropertyID(enumSHPProperty.shpDashCap);
            this.LineDashCap = (EnumCapStyle)LabelDocObjectProperty.Value;
            Marshal.ReleaseComObject(LabelDocObjectProperty);

            LabelDocObjectProperty = DocObject.GetPropertyID(enumSHPProperty.shpFill);
            this.UseBackGround = (bool)LabelDocObjectProperty.Value;
            Marshal.ReleaseComObject(LabelDocObjectProperty);

            LabelDocObjectProperty = DocObject.GetPropertyID(enumSHPProperty.shpRoundX);
            this.RoundPercentX = (float)LabelDocObjectProperty.Value;
            Marshal.ReleaseComObject(LabelDocObjectProperty);

            LabelDocObjectProperty = DocObject.GetPropertyID(enumSHPProperty.shpRoundY);
            this.RoundPercentY = (float)LabelDocObjectProperty.Value;
            Marshal.ReleaseComObject(LabelDocObjectProperty);

            LabelDocObjectProperty = DocObject.GetPropertyID(enumSHPProperty.shpDrawBorder);
            this.UseBorder = (bool)LabelDocObjectProperty.Value;
            Marshal.ReleaseComObject(LabelDocObjectProperty);

            LabelDocObjectProperty = DocObject.GetPropertyID(enumSHPProperty.shpDrawPattern);
            this.LinePatternName = (string)LabelDocObjectProperty.Value;
            Marshal.ReleaseComObject(LabelDocObjectProperty);

            LabelDocObjectProperty = DocObject.GetPropertyID(enumSHPProperty.shpFillPattern);
            this.BackPatternName = (string)LabelDocObjectProperty.Value;
            Marshal.ReleaseComObject(LabelDocObjectProperty);

            LabelDocObjectProperty = DocObject.GetPropertyID(enumSHPProperty.shpDrawForeColor);
            // Packed colors come back as boxed Int32 and are split into "R , G , B" text; bits
            // above 23 are lost.
            this.LinePatternBackColor = Color.IntColorToRGB((int)LabelDocObjectProperty.Value);
            Marshal.ReleaseComObject(LabelDocObjectProperty);

            LabelDocObjectProperty = DocObject.GetPropertyID(enumSHPProperty.shpBackColor);
            this.BackPatternBackColor = Color.IntColorToRGB((int)LabelDocObjectProperty.Value);
            Marshal.ReleaseComObject(LabelDocObjectProperty);

            return true;
        }

        #endregion コンバートメソッド
    }
}
