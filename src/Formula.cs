using System;
using System.Collections.Generic;
using LabelManager2;
using DorroNia;

namespace Converter
{
    /// <summary>
    /// Display settings of a formula or free variable, copied to and from the engine's Counter
    /// interface. MaxLength and PadLength are copied only for Formula or Free objects; other
    /// counters keep their own values.
    /// </summary>
    public class Output
    {
        /// <summary>
        /// Maximum number of caracters to display <br/>
        /// - 0: no limit
        /// </summary>
        /// <remarks>Move to Unicode Label Definition Version 2.0</remarks>
        public int MaxLength;
        /// <summary>
        /// Prefix of the displayed data <br/>
        /// - put between quotes for string: "Prefix" <br/>
        /// - double the quote char to include it: ""Prefix""
        /// </summary>
        /// <remarks>Move to Unicode Label Definition Version 2.0</remarks>
        public string Prefix;
        /// <summary>
        /// Sufix of the displayed data <br/>
        /// - put between quotes for string: "Sufix" <br/>
        /// - double the quote char to include it: ""Sufix""
        /// </summary>
        /// <remarks>Move to Unicode Label Definition Version 2.0</remarks>
        public string Suffix;
        /// <summary>
        /// Character to use to complete the data if its length is less than 
        /// the minimum length (PadLength parameter)
        /// </summary>
        /// <remarks>Move to Unicode Label Definition Version 2.0</remarks>
        public string PadCharacter;
        /// <summary>
        /// Minimum number of characters to display <br/>
        /// - 0: no limit
        /// </summary>
        /// <remarks>Move to Unicode Label Definition Version 2.0</remarks>
        public int PadLength;
        /// <summary>
        /// Value indicates if the decimal positions are used to display the 
        /// data
        /// </summary>
        /// <remarks>Move to Unicode Label Definition Version 2.0</remarks>
        public bool DisplayDecimal;
        /// <summary>
        /// Format of the data to display
        /// </summary>
        /// <remarks>Move to Unicode Label Definition Version 2.0</remarks>
        public string OutputMask;
        /// <summary>
        /// Number of decimal positions, only used if DisplayDecimal = True
        /// </summary>
        /// <remarks>Move to Unicode Label Definition Version 2.0</remarks>
        public int DecimalsNumber;
        /// <summary>
        /// Decimal separator character
        /// </summary>
        /// <remarks>Move to Unicode Label Definition Version 2.0</remarks>
        public string DecimalSeparator;
        /// <summary>
        /// Thousand separator character
        /// </summary>
        /// <remarks>Move to Unicode Label Definition Version 2.0</remarks>
        public string ThousandSeparator;
        /// <summary>
        /// Value indicates if the data must be write into the log file
        /// </summary>
        /// <remarks>Move to Unicode Label Definition Version 2.0</remarks>
        public bool IncludeInLogFile;
        /// <summary>
        /// Filename of the accumulator file, only used if IncludeInLogFile = 
        /// True
        /// </summary>
        /// <remarks>Move to Unicode Label Definition Version 2.0</remarks>
        public string AccumulatorFile;

        ///<summary>
        /// Convert an Unicode Label Definition Output object to a 
        /// LabelManager2.Counter object
        ///</summary>
        /// <remarks>Use Counter to ensures that these properties are 
        /// reconized on Formula or Output data.</remarks>
        public bool ConvertULDToCS(LabelManager2.Counter CsVar)
        {
            CsVar.Prefix = Prefix;
            CsVar.Suffix = Suffix;
            CsVar.PadCharacter = PadCharacter;
            CsVar.DecimalUse = DisplayDecimal;
            CsVar.OutputMask = OutputMask;
            CsVar.NumberOfDecimals = (short)DecimalsNumber;
            CsVar.DecimalSeparator = DecimalSeparator;
            CsVar.ThousandSeparator = ThousandSeparator;
            // The engine keeps this flag as an integer, so true becomes 1 and false becomes 0.
            if (IncludeInLogFile)
            {
                CsVar.IncludeInLogFile = 1;
            }
            else
            {
                CsVar.IncludeInLogFile = 0;
            }
            CsVar.AccumulatorFile = AccumulatorFile;
            // Length and PadLength exist only on the Formula and Free interfaces, so the object is
            // tested for each type. For any other Counter these two fields are not written.
            if (CsVar is LabelManager2.Formula)
            {
                ((LabelManager2.Formula)CsVar).Length = MaxLength;
                ((LabelManager2.Formula)CsVar).PadLength = (short)PadLength;
            }
            if (CsVar is LabelManager2.Free)
            {
                ((LabelManager2.Free)CsVar).Length = MaxLength;
                ((LabelManager2.Free)CsVar).PadLength = (short)PadLength;
            }
            return true;
        }

        /// <summary>
        /// Convert a LabelManager2.Counter object to an Unicode Label 
        /// Definition Output object
        /// </summary>
        public bool ConvertCSToULD(LabelManager2.Counter CsVar)
        {
            Prefix = CsVar.Prefix;
            Suffix = CsVar.Suffix;
            PadCharacter = CsVar.PadCharacter;
            DisplayDecimal = CsVar.DecimalUse;
            OutputMask = CsVar.OutputMask;
            DecimalsNumber = CsVar.NumberOfDecimals;
            DecimalSeparator = CsVar.DecimalSeparator;
            ThousandSeparator = CsVar.ThousandSeparator;
            // Any non-zero engine value is read as true, so 2 and -1 both become true.
            IncludeInLogFile = !(CsVar.IncludeInLogFile == 0);
            AccumulatorFile = CsVar.AccumulatorFile;
            if (CsVar is LabelManager2.Formula)
            {
                MaxLength = ((LabelManager2.Formula)CsVar).Length;
                PadLength = ((LabelManager2.Formula)CsVar).PadLength;
            }
            if (CsVar is LabelManager2.Free)
            {
                MaxLength = ((LabelManager2.Free)CsVar).Length;
                PadLength = ((LabelManager2.Free)CsVar).PadLength;
            }
            return true;
        }
    }
    /// <summary>
    /// Counter behaviour of a formula: base, increment, limit and reset value, and what triggers a
    /// step.
    /// </summary>
    public class CounterSettings
    {
        /// <summary>
        /// Base of the counter <br/>
        /// - 2: Binary <br/>
        /// - 8: Octal <br/>
        /// - 10: Decimal <br/>
        /// - 16: Hexadecimal
        /// </summary>
        /// <remarks>Move to Unicode Label Definition Version 2.0</remarks>
        public int Base;
        /// <summary>
        /// Way to increment the counter value
        /// </summary>
        /// <remarks>Move to Unicode Label Definition Version 2.0</remarks>
        public string Increment;
        /// <summary>
        /// Limit value. When reached, the value is reset using the ResetValue
        /// </summary>
        /// <remarks>Move to Unicode Label Definition Version 2.0</remarks>
        public string MaxValue;
        /// <summary>
        /// Value appeared by the counter after reaching the limit
        /// </summary>
        /// <remarks>Move to Unicode Label Definition Version 2.0</remarks>
        public string ResetValue;
        /// <summary>
        /// Repeat of the increment, i.e. the counter value is incremented 
        /// every this value printing/verifying
        /// </summary>
        /// <remarks>Move to Unicode Label Definition Version 2.0</remarks>
        public int Repeat;
        /// <summary>
        /// Name of the variable to used as trigger to increment this variable 
        /// value. The increment value is the Increment parameter
        /// </summary>
        /// <remarks>Move to Unicode Label Definition Version 2.0</remarks>
        public string CarryFromVariableName;
        /// <summary>
        /// Value indicates if the counter uses the ISO/IEC 15434 standard
        /// </summary>
        /// <remarks>Move to Unicode Label Definition Version 2.0</remarks>
        public bool IsISO;
        /// <summary>
        /// Characters order used for the counter values
        /// </summary>
        /// <remarks>Move to Unicode Label Definition Version 2.0</remarks>
        public string CustomBase;

        ///<summary>
        /// Convert an Unicode Label Definition CounterSettings object to a 
        /// Counter object
        /// </summary>
        public bool ConvertULDToCS(LabelManager2.Counter CsVar)
        {
            // Base is cast directly to the engine enum, so it must be one of the values the enum
            // defines, for example 10 for decimal.
            CsVar.BaseType = (enumCounterBase)Base;
            CsVar.Increment = Increment;
            CsVar.MaxValue = MaxValue;
            CsVar.ResetToValue = ResetValue;
            // A variable name switches the trigger to variable mode, and Repeat is then ignored. An
            // empty or missing name selects repeat mode.
            if (!string.IsNullOrEmpty(CarryFromVariableName))
            {
                CsVar.TriggerMode = enumTriggerMode.ccVariable;
                CsVar.TriggerParameter = CarryFromVariableName;
            }
            else
            {
                CsVar.TriggerMode = enumTriggerMode.ccRepeatValue;
                CsVar.TriggerParameter = Repeat;
            }
            if(IsISO)
            {
                CsVar.ISO = 1;
            }
            else
            {
                CsVar.ISO = 0;
            }
            CsVar.CustomSet = CustomBase;
            return true;
        }

        /// <summary>
        /// Convert a Counter object to an Unicode Label Definition 
        /// CounterSettings object
        /// </summary>
        public bool ConvertCSToULD(LabelManager2.Counter CsVar)
        {
            Base = (int)CsVar.BaseType;
            Increment = (string)CsVar.Increment;
            MaxValue = (string)CsVar.MaxValue;
            ResetValue = (string)CsVar.ResetToValue;
            if (CsVar.TriggerMode == enumTriggerMode.ccVariable)
            {
                CarryFromVariableName = (string)CsVar.TriggerParameter;
            }
            else if (CsVar.TriggerMode == enumTriggerMode.ccRepeatValue)
            {
                // An empty name is what reads back as repeat mode.
                CarryFromVariableName = string.Empty;
                // The trigger parameter can come back either as a string or as an integer. A
                // string such as "5" is parsed to 5, and a non-numeric string throws. Any other
                // type leaves Repeat unchanged.
                if (CsVar.TriggerParameter is string)
                {
                    Repeat = Convert.ToInt32((string)CsVar.TriggerParameter);
                }
                else if (CsVar.TriggerParameter is Int32)
                {
                    Repeat = (Int32)CsVar.TriggerParameter;
                }
            }
            IsISO = !(CsVar.ISO == 0);
            CustomBase = CsVar.CustomSet;
            return true;
        }
    }
    /// <summary>
    /// A pick list. A shared list is owned by the engine, so its values are never written and never
    /// read here.
    /// </summary>
    public class PickList
    {
        /// <summary>
        /// Name. Mandatory.
        /// </summary>
        public string Name;
        /// <summary>
        /// Shared. If true the picklist is shared and owned by the label 
        /// engine. No values will be set.
        /// </summary>
        public bool IsShared;
        /// <summary>
        /// DefaultID. Zero-based Index of the default value. 0 (Default value) if ommited.
        /// </summary>
        public int DefaultID;
        public List<string> Values;
        #region Impementations

        public PickList() { }

        // Convert an UnicodeLabelDefinition.PickList object to a LabelManager2 PickList object
        public bool ConvertULDToCS(LabelManager2.PickList CsPickList)
        {
            //Name
            CsPickList.Name = this.Name;
            //Shared
            if (IsShared) { CsPickList.Shared = 1; 
            } else {
                CsPickList.Shared = 0; 
            //Values
                foreach (string newvalue in Values) {
                    CsPickList.AddValue(newvalue);
                }
            }
            //DefaultID
            if(DefaultID != -1) {
                try {
                    CsPickList.DefaultId = (short)DefaultID;
                } catch (Exception) {
                    //just do not set the DefaultId
                }
            }
            return true;
        }

        // Convert a LabelManager2 PickList object to an UnicodeLabelDefinition.PickList object
        public bool ConvertCSToULD(LabelManager2.PickList CsPickList)
        {
            //Name
            this.Name = CsPickList.Name;
            //Shared
            this.IsShared = !(CsPickList.Shared == 0);
            //Values
            if (!IsShared) {
                // The engine's indices start at 1. A size of 3 reads GetValue(1), GetValue(2) and
                // GetValue(3).
                int lastValue = CsPickList.GetSize();
                Values = new List<string>();
                for (int i = 0; i < lastValue; i++) {
                    //not zero based index here
                    Values.Add(CsPickList.GetValue((short)(i+1)));
                }
            }
            //DefaultID
            DefaultID = CsPickList.DefaultId;
            return true;
        }
        #endregion
    }
    /// <summary>
    /// A formula variable. IsCounter decides whether the engine uses the counter settings. The
    /// output settings apply in both cases.
    /// </summary>
    public class Formula
    {
        [System.Xml.Serialization.XmlAttribute]
        public string Name;
        public Output Output = null;
        public CounterSettings CounterSettings = null;
        public bool IsCounter; // use for choose which struct to used 

        public string Expression; // Parameters : string


        #region functions
        // Convert UnicodeLabelDefinition.Formula object to LabelManager2  Formula object
        public bool ConvertULDToCS(LabelManager2.Formula CsFormula)
        {
            try
            {
                CsFormula.Name = Name;
                //Output
                if (Output != null)
                {
                    Output.ConvertULDToCS((LabelManager2.Counter)CsFormula);
                }
                // CounterSetting
                if (IsCounter)
                {
                    CsFormula.CounterUse = 1;
                    if (CounterSettings != null)
                    {
                        CounterSettings.ConvertULDToCS((LabelManager2.Counter)CsFormula);
                    }
                }
                else
                {
                    CsFormula.CounterUse = 0;
                }
                CsFormula.Expression = Expression;
            }
            catch (Exception e)
            {
                AlertMessageBox.Show(e.Message);
                return false;
            }
            return true;
        }
        // Convert LabelManager2 Formula object to UnicodeLabelDefinition.Formula
        public bool ConvertCSToULD(LabelManager2.Formula CsFormula)
        {
            try
            {
                Name = CsFormula.Name;
                // Output
                Output = new Output();
                Output.ConvertCSToULD((LabelManager2.Counter)CsFormula);
                // CounterSetting
                CounterSettings = new CounterSettings();
                CounterSettings.ConvertCSToULD((LabelManager2.Counter)CsFormula);
                IsCounter = !(CsFormula.CounterUse == 0);
                Expression = CsFormula.Expression;
            }
            catch (Exception e)
            {
                AlertMessageBox.Show(e.Message);
                return false;
            }
            return true;
        }
        #endregion
    }
    /// <summary>
    /// A typed list of formulas. The name indexer compares names exactly.
    /// </summary>
    public class FormulaCollection : System.Collections.CollectionBase
    {
        // Indexer by index
        public Formula this[int index]
        {
            get { return ((Formula)this.List[index]); }
            set { this.List[index] = value; }
        }
        // Indexer by name
        public Formula this[string Name]
        {
            get
            {
                // Returns the first formula with this name, or null when there is none.
                for (int i = 0; i < this.List.Count; i++)
                {
                    if (((Formula)this.List[i]).Name == Name) return ((Formula)this.List[i]);
                }
                return null;
            }
            set
            {
                // Replaces every entry with this name. Nothing is added when the name is absent.
                for (int i = 0; i < this.List.Count; i++)
                {
                    if (((Formula)this.List[i]).Name == Name) this.List[i] = value;
                }
            }
        }

        #region CollectionBase functions
        public int Add(Formula value)
        {
            return this.List.Add(value);
        }

        public int IndexOf(Formula value)
        {
            return List.IndexOf(value);
        }

        public void Insert(int index, Formula value)
        {
            List.Insert(index, value);
        }

        public void Remove(Formula value)
        {
            List.Remove(value);
        }
        #endregion
    }
}
