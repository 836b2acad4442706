/*
 * Describes a barcode object and copies it to and from a LabelManager2.Barcode. Barcode converts
 * the common object fields through its base class, then hands the 1D dimensions, the 2D module
 * settings with their named options, and the human-readable text to Code1D, Code2D (with Property)
 * and HumanReadable. Enum fields are converted by casting their numeric values, so each local
 * enum's order has to match the library enum it is cast to. BarcodeCollection is a typed list of
 * barcodes with lookup by name.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Runtime.InteropServices;

namespace Converter
{
    /// <summary>
    /// Barcode definition
    /// </summary>
    public class Barcode : Object
    {
        #region Attribute
        /// <summary>
        /// On export, only the non-null one of Code1D and Code2D is applied. On import, exactly one
        /// of them is rebuilt, depending on whether the barcode reports itself as 2D.
        /// </summary>
        public Code1D Code1D;
        public Code2D Code2D;
        public HumanReadable HumanReadable;

        /// <summary>
        /// 
        /// </summary>
        public int SymbologyCode;

        /// <summary>
        /// 
        /// </summary>
        public bool IsDevice;

        /// <summary>
        /// 
        /// </summary>
        public string Data;

        /// <summary>
        /// 
        /// </summary>
        public string VariableName;
        #endregion

        #region Methods

        /// <summary>
        /// 
        /// </summary>
        /// <param name="CsBarcode"></param>
        /// <returns></returns>
        public bool ConvertULDToCS(LabelManager2.Barcode CsBarcode)
        {
            // Any exception, including a null ShapeSettings when Locked is set, is shown through
            // AlertMessageBox and turns into a false result. Properties set before the failure
            // stay on the COM barcode.
            try
            {
                //call Object for common attributes
                base.ConvertULDToCS((LabelManager2.DocObject)CsBarcode);

                //Barcode attributes
                LabelManager2.enumSymbology enumType = (LabelManager2.enumSymbology)this.SymbologyCode;
                // SymbologyCode holds the raw numeric value of enumSymbology. It is cast back
                // without range checking.
                CsBarcode.Symbology = enumType;

                if (this.Code1D != null)
                    this.Code1D.ConvertULDToCS(CsBarcode);

                if (this.Code2D != null)
                    this.Code2D.ConvertULDToCS(CsBarcode);

                //go in the human redable option
                if (this.HumanReadable != null)
                    this.HumanReadable.ConvertULDToCS(CsBarcode);
                else
                    CsBarcode.HRPosition = LabelManager2.enumHRPosition.hrNone;

                // The library property takes 1 or 0 rather than a bool.
                if (this.IsDevice)
                    CsBarcode.Device = 1;
                else
                    CsBarcode.Device = 0;

                CsBarcode.Value = this.Data;

                // VariableName is assigned only when it differs from the empty string. Otherwise
                // the barcode keeps its default variable name and uses the static Data value.
                if (this.VariableName != string.Empty)
                    CsBarcode.VariableName = this.VariableName;

                // Parameters
                CsBarcode.Locked = this.ShapeSettings.IsLocked ? 1 : 0;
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
        /// <param name="CsBarcode"></param>
        /// <returns></returns>
        public bool ConvertCSToULD(LabelManager2.Barcode CsBarcode)
        {
            try
            {
                //Common Attributes
                base.ConvertCSToULD((LabelManager2.DocObject)CsBarcode);

                //Barcode attributes
                bool Is2D = (CsBarcode.Is2D() != 0);
                // Is2D returns a nonzero value for 2D symbologies. The field for the other
                // dimension is not cleared, so a reused Barcode can keep an old Code1D or Code2D.
                if (!Is2D)
                {
                    this.Code1D = new Code1D();
                    this.Code1D.ConvertCSToULD(CsBarcode);
                }
                if (Is2D)
                {
                    this.Code2D = new Code2D();
                    this.Code2D.ConvertCSToULD(CsBarcode);
                }
                // No HumanReadable is built when the position is hrNone, which matches
                // ConvertULDToCS writing hrNone when HumanReadable is null.
                if (CsBarcode.HRPosition != LabelManager2.enumHRPosition.hrNone)
                {
                    this.HumanReadable = new HumanReadable();
                    this.HumanReadable.ConvertCSToULD(CsBarcode);
                }

                this.SymbologyCode = (int)CsBarcode.Symbology;
                // Data is read only for barcodes without a variable. For a variable-driven
                // barcode, Data keeps its previous value, while VariableName is always copied.
                if (CsBarcode.VariableName == string.Empty)
                {
                    this.Data = CsBarcode.Value;
                }

                this.VariableName = CsBarcode.VariableName;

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
    /// 1D Barcode feature
    /// </summary>
    public class Code1D
    {

        /// <summary>
        /// 
        /// </summary>
        public int NarrowBarWidth;

        /// <summary>
        /// 
        /// </summary>
        public int Height;

        /// <summary>
        /// 
        /// </summary>
        public int Ratio;

        /// <summary>
        /// 
        /// </summary>
        public int Type;

        /// <summary>
        /// 
        /// </summary>
        public enum EnumCheck
        {
            /// <summary>
            /// Cast to and from LabelManager2.enumCheckMode by position, so None is 0, OneDigit 1,
            /// TwoDigits 2 and Mod11Mod10 3.
            /// </summary>
            None,
            OneDigit,
            TwoDigits,
            Mod11Mod10
        }

        /// <summary>
        /// Type, Gap and SpaceCorrection are not transferred by either conversion method below.
        /// </summary>
        public EnumCheck Check;

        public int Gap;

        public int SpaceCorrection;

        #region Methods

        /// <summary>
        /// 
        /// </summary>
        /// <param name="CsBarcode"></param>
        /// <returns></returns>
        public bool ConvertULDToCS(LabelManager2.Barcode CsBarcode)
        {
            CsBarcode.NarrowBarWidth = this.NarrowBarWidth;
            CsBarcode.BarHeight = this.Height;
            // Ratio is narrowed to short for the library property, so values outside the short
            // range do not survive.
            CsBarcode.Ratio = (short)this.Ratio;
            CsBarcode.CheckMode = (LabelManager2.enumCheckMode)this.Check;
            return true;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="CsBarcode"></param>
        /// <returns></returns>
        public bool ConvertCSToULD(LabelManager2.Barcode CsBarcode)
        {
            this.NarrowBarWidth = CsBarcode.NarrowBarWidth;
            this.Height = CsBarcode.BarHeight;
            this.Ratio = CsBarcode.Ratio;
            this.Check = (Code1D.EnumCheck)CsBarcode.CheckMode;
            return true;
        }
        #endregion
    }

    /// <summary>
    /// 
    /// </summary>
    public class Code2D
    {
        #region Attribute

        /// <summary>
        /// 
        /// </summary>
        /// 
        public List<Property> Properties;

        /// <summary>
        /// 
        /// </summary>
        public int ModuleX;

        /// <summary>
        /// 
        /// </summary>
        public int ModuleY;

        /// <summary>
        /// 
        /// </summary>
        public int ColumnsCount;

        /// <summary>
        /// 
        /// </summary>
        public int RowsCount;

        /// <summary>
        /// Width, Height and both space corrections are not copied by the conversion methods below.
        /// </summary>
        public int Width;

        public int Height;

        /// <summary>
        /// 
        /// </summary>
        public int SpaceCorrectionX;

        public int SpaceCorrectionY;

        public string ECC;

        #endregion

        #region Methods
        /// <summary>
        /// 
        /// </summary>
        /// <param name="CsBarcode"></param>
        /// <returns></returns>
        public bool ConvertULDToCS(LabelManager2.Barcode CsBarcode)
        {
            // The Code2D sub-object is fetched once, and its COM wrapper is released after all
            // settings are written.
            LabelManager2.Code2D CsCode2D = CsBarcode.Code2D;
            if (this.Properties != null)
            {
                // more option loop
                foreach (Property Property in Properties)
                {
                    // Named options are applied through SetOption before the module, column, row
                    // and ECC values are set.
                    Property.ConvertULDToCS(CsCode2D);
                }
            }
            CsCode2D.ModuleX = this.ModuleX;
            CsCode2D.ModuleY = this.ModuleY;
            CsCode2D.Columns = this.ColumnsCount;
            CsCode2D.Rows = this.RowsCount;
            CsCode2D.ECC = this.ECC;
            Marshal.ReleaseComObject(CsCode2D);

           
            return true;
        }
        /// <summary>
        /// 
        /// </summary>
        /// <param name="CsBarcode"></param>
        /// <returns></returns>
        public bool ConvertCSToULD(LabelManager2.Barcode CsBarcode)
        {
            LabelManager2.Code2D CsCode2D = CsBarcode.Code2D;
            // OptionsAvailable is a 1-based collection, so Item(i + 1) fills Properties[i]. For
            // example, with three options the loop reads items 1, 2 and 3.
            LabelManager2.Strings CsOptions = CsCode2D.OptionsAvailable;

            // Every available option is recorded with its current value, so ConvertULDToCS later
            // writes them all back through SetOption.
            this.Properties = new List<Property>();
            for (int i = 0; i < CsOptions.Count; i++)
            {
                this.Properties.Add(new Property());
                Properties[i].ConvertCSToULD(CsCode2D, CsOptions.Item(i + 1));
            }
            this.ModuleX = CsCode2D.ModuleX;
            this.ModuleY = CsCode2D.ModuleY;
            this.ColumnsCount = CsCode2D.Columns;
            this.RowsCount = CsCode2D.Rows;
            this.ECC = CsCode2D.ECC;

            // Both COM wrappers fetched in this method are released after their values have been
            // copied.
            Marshal.ReleaseComObject(CsOptions);
            Marshal.ReleaseComObject(CsCode2D);
            return true;
        }

        #endregion
    }

    /// <summary>
    /// 
    /// </summary>
    public class Property
    {
        public string Name;
        public string Value;

        #region Methods
        /// <summary>
        /// 
        /// </summary>
        /// <param name="CsCode2D"></param>
        /// <returns></returns>
        public bool ConvertULDToCS(LabelManager2.Code2D CsCode2D)
        {
            CsCode2D.SetOption(Name, this.Value);
            return true;
        }
        /// <summary>
        /// 
        /// </summary>
        /// <param name="CsCode2D"></param>
        /// <param name="OptionName"></param>
        /// <returns></returns>
        public bool ConvertCSToULD(LabelManager2.Code2D CsCode2D, string OptionName)
        {
            this.Name = OptionName;
            // GetOption returns an object, which is stored as its string form. SetOption later
            // receives that string.
            this.Value = CsCode2D.GetOption(this.Name).ToString();
            return true;
        }
        #endregion
    }

    /// <summary>
    /// 
    /// </summary>
    public class HumanReadable
    {
        #region Attribute
        /// <summary>
        /// 
        /// </summary>
        public Font Font;

        /// <summary>
        /// 
        /// </summary>
        public enum EnumHRAlignment
        {
            /// <summary>
            /// Cast to and from enumHRAlignment by numeric value: Left 0, Center 1, Right 2.
            /// </summary>
            Left,
            Center,
            Right
        }

        /// <summary>
        /// 
        /// </summary>
        public enum EnumHRPosition
        {
            /// <summary>
            /// Cast to and from enumHRPosition by numeric value. None must stay 0 because hrNone
            /// marks a barcode without human-readable text.
            /// </summary>
            None,
            Below,
            Above,
            Free
        }

        /// <summary>
        /// 
        /// </summary>
        public EnumHRAlignment Alignment;

        /// <summary>
        /// 
        /// </summary>
        public EnumHRPosition Position;

        /// <summary>
        /// 
        /// </summary>
        public bool IncludeCheck;

        /// <summary>
        /// 
        /// </summary>
        public bool IsDevice;

        /// <summary>
        /// 
        /// </summary>
        public int Gap;


        /// <summary>
        /// Copied verbatim to and from HROutputMask.
        /// </summary>
        public string OutputMask;
        #endregion

        #region Methods
        /// <summary>
        /// 
        /// </summary>
        /// <param name="CsBarcode"></param>
        /// <returns></returns>
        public bool ConvertULDToCS(LabelManager2.Barcode CsBarcode)
        {
            /// HUMAN READABLE VARIABLE ///
            this.Font.ConvertULDToCS(CsBarcode.HRFont);
            CsBarcode.HRAlignment = (LabelManager2.enumHRAlignment)this.Alignment;
            CsBarcode.HRPosition = (LabelManager2.enumHRPosition)this.Position;
            // IncludeCheck true maps to hrAddToData and false to hrAddToText. On import, any value
            // other than hrAddToText counts as true.
            if (this.IncludeCheck)
                CsBarcode.HRCheckCharacter = (short)LabelManager2.enumHRCharacter.hrAddToData;
            else
                CsBarcode.HRCheckCharacter = (short)LabelManager2.enumHRCharacter.hrAddToText;
            CsBarcode.HRDevice = this.IsDevice;
            CsBarcode.HRGap = this.Gap;
            CsBarcode.HROutputMask = this.OutputMask;

            return true;
        }
        /// <summary>
        /// 
        /// </summary>
        /// <param name="CsBarcode"></param>
        /// <returns></returns>
        public bool ConvertCSToULD(LabelManager2.Barcode CsBarcode)
        {
            // A new Font is built on each import. ConvertULDToCS, by contrast, expects Font to be
            // non-null.
            this.Font = new Font();
            this.Font.ConvertCSToULD(CsBarcode.HRFont);
            this.Alignment = (EnumHRAlignment)CsBarcode.HRAlignment;
            this.Position = (EnumHRPosition)CsBarcode.HRPosition;
            this.IncludeCheck = (CsBarcode.HRCheckCharacter != (short)LabelManager2.enumHRCharacter.hrAddToText);
            this.IsDevice = CsBarcode.HRDevice;
            this.Gap = CsBarcode.HRGap;
            this.OutputMask = CsBarcode.HROutputMask;
            return true;
        }


        #endregion
    }

    /// <summary>
    /// Typed wrapper over CollectionBase's untyped List. The casts in the indexers throw if a
    /// non-Barcode object was stored.
    /// </summary>
    public class BarcodeCollection : CollectionBase
    {
        public Barcode this[int index]
        {
            get { return (Barcode)List[index]; }
            set { List[index] = value; }
        }

        public Barcode this[string Name]
        {
            get
            {
                for (int i = 0; i < List.Count; i++)
                {
                    // Returns the first barcode whose Name matches, or null when none does.
                    if (((Barcode)List[i]).Name == Name)
                        return (Barcode)List[i];
                }
                return null;
            }
            set
            {
                for (int i = 0; i < List.Count; i++)
                {
                    // The setter replaces every barcode with a matching name and does nothing when
                    // none matches.
                    if (((Barcode)List[i]).Name == Name)
                        List[i] = value;
                }
            }
        }

        public int Add(Barcode value)
        {
            // Returns the index at which the barcode was added.
            return (List.Add(value));
        }

        public int IndexOf(Barcode value)
        {
            return (List.IndexOf(value));
        }

        public void Insert(int index, Barcode value)
        {
            List.Insert(index, value);
        }

        public void Remove(Barcode value)
        {
            List.Remove(value);
        }
        
    }
}
