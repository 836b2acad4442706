// Stand-in for the label application's automation library: the document's objects, kept in
// memory as the plug-in sets them. Nothing is drawn.
using System;
using System.Collections.Generic;
using System.Linq;

namespace LabelManager2
{
    /// <summary>
    /// All the document's objects of every kind, in the order they were added; Item counts from 1.
    /// Barcodes, Images, OLEObjects, Shapes and Texts are its objects of one kind.
    /// </summary>
    public class DocObjects
    {
        internal readonly List<DocObject> items = new List<DocObject>();

        public DocObjects()
        {
            Barcodes = new Barcodes { all = this };
            Images = new Images { all = this };
            OLEObjects = new OLEObjects { all = this };
            Shapes = new Shapes { all = this };
            Texts = new Texts { all = this };
        }

        public Barcodes Barcodes { get; }
        public Images Images { get; }
        public OLEObjects OLEObjects { get; }
        public Shapes Shapes { get; }
        public Texts Texts { get; }

        public int Count { get { return items.Count; } }

        public DocObject Item(int index)
        {
            return items[index - 1];
        }

        public DocObject Add(enumDocObject kind, string name)
        {
            DocObject item = new DocObject { Type = kind, Name = name };
            items.Add(item);
            return item;
        }
    }

    public class ObjectList<T> where T : DocObject, new()
    {
        internal DocObjects all;

        List<T> Items { get { return all.items.OfType<T>().ToList(); } }

        public int Count { get { return Items.Count; } }

        public T Item(int index)
        {
            return Items[index - 1];
        }

        public T Add(string name)
        {
            return Append(new T { Name = name });
        }

        internal T Append(T item)
        {
            all.items.Add(item);
            return item;
        }
    }

    public class Barcodes : ObjectList<Barcode> { }
    public class Images : ObjectList<Image> { }
    public class OLEObjects : ObjectList<OLEObject> { }
    public class Texts : ObjectList<Text> { }

    public class Shapes : ObjectList<Shape>
    {
        Shape Add(enumShapeType type, int left, int top, int right, int bottom)
        {
            return Append(new Shape { Type = type, Left = left, Top = top, Width = right - left, Height = bottom - top });
        }

        public Shape AddLine(int x1, int y1, int x2, int y2) { return Add(enumShapeType.stLineWidth, x1, y1, x2, y2); }
        public Shape AddRectangle(int x1, int y1, int x2, int y2) { return Add(enumShapeType.stRectangle, x1, y1, x2, y2); }
        /// <summary>
        /// The round argument is ignored in this stub, so the shape keeps no corner rounding and
        /// looks the same as one from AddRectangle apart from its type.
        /// </summary>
        public Shape AddRoundRect(int x1, int y1, int x2, int y2, int round) { return Add(enumShapeType.stRoundRect, x1, y1, x2, y2); }
        public Shape AddEllipse(int x1, int y1, int x2, int y2) { return Add(enumShapeType.stEllipse, x1, y1, x2, y2); }
        public Shape AddOblique(int x1, int y1, int x2, int y2) { return Add(enumShapeType.stLine, x1, y1, x2, y2); }

        /// <summary>
        /// A closed polygon through the [n,2] points given.
        /// </summary>
        public Shape AddPolygon(Array points)
        {
            return Append(new Shape { Type = enumShapeType.stPolygone, points = points, Closed = 1 });
        }
    }

    public class DocObject : Named
    {
        readonly Dictionary<int, DocObjectProperty> properties = new Dictionary<int, DocObjectProperty>();

        public enumDocObject Type { get; internal set; }
        public int Left { get; set; }
        public int Top { get; set; }
        public int Width { get; set; }
        public int Height { get; set; }
        public enumAnchorPoint AnchorPoint { get; set; } = enumAnchorPoint.TopLeft;
        public int ForeColor { get; set; }
        public int BackColor { get; set; }
        public int Rotation { get; set; }
        public int Printable { get; set; }
        public int Locked { get; set; }
        public string Data { get; set; } = "";
        public string DataSourceNames { get; set; } = "";

        /// <summary>
        /// This object's property with that id (an int or an enumSHPProperty).
        /// </summary>
        public DocObjectProperty GetPropertyID(object id)
        {
            int key = Convert.ToInt32(id);
            DocObjectProperty property;
            if (!properties.TryGetValue(key, out property))
                properties[key] = property = new DocObjectProperty();
            return property;
        }
    }

    public class DocObjectProperty
    {
        /// <summary>What was set, with the type it was set with.</summary>
        public object Value { get; set; }
    }

    public class Barcode : DocObject
    {
        public Barcode() { Type = enumDocObject.enumDocObject_Barcode; }

        public enumSymbology Symbology { get; set; }
        public int NarrowBarWidth { get; set; }
        public int BarHeight { get; set; }
        public short Ratio { get; set; }
        public enumCheckMode CheckMode { get; set; }
        public Code2D Code2D { get; } = new Code2D();
        public IFontDisp HRFont { get; } = new Font();
        public enumHRPosition HRPosition { get; set; }
        public enumHRAlignment HRAlignment { get; set; }
        public short HRCheckCharacter { get; set; }
        public bool HRDevice { get; set; }
        public int HRGap { get; set; }
        public string HROutputMask { get; set; } = "";
        public int Device { get; set; }
        public string Value { get; set; } = "";
        public string VariableName { get; set; } = "";

        /// <summary>Non-zero once the barcode holds 2D settings.</summary>
        public int Is2D()
        {
            return Code2D.given ? 1 : 0;
        }
    }

    public class Code2D
    {
        internal bool given;
        readonly List<string> names = new List<string>();
        readonly Dictionary<string, object> options = new Dictionary<string, object>();
        int moduleX, moduleY, columns, rows;
        string ecc = "";

        T Given<T>(T value)
        {
            given = true;
            return value;
        }

        public int ModuleX { get { return moduleX; } set { moduleX = Given(value); } }
        public int ModuleY { get { return moduleY; } set { moduleY = Given(value); } }
        public int Columns { get { return columns; } set { columns = Given(value); } }
        public int Rows { get { return rows; } set { rows = Given(value); } }
        public string ECC { get { return ecc; } set { ecc = Given(value); } }
        public Strings OptionsAvailable { get { return new Strings(names); } }

        public void SetOption(string name, object value)
        {
            if (!options.ContainsKey(name))
                names.Add(name);
            options[name] = Given(value);
        }

        public object GetOption(string name)
        {
            return options[name];
        }
    }

    public class Strings
    {
        readonly List<string> items;

        internal Strings(List<string> items)
        {
            this.items = new List<string>(items);
        }

        public int Count { get { return items.Count; } }

        public string Item(int index)
        {
            return items[index - 1];
        }
    }

    public interface IFontDisp
    {
        string Name { get; set; }
        int Height { get; set; }
        int WidthRatio { get; set; }
        short Weight { get; set; }
        short Charset { get; set; }
        bool Italic { get; set; }
        bool Underline { get; set; }
        bool Strikethrough { get; set; }
        short OutPrecision { get; set; }
        short PitchAndFamily { get; set; }
    }

    public class Font : IFontDisp
    {
        public string Name { get; set; } = "";
        public int Height { get; set; }
        public int WidthRatio { get; set; }
        public short Weight { get; set; }
        public short Charset { get; set; }
        public bool Italic { get; set; }
        public bool Underline { get; set; }
        public bool Strikethrough { get; set; }
        public short OutPrecision { get; set; }
        public short PitchAndFamily { get; set; }
    }

    public class Image : DocObject
    {
        public Image() { Type = enumDocObject.enumDocObject_Image; }

        public short Brightness { get; set; }
        public short Contrast { get; set; }
        public int NumColors { get; set; }
        public int Method { get; set; }
        public int HorzFlip { get; set; }
        public int VertFlip { get; set; }
        public short Ratio { get; set; }
        public int Negative { get; set; }
        public string FileName { get; set; } = "";
        public string VariableName { get; set; } = "";
    }

    public class OLEObject : DocObject
    {
        public OLEObject() { Type = enumDocObject.enumDocObject_OLEObject; }

        public string ConnectedServer { get; private set; } = "";
        public string LinkedFileName { get; set; } = "";

        public void ConnectServer(string server)
        {
            ConnectedServer = server;
        }
    }

    public class Shape : DocObject
    {
        internal Array points;

        public Shape() { base.Type = enumDocObject.enumDocObject_Shape; }

        public new enumShapeType Type { get; internal set; }
        public int BackMode { get; set; }
        public int LineWidth { get; set; }
        public int Closed { get; set; }

        public object GetPoints()
        {
            return points;
        }
    }

    public class Text : DocObject
    {
        public Text() { Type = enumDocObject.enumDocObject_Text; }

        public enumAlignment Alignment { get; set; }
        public int LineSpacing { get; set; }
        public short WordWrap { get; set; }
        public short WordHyphenation { get; set; }
        public int FitToFrame { get; set; }
        public TextStrings Strings { get; } = new TextStrings();
    }

    public class TextStrings : NamedList<TextString> { }

    public class TextString : Named
    {
        public IFontDisp Font { get; } = new Font();
        public int BackColor { get; set; }
        public int ForeColor { get; set; }
        public string Data { get; set; } = "";
        public string VariableName { get; set; } = "";
    }

    public enum enumDocObject
    {
        enumDocObject_Barcode, enumDocObject_Image, enumDocObject_OLEObject, enumDocObject_Shape, enumDocObject_Text,
        enumDocObject_ColorField, enumDocObject_ListField, enumDocObject_RichText, enumDocObject_TextArt
    }
    public enum enumAnchorPoint { TopLeft = 1, TopCenter, TopRight, CenterLeft, Center, CenterRight, BottomLeft, BottomCenter, BottomRight }
    /// <summary>Ids of the shape settings' properties, apart from the ids of each object kind.</summary>
    public enum enumSHPProperty
    {
        shpShape = 1, shpDrawWidth, shpOutline, shpDrawStyle, shpJoinStyle, shpStartCap, shpEndCap, shpDashCap,
        shpFill, shpRoundX, shpRoundY, shpDrawBorder, shpDrawPattern, shpFillPattern, shpDrawForeColor, shpBackColor
    }
    /// <summary>The application's symbology codes, passed through as numbers.</summary>
    public enum enumSymbology { }
    public enum enumCheckMode { None, OneDigit, TwoDigits, Mod11Mod10 }
    public enum enumHRAlignment { hrLeft, hrCenter, hrRight }
    public enum enumHRPosition { hrNone, hrBelow, hrAbove, hrFree }
    public enum enumHRCharacter { hrAddToText, hrAddToData }
    public enum enumShapeType { stLine, stLineWidth, stRectangle, stRoundRect, stEllipse, stPolygone }
    public enum enumAlignment { Left, Center, Right, Justify }
    public enum enumWordWrap { wwDontWrap, wwWrap }
    public enum enumWordHyphenation { whDontAllowHyphenation, whAllowHyphenation }
    public enum enumBoolean { boFalse = 0, boTrue = 1 }
}
