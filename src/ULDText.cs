using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Xml.Serialization;

namespace Converter
{
    /// <summary>
    /// Text definition
    /// </summary>
    public class Text : Object
    {
        /// <summary>
        /// Get or Set the list of strings the scrip is made of
        /// </summary>
        /// 
        public List<String> Strings;

        /// <summary>
        /// Get or Set script alignment
        /// </summary>
        public enum EnumAlignment
        {
            Left,
            Center,
            Right,
            Justify
        }
        public EnumAlignment Alignment;

        /// <summary>
        /// Get or Set the space between lines in %
        /// </summary>
        public int LineSpacing;

        public bool IsWordWrap;

        public bool IsWordHyphenation;

        public bool IsFitToFrame;

        #region Methods
        /// <summary>
        /// 
        /// </summary>
        /// <param name="Text"></param>
        /// <returns></returns>
        public bool ConvertULDToCS(LabelManager2.Text Text)
        {
            base.ConvertULDToCS((LabelManager2.DocObject)Text);
            // Alignment is cast by position, so Left..Justify must match enumAlignment.
            Text.Alignment = (LabelManager2.enumAlignment)this.Alignment;
            Text.LineSpacing = this.LineSpacing;
            if (this.IsWordWrap)
                Text.WordWrap = (short)LabelManager2.enumWordWrap.wwWrap;
            else
                Text.WordWrap = (short)LabelManager2.enumWordWrap.wwDontWrap;
            if (this.IsWordHyphenation)
                Text.WordHyphenation = (short)LabelManager2.enumWordHyphenation.whAllowHyphenation;
            else
                Text.WordHyphenation = (short)LabelManager2.enumWordHyphenation.whDontAllowHyphenation;
            if (this.IsFitToFrame)
                Text.FitToFrame = (int)LabelManager2.enumBoolean.boTrue;
            else
                Text.FitToFrame = (int)LabelManager2.enumBoolean.boFalse;
            // Size is written again after the base call has already set it.
            Text.Width = this.Size.Width;
            Text.Height = this.Size.Height;

            LabelManager2.TextString lmString;
            LabelManager2.TextStrings lmStrings = Text.Strings;
            bool converted = true;
            // Strings must be non-null. Each entry is added under the keys String0, String1 and so
            // on; a string that fails is reported, the others still go in, and false is returned.
            for (int i = 0; i < this.Strings.Count; i++)
            {
                string key = "String" + i.ToString();
                lmString = lmStrings.Add(key);
                if (!this.Strings[i].ConvertULDToCS(lmString))
                    converted = false;
                Marshal.ReleaseComObject(lmString);
            }

            //Parameters
            Text.Locked = this.ShapeSettings.IsLocked ? (int)LabelManager2.enumBoolean.boTrue : (int)LabelManager2.enumBoolean.boFalse;

            Marshal.ReleaseComObject(lmStrings);
            return converted;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="Text"></param>
        /// <returns></returns>
        public bool ConvertCSToULD(LabelManager2.Text Text)
        {
            base.ConvertCSToULD((LabelManager2.DocObject)Text);
            this.Alignment = (EnumAlignment)Text.Alignment;
            this.LineSpacing = Text.LineSpacing;
            // Any value other than wwDontWrap counts as wrapping. Hyphenation and fit-to-frame are
            // read back the same way.
            this.IsWordWrap = Text.WordWrap != (short)LabelManager2.enumWordWrap.wwDontWrap;
            this.IsWordHyphenation = Text.WordHyphenation != (short)LabelManager2.enumWordHyphenation.whDontAllowHyphenation;
            this.IsFitToFrame = (Text.FitToFrame != (int)LabelManager2.enumBoolean.boFalse);

            LabelManager2.TextString lmString;
            LabelManager2.TextStrings lmStrings = Text.Strings;
            this.Strings = new List<String>();
            bool converted = true;
            // TextStrings is 1-based, so item i+1 fills Strings[i]; a string that fails is reported
            // and false is returned.
            for (int i = 0; i < lmStrings.Count; i++)
            {
                this.Strings.Add(new String());
                lmString = lmStrings.Item(i + 1);
                if (!this.Strings[i].ConvertCSToULD(lmString))
                    converted = false;
                Marshal.ReleaseComObject(lmString);
            }

            Marshal.ReleaseComObject(lmStrings);
            return converted;
        }
        #endregion
    }
    /// <summary>
    /// Scrip is a sub-object of a string field
    /// </summary>
    public class String
    {
        /// <summary>
        /// Get or Set Script Font
        /// </summary>
        public Font Font;

        /// <summary>
        /// Get or Set scrip back color (RRGGBB))
        /// </summary>
        public string BackColor;

        /// <summary>
        /// Get or Set script fore color (RRGGBB))
        /// </summary>
        public string ForeColor;

        /// <summary>
        /// Get or Set script string value
        /// </summary>
        public string Data;

        /// <summary>
        /// Make the script a variable and specify the variable name (Variable recordset Command is required)
        /// </summary>
        public string VariableName;

        #region Methods

        /// <summary>
        /// 
        /// </summary>
        /// <param name="CsString"></param>
        /// <returns></returns>
        public bool ConvertULDToCS(LabelManager2.TextString CsString)
        {
            LabelManager2.IFontDisp CsFont = null;
            try
            {
                // The font wrapper is released once colors, data and variable have been set, or
                // when one of them fails.
                CsFont = CsString.Font;
                this.Font.ConvertULDToCS(CsFont);


                //colors
                CsString.BackColor = Color.RGBToIntColor(BackColor);
                CsString.ForeColor = Color.RGBToIntColor(ForeColor);

                // An empty Data is replaced by a single space. This also changes the model field.
                if (Data == string.Empty)
                    Data = " ";
                CsString.Data = Data;
                // Only a non-empty name makes the string a variable.
                if (VariableName != string.Empty)
                    CsString.VariableName = VariableName;

                Marshal.ReleaseComObject(CsFont);
            }
            catch (Exception ex)
            {
                DorroNia.AlertMessageBox.Show(ex.Message);
                if (CsFont != null)
                    Marshal.ReleaseComObject(CsFont);
                return false;
            }

            return true;
        }

        public bool ConvertCSToULD(LabelManager2.TextString CsString)
        {
            LabelManager2.IFontDisp CsFont = null;
            try
            {
                this.Font = new Font();
                CsFont = CsString.Font;
                this.Font.ConvertCSToULD(CsFont);

                this.BackColor = Color.IntColorToRGB(CsString.BackColor);
                this.ForeColor = Color.IntColorToRGB(CsString.ForeColor);
                this.Data = CsString.Data;
                this.VariableName = CsString.VariableName;

                Marshal.ReleaseComObject(CsFont);
            }
            catch (Exception ex)
            {
                DorroNia.AlertMessageBox.Show(ex.Message);
                if (CsFont != null)
                    Marshal.ReleaseComObject(CsFont);
                return false;
            }
            return true;
        }
        #endregion
    }
    /// <summary>
    /// Font Settings
    /// </summary>
    public class Font
    {
        /// <summary>
        /// Get or Set the font facename
        /// </summary>
        public string FaceName;

        /// <summary>
        /// Get or Set Font height in points
        /// </summary>
        public int Height;

        /// <summary>
        /// Get or Set Horizontal stretching  in % of the font height
        /// </summary>
        public int WidthRatio;

        /// <summary>
        /// Get or Set escapement
        /// </summary>
        public int Escapement;

        /// <summary>
        /// Get or Set orientation 
        /// </summary>
        public int Orientation;

        /// <summary>
        /// Get or Set thickness (FW_ constants)
        /// </summary>
        public int Weight;

        /// <summary>
        /// Get or Set the character set identifier
        /// </summary>
        public int Charset;

        /// <summary>
        /// Get or Set if Font is italic
        /// </summary>
        public bool Italic;

        /// <summary>
        /// Get or Set if Font is underline
        /// </summary>
        public bool Underline;

        /// <summary>
        /// Get or Set if Font is strikeout
        /// </summary>
        public bool StrikeOut;

        /// <summary>
        /// Get or Set the output precision (OUT_... constants)
        /// </summary>
        public int OutPrecision;

        /// <summary>
        /// Get or Set the clipping precision (CLIP_... constants)
        /// </summary>
        public int ClipPrecision;

        /// <summary>
        /// Get or Set the output quality (DEFAULT_QUALITY, DRAFT_QUALITY and PROOF_QUALITY constants)
        /// </summary>
        public int Quality;

        /// <summary>
        /// Get or Set pitch and family (DEFAULT_PITCH, FIXED_PITCH, VARIABLE_PITCH and constants)
        /// </summary>
        public int PitchAndFamily;

        #region Methods

        /// <summary>
        /// 
        /// </summary>
        /// <param name="CsFont"></param>
        /// <returns></returns>
        public bool ConvertULDToCS(LabelManager2.IFontDisp CsFont)
        {
            CsFont.Name = this.FaceName;
            CsFont.Height = this.Height;
            CsFont.WidthRatio = this.WidthRatio;
            // Weight, Charset, OutPrecision and PitchAndFamily are narrowed to short.
            CsFont.Weight = (short)this.Weight;
            CsFont.Charset = (short)this.Charset;
            CsFont.Italic = this.Italic;
            CsFont.Underline = this.Underline;
            CsFont.Strikethrough = this.StrikeOut;
            // Escapement, Orientation, ClipPrecision and Quality are not transferred in either
            // direction.
            CsFont.OutPrecision = (short)this.OutPrecision;
            CsFont.PitchAndFamily = (short)this.PitchAndFamily;
            return true;
        }

        public bool ConvertCSToULD(LabelManager2.IFontDisp CsFont)
        {
            this.FaceName = CsFont.Name;
            this.Height = CsFont.Height;
            this.WidthRatio = CsFont.WidthRatio;
            this.Weight = CsFont.Weight;
            this.Charset = CsFont.Charset;
            this.Italic = CsFont.Italic;
            this.Underline = CsFont.Underline;
            this.StrikeOut = CsFont.Strikethrough;
            this.OutPrecision = CsFont.OutPrecision;
            this.PitchAndFamily = CsFont.PitchAndFamily;

            return true;
        }

        #endregion
    }

    /// <summary>
    /// The name indexer returns the first match or null. Its setter replaces every item with that
    /// name.
    /// </summary>
    public class TextCollection : CollectionBase
    {
        public Text this[int index]
        {
            get { return (Text)List[index]; }
            set { List[index] = value; }
        }

        public Text this[string Name]
        {
            get
            {
                for (int i = 0; i < List.Count; i++)
                {
                    if (((Text)List[i]).Name == Name)
                        return (Text)List[i];
                }
                return null;
            }
            set
            {
                for (int i = 0; i < List.Count; i++)
                {
                    if (((Text)List[i]).Name == Name)
                        List[i] = value;
                }
            }
        }

        public int Add(Text value)
        {
            return (List.Add(value));
        }

        public int IndexOf(Text value)
        {
            return (List.IndexOf(value));
        }

        public void Insert(int index, Text value)
        {
            List.Insert(index, value);
        }

        public void Remove(Text value)
        {
            List.Remove(value);
        }
    }
}
