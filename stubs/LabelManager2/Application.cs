// Stand-in for the label application's automation library (namespace LabelManager2): the host
// program is not on these machines, so these are plain in-memory objects that keep what the
// plug-in sets and give it back. No printing, drawing or database work is done.
using System.Collections.Generic;

namespace LabelManager2
{
    public interface IApplication
    {
        string Path { get; }
    }

    public class Application : IApplication
    {
        public Application()
        {
            System.IO.Directory.CreateDirectory(Path + "Devices");
        }

        public bool Visible { get; set; }

        /// <summary>
        /// The application's folder, ending with a separator; it holds the Devices folder.
        /// </summary>
        public string Path { get; } = System.IO.Path.GetDirectoryName(typeof(Application).Assembly.Location) + System.IO.Path.DirectorySeparatorChar;
    }

    public class Document
    {
        readonly Dictionary<int, TkxRFTAG.RfTag> tags = new Dictionary<int, TkxRFTAG.RfTag>();

        public Document(Application application)
        {
            Application = application;
            Variables = new Variables(application);
        }

        public Application Application { get; }
        public string Name { get; set; } = "";
        public Format Format { get; } = new Format();
        public Database Database { get; } = new Database();
        public Variables Variables { get; }
        public DocObjects DocObjects { get; } = new DocObjects();
        public Printer Printer { get; } = new Printer();
        public enumRotation ViewOrientation { get; set; }
        public enumTriggerForm TriggerForm { get; set; } = enumTriggerForm.ccTF_Leading;
        public int HorzPrintOffset { get; set; }
        public int VertPrintOffset { get; set; }

        public void NewRFTag(TkxRFTAG.enumRfTagID id, int index)
        {
            tags[index] = new TkxRFTAG.RfTag { ID = id };
        }

        /// <summary>
        /// The tag made by NewRFTag at that index, or null while there is none.
        /// </summary>
        public TkxRFTAG.RfTag RFTag(int index)
        {
            TkxRFTAG.RfTag tag;
            tags.TryGetValue(index, out tag);
            return tag;
        }
    }

    public class Format
    {
        public string StockType { get; set; } = "";
        public string StockName { get; set; } = "";
        public enumSupportType SupportType { get; set; }
        public int PageWidth { get; set; }
        public int PageHeight { get; set; }
        public bool Portrait { get; set; }
        public int MarginLeft { get; set; }
        public int MarginTop { get; set; }
        public int LabelWidth { get; set; }
        public int LabelHeight { get; set; }
        public int Corner { get; set; }
        public int ColumnCount { get; set; }
        public int RowCount { get; set; }
        public int HorizontalGap { get; set; }
        public int VerticalGap { get; set; }
    }

    /// <summary>
    /// Records what it is opened with; no database is reached.
    /// </summary>
    public class Database
    {
        public bool IsOpen { get; private set; }
        public bool CreatingVariables { get; set; }
        public string ConnectionString { get; private set; } = "";
        public string QueryString { get; private set; } = "";
        public string QueryFileName { get; private set; } = "";

        public void OpenODBC(string connectionString, string queryString)
        {
            ConnectionString = connectionString;
            QueryString = queryString;
            QueryFileName = "";
            IsOpen = true;
        }

        public void OpenQuery(string queryFileName)
        {
            ConnectionString = "";
            QueryString = "";
            QueryFileName = queryFileName;
            IsOpen = true;
        }

        public void Close()
        {
            IsOpen = false;
        }
    }

    /// <summary>
    /// Keeps the current printer's name and its parameters by name; the parameters a driver
    /// reports start with a value of their type.
    /// </summary>
    public class Printer
    {
        readonly Dictionary<string, object> parameters = new Dictionary<string, object>();

        public Printer()
        {
            foreach (string flag in new[] { "VAR_FIELDS_ONLY", "DIRECT_THERMAL", "RIBBON_SAVER", "PEEL_OFF", "TEAR_OFF", "ROT180", "MIRROR",
                "CHECK_PRINTER", "OVERLAY_INVERTED", "SUPPRESS_BACKFEED", "CUTTER", "CUT_FINAL_PIECE", "FeedAfterPrint", "FeedBeforePrint" })
                parameters[flag] = false;
            foreach (string number in new[] { "PrintSpeed", "HeadTemp", "SupportType", "PaperFeedMode", "BackFeedPos", "VerticalPos",
                "HorizontalPos", "CutPos", "InterCut" })
                parameters[number] = 0;
        }

        public string Name { get; private set; } = "";

        public bool SwitchToEx(string name, string port, bool success, enumSwitchToExFlags flags)
        {
            Name = name;
            return true;
        }

        public void SetParameter(string name, object value)
        {
            parameters[name] = value;
        }

        public void GetParameter(string name, out object value)
        {
            parameters.TryGetValue(name, out value);
        }
    }

    public enum enumRotation { rot0, rot90, rot180, rot270 }
    public enum enumTriggerForm { ccTF_Leading = 1, ccTF_Rising = 2, ccTF_Falling = 3 }
    /// <summary>The application's support codes, passed through as numbers.</summary>
    public enum enumSupportType { }
    public enum enumSwitchToExFlags { switch_getSetup }
}
