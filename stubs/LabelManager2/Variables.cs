// Stand-in for the label application's automation library: the document's variables, kept in
// memory as the plug-in sets them.
using System.Collections.Generic;

namespace LabelManager2
{
    public class Named
    {
        public string Name { get; set; } = "";
    }

    /// <summary>
    /// Add makes, names and appends an item; Item counts from 1, and by name gives null when no
    /// item has it.
    /// </summary>
    public class NamedList<T> where T : Named, new()
    {
        readonly List<T> items = new List<T>();

        public int Count { get { return items.Count; } }

        public T Item(int index)
        {
            return items[index - 1];
        }

        public T Item(string name)
        {
            return items.Find(item => item.Name == name);
        }

        public virtual T Add(string name)
        {
            T item = new T { Name = name };
            items.Add(item);
            return item;
        }
    }

    public class Variables
    {
        internal Variables(Application application)
        {
            DatabaseVariables = new DatabaseVariables { application = application };
            FormVariables = new FormVariables { application = application };
            FreeVariables = new FreeVariables { application = application };
        }

        public Counters Counters { get; } = new Counters();
        public Dates Dates { get; } = new Dates();
        public Formulas Formulas { get; } = new Formulas();
        public DatabaseVariables DatabaseVariables { get; }
        public FormVariables FormVariables { get; }
        public FreeVariables FreeVariables { get; }
        public TableLookups TableLookups { get; } = new TableLookups();
    }

    public class Counters : NamedList<Counter> { }
    public class Dates : NamedList<DateTime> { }
    public class Formulas : NamedList<Formula> { }
    public class TableLookups : NamedList<TableLookup> { }

    /// <summary>
    /// Inputs belong to the application that made them.
    /// </summary>
    public class Inputs : NamedList<Free>
    {
        internal Application application;

        public override Free Add(string name)
        {
            Free free = base.Add(name);
            free.Application = application;
            return free;
        }
    }

    public class DatabaseVariables : Inputs { }
    public class FormVariables : Inputs { }
    public class FreeVariables : Inputs { }

    public class Counter : Named
    {
        public string Prefix { get; set; } = "";
        public string Suffix { get; set; } = "";
        public string PadCharacter { get; set; } = "";
        public bool DecimalUse { get; set; }
        public string OutputMask { get; set; } = "";
        public short NumberOfDecimals { get; set; }
        public string DecimalSeparator { get; set; } = "";
        public string ThousandSeparator { get; set; } = "";
        public int IncludeInLogFile { get; set; }
        public string AccumulatorFile { get; set; } = "";
        public enumCounterBase BaseType { get; set; }
        public string Increment { get; set; } = "";
        public string MaxValue { get; set; } = "";
        public string ResetToValue { get; set; } = "";
        public enumTriggerMode TriggerMode { get; set; }
        public object TriggerParameter { get; set; } = 0;
        public int ISO { get; set; }
        public string CustomSet { get; set; } = "";
        public int SharedCounter { get; set; }
        public int CounterUse { get; set; }
        public string Value { get; set; } = "";
    }

    public class Formula : Counter
    {
        public int Length { get; set; }
        public short PadLength { get; set; }
        public string Expression { get; set; } = "";
    }

    public class Free : Counter
    {
        PickList pickList = new PickList();

        public Application Application { get; internal set; }
        public int Length { get; set; }
        public short PadLength { get; set; }
        public bool DisplayInForm { get; set; }
        public string FormPrompt { get; set; } = "";
        public string InputMask { get; set; } = "";
        public bool SkipSpaces { get; set; }
        public short InputMiniLength { get; set; }
        public int Required { get; set; }
        public bool PickListUse { get; set; }
        public bool ValueFromPickList { get; set; }
        public bool RestoreAfterPrinting { get; set; }
        public bool ClearAfterPrint { get; set; }
        public int UpdateAfterPrinting { get; set; }
        public bool Shared { get; set; }
        public bool FromAFile { get; set; }
        public string FileName { get; set; } = "";
        /// <summary>The port given to PortWatch.</summary>
        public string WatchedPort { get; private set; } = "";

        public object GetPickList()
        {
            return pickList;
        }

        public void PortWatch(string port)
        {
            WatchedPort = port;
        }
    }

    public class PickList
    {
        readonly List<string> values = new List<string>();

        public string Name { get; set; } = "";
        public int Shared { get; set; }
        public short DefaultId { get; set; }

        public void AddValue(string value)
        {
            values.Add(value);
        }

        public int GetSize()
        {
            return values.Count;
        }

        public string GetValue(short index)
        {
            return values[index - 1];
        }
    }

    public class TableLookup : Counter
    {
        public enumDatabaseType DatabaseType { get; set; }
        public string DatabaseSource { get; set; } = "";
        public string TableName { get; set; } = "";
        public string ResultField { get; set; } = "";
        public string Query { get; set; } = "";
        /// <summary>The search keys, as [field]=[variable] entries separated by commas.</summary>
        public string Keys { get; private set; } = "";
        public bool IsConnected { get; private set; }

        public void AddKey(string field, string variable)
        {
            Keys += (Keys.Length == 0 ? "" : ",") + "[" + field + "]=[" + variable + "]";
        }

        public void Connect()
        {
            IsConnected = true;
        }
    }

    public class DateTime : Named
    {
        public int Device { get; set; }
        public string Format { get; set; } = "";
        public int OffsetValue { get; set; }
        public string OffsetVariableName { get; set; } = "";
        public short OffsetUnit { get; set; }
        public int IncludeInLogFile { get; set; }
    }

    /// <summary>The application's counter bases (2, 8, 10, 16), passed through as numbers.</summary>
    public enum enumCounterBase { }
    public enum enumTriggerMode { ccRepeatValue, ccVariable }
    public enum enumDatabaseType { odbc, oledb }
}
