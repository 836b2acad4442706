/*
 * Copies text-art and rich-text objects between the plug-in's ULD fields and the label
 * application's DocObject, in both directions. TextArt first runs the inherited OtherObject
 * conversion, then moves each of its 23 settings through a numbered property. For each setting it
 * fetches the property with GetPropertyID, sets or reads Value, and releases the COM wrapper
 * before fetching the next one. RichTextField runs only the inherited conversion, plus the lock
 * flag when writing. Any exception is shown in an AlertMessageBox and turns into a false result.
 * The two collection classes are typed CollectionBase lists that can be looked up by position or
 * by Name.
 */
using System;
using System.Collections.Generic;
using LabelManager2;
using DorroNia;

namespace Converter
{
    /// <summary>
    /// Holds the fill, outline, shadow, text-area and character-layout settings of a text-art
    /// object, on top of what OtherObject carries.
    /// </summary>
    public class TextArt : OtherObject
    {
        /// <summary>
        /// The enum values are passed through the property as they are, so they must match the
        /// numbers the application uses for that property.
        /// </summary>
        public enum EnumAlignHorizontal
        {
            Left = 0,
            Center = 1,
            Right = 2,
            Justify = 3
        }
        /// <summary>
        /// These are written to and read from AlignmentVertPropertyId without translation, so Top=0
        /// reaches the application as 0.
        /// </summary>
        public enum EnumAlignVertical
        {
            Top = 0,
            Center = 1,
            Bottom = 2
        }
        /// <summary>
        /// These are exchanged with BreakingPropertyId as they are; Word=1 is sent as 1, and a read
        /// value of 2 becomes Line.
        /// </summary>
        public enum EnumBreaking
        {
            Character = 0,
            Word = 1,
            Line = 2
        }
        /// <summary>
        /// The value goes to CharSpacingTypePropertyId. CharSpacingCustom is a separate property
        /// that the code writes and reads whatever this is set to.
        /// </summary>
        public enum EnumCharSpacing
        {
            Normal = 0,
            Dense = 1,
            Loose = 2,
            Custom = 3
        }

        //Property identifiers of the TextArt object
        private const int ShadowUsePropertyId = 1280;
        /// <summary>
        /// These IDs are the only link between each field below and the application's property, and
        /// both conversion methods use the same constant for a given field.
        /// </summary>
        private const int FillUsePropertyId = 1281;
        private const int FillColorPropertyId = 1282;
        private const int FillPatternNamePropertyId = 1283;
        private const int FillBackColorPropertyId = 1284;
        private const int OutlineUsePropertyId = 1285;
        private const int OutlineColorPropertyId = 1286;
        private const int OutlinePatternNamePropertyId = 1287;
        private const int OutlineBackColorPropertyId = 1288;
        private const int OutlineWidthPropertyId = 1289;
        private const int ShadowColorPropertyId = 1290;
        private const int ShadowPatternNamePropertyId = 1291;
        private const int ShadowBackColorPropertyId = 1292;
        private const int ShadowWidthPropertyId = 1293;
        private const int BendToShapePropertyId = 1294;
        private const int StartAnglePropertyId = 1295;
        private const int SweepAnglePropertyId = 1296;
        private const int AlignmentHorizPropertyId = 1297;
        private const int AlignmentVertPropertyId = 1298;
        private const int BreakingPropertyId = 1299;
        private const int CharSpacingTypePropertyId = 1300;
        private const int CharSpacingCustomPropertyId = 1301;
        /// <summary>
        /// This ID is paired with the CharAngle field, not with a field named Orientation.
        /// </summary>
        private const int OrientationPropertyId = 1302;

        //Atrributes
        public bool Fill; //Fill the TextArt
        /// <summary>
        /// Colors are kept here as strings and converted through Converter.Color.RGBToIntColor on
        /// write and IntColorToRGB on read.
        /// </summary>
        public string FillColor;
        public string FillPatternName; //Name of the fill pattern
        public string FillBackColor; //Background color if the pattern fill is used
        public bool UseOutline; //If the TextArt has an outline
        public string OutlineColor;
        public string OutlinePatternName;
        public string OutlineBackColor;
        /// <summary>
        /// Widths are sent as plain ints. On read, the property value must unbox to Int32.
        /// </summary>
        public int OutlineWidth;
        public bool UseShadow; //If the TextArt has a shadow
        public string ShadowColor;
        public string ShadowPatternName;
        public string ShadowBackColor;
        public int ShadowWidth;
        //Text area specifications
        public bool BendToShape; //Size to the shape, if false use width and height
        /// <summary>
        /// Both angles go to their properties unchanged, with no range check or conversion here.
        /// </summary>
        public int StartAngle;
        public int SweepAngle;
        public EnumAlignHorizontal AlignmentHorizontal;
        public EnumAlignVertical AlignmentVertical;
        public EnumBreaking Breaking;
        //Character layout settings
        public EnumCharSpacing CharSpacing;
        /// <summary>
        /// This field is written even when CharSpacing is not Custom.
        /// </summary>
        public int CharSpacingCustom;
        /// <summary>
        /// Mapped to OrientationPropertyId in both directions.
        /// </summary>
        public int CharAngle;

        // Convert Unicode Label Definition TextArt to SDK TextArt
        public bool ConvertULDToCS(DocObject DocObject)
        {
            // Everything runs in one try block. If any step throws, the properties already written
            // stay on the DocObject, the later ones are never set, and the method returns false.
            try
            {
                //Inherited
                base.ConvertULDToCS(DocObject);

                // Each step follows the same get, assign, release pattern, so that only one
                // property wrapper is held at a time.
                DocObjectProperty oProp = DocObject.GetPropertyID(FillUsePropertyId);
                oProp.Value = Fill;
                // Releasing the wrapper right away drops this code's reference to the COM property
                // object before oProp is reused for the next ID.
                System.Runtime.InteropServices.Marshal.ReleaseComObject(oProp);

                oProp = DocObject.GetPropertyID(FillColorPropertyId);
                // A string that RGBToIntColor cannot handle throws there, which sends control to
                // the catch block.
                oProp.Value = Converter.Color.RGBToIntColor(FillColor);
                System.Runtime.InteropServices.Marshal.ReleaseComObject(oProp);

                oProp = DocObject.GetPropertyID(FillPatternNamePropertyId);
                oProp.Value = FillPatternName;
                System.Runtime.InteropServices.Marshal.ReleaseComObject(oProp);

                oProp = DocObject.GetPropertyID(FillBackColorPropertyId);
                oProp.Value = Converter.Color.RGBToIntColor(FillBackColor);
                System.Runtime.InteropServices.Marshal.ReleaseComObject(oProp);

                oProp = DocObject.GetPropertyID(OutlineUsePropertyId);
                oProp.Value = UseOutline;
                System.Runtime.InteropServices.Marshal.ReleaseComObject(oProp);

                oProp = DocObject.GetPropertyID(OutlineColorPropertyId);
                oProp.Value = Converter.Color.RGBToIntColor(OutlineColor);
                System.Runtime.InteropServices.Marshal.ReleaseComObject(oProp);

                oProp = DocObject.GetPropertyID(OutlinePatternNamePropertyId);
                oProp.Value = OutlinePatternName;
                System.Runtime.InteropServices.Marshal.ReleaseComObject(oProp);

                oProp = DocObject.GetPropertyID(OutlineBackColorPropertyId);
                oProp.Value = Converter.Color.RGBToIntColor(OutlineBackColor);
                System.Runtime.InteropServices.Marshal.ReleaseComObject(oProp);

                oProp = DocObject.GetPropertyID(OutlineWidthPropertyId);
                oProp.Value = OutlineWidth;
                System.Runtime.InteropServices.Marshal.ReleaseComObject(oProp);

                oProp = DocObject.GetPropertyID(ShadowUsePropertyId);
                oProp.Value = UseShadow;
                System.Runtime.InteropServices.Marshal.ReleaseComObject(oProp);

                oProp = DocObject.GetPropertyID(ShadowColorPropertyId);
                oProp.Value = Converter.Color.RGBToIntColor(ShadowColor);
                System.Runtime.InteropServices.Marshal.ReleaseComObject(oProp);

                oProp = DocObject.GetPropertyID(ShadowPatternNamePropertyId);
                oProp.Value = ShadowPatternName;
                System.Runtime.InteropServices.Marshal.ReleaseComObject(oProp);

                oProp = DocObject.GetPropertyID(ShadowBackColorPropertyId);
                oProp.Value = Converter.Color.RGBToIntColor(ShadowBackColor);
                System.Runtime.InteropServices.Marshal.ReleaseComObject(oProp);

                oProp = DocObject.GetPropertyID(ShadowWidthPropertyId);
                oProp.Value = ShadowWidth;
                System.Runtime.InteropServices.Marshal.ReleaseComObject(oProp);

                oProp = DocObject.GetPropertyID(BendToShapePropertyId);
                oProp.Value = BendToShape;
                System.Runtime.InteropServices.Marshal.ReleaseComObject(oProp);

                oProp = DocObject.GetPropertyID(StartAnglePropertyId);
                oProp.Value = StartAngle;
                System.Runtime.InteropServices.Marshal.ReleaseComObject(oProp);

                oProp = DocObject.GetPropertyID(SweepAnglePropertyId);
                oProp.Value = SweepAngle;
                System.Runtime.InteropServices.Marshal.ReleaseComObject(oProp);

                oProp = DocObject.GetPropertyID(AlignmentHorizPropertyId);
                // Assigning an enum to Value boxes it with its underlying int.
                oProp.Value = AlignmentHorizontal;
                System.Runtime.InteropServices.Marshal.ReleaseComObject(oProp);

                oProp = DocObject.GetPropertyID(AlignmentVertPropertyId);
                oProp.Value = AlignmentVertical;
                System.Runtime.InteropServices.Marshal.ReleaseComObject(oProp);

                oProp = DocObject.GetPropertyID(BreakingPropertyId);
                oProp.Value = Breaking;
                System.Runtime.InteropServices.Marshal.ReleaseComObject(oProp);

                oProp = DocObject.GetPropertyID(CharSpacingTypePropertyId);
                oProp.Value = CharSpacing;
                System.Runtime.InteropServices.Marshal.ReleaseComObject(oProp);

                oProp = DocObject.GetPropertyID(CharSpacingCustomPropertyId);
                oProp.Value = CharSpacingCustom;
                System.Runtime.InteropServices.Marshal.ReleaseComObject(oProp);

                oProp = DocObject.GetPropertyID(OrientationPropertyId);
                oProp.Value = CharAngle;
                System.Runtime.InteropServices.Marshal.ReleaseComObject(oProp);
                // Lock state comes from the inherited ShapeSettings and is applied last, after all
                // the text-art properties.
                DocObject.Locked = this.ShapeSettings.IsLocked ? 1 : 0;
            }
            catch (Exception e)
            {
                // The error text goes to AlertMessageBox. The caller only sees false and never
                // gets the exception.
                AlertMessageBox.Show(e.Message);
                return false;
            }
            return true;
        }
        // Convert SDK TextArt to Unicode Label Definition TextArt
        public bool ConvertCSToULD(DocObject DocObject)
        {
            // Reading mirrors the write order. On failure, the fields read before the exception
            // keep their new values and the rest keep their old ones.
            try
            {
                //Inherited
                base.ConvertCSToULD(DocObject);
                
                DocObjectProperty oProp = DocObject.GetPropertyID(FillUsePropertyId);
                // Unboxing needs the property to hold exactly a Boolean. Any other boxed type
                // throws InvalidCastException, which is caught below.
                Fill = (Boolean)oProp.Value;
                System.Runtime.InteropServices.Marshal.ReleaseComObject(oProp);
                
                oProp = DocObject.GetPropertyID(FillColorPropertyId);
                // The stored int color is turned back into the string form through IntColorToRGB.
                FillColor = Converter.Color.IntColorToRGB((Int32)oProp.Value);
                System.Runtime.InteropServices.Marshal.ReleaseComObject(oProp);

                oProp = DocObject.GetPropertyID(FillPatternNamePropertyId);
                FillPatternName = (string)oProp.Value;
                System.Runtime.InteropServices.Marshal.ReleaseComObject(oProp);

                oProp = DocObject.GetPropertyID(FillBackColorPropertyId);
                FillBackColor = Converter.Color.IntColorToRGB((Int32)oProp.Value);
                System.Runtime.InteropServices.Marshal.ReleaseComObject(oProp);

                oProp = DocObject.GetPropertyID(OutlineUsePropertyId);
                UseOutline = (Boolean)oProp.Value;
                System.Runtime.InteropServices.Marshal.ReleaseComObject(oProp);

                oProp = DocObject.GetPropertyID(OutlineColorPropertyId);
                OutlineColor = Converter.Color.IntColorToRGB((Int32)oProp.Value);
                System.Runtime.InteropServices.Marshal.ReleaseComObject(oProp);

                oProp = DocObject.GetPropertyID(OutlinePatternNamePropertyId);
                OutlinePatternName = (string)oProp.Value;
                System.Runtime.InteropServices.Marshal.ReleaseComObject(oProp);

                oProp = DocObject.GetPropertyID(OutlineBackColorPropertyId);
                OutlineBackColor = Converter.Color.IntColorToRGB((Int32)oProp.Value);
                System.Runtime.InteropServices.Marshal.ReleaseComObject(oProp);

                oProp = DocObject.GetPropertyID(OutlineWidthPropertyId);
                OutlineWidth = (Int32)oProp.Value;
                System.Runtime.InteropServices.Marshal.ReleaseComObject(oProp);

                oProp = DocObject.GetPropertyID(ShadowUsePropertyId);
                UseShadow = (Boolean)oProp.Value;
                System.Runtime.InteropServices.Marshal.ReleaseComObject(oProp);

                oProp = DocObject.GetPropertyID(ShadowColorPropertyId);
                ShadowColor = Converter.Color.IntColorToRGB((Int32)oProp.Value);
                System.Runtime.InteropServices.Marshal.ReleaseComObject(oProp);

                oProp = DocObject.GetPropertyID(ShadowPatternNamePropertyId);
                ShadowPatternName = (string)oProp.Value;
                System.Runtime.InteropServices.Marshal.ReleaseComObject(oProp);

                oProp = DocObject.GetPropertyID(ShadowBackColorPropertyId);
                ShadowBackColor = Converter.Color.IntColorToRGB((Int32)oProp.Value);
                System.Runtime.InteropServices.Marshal.ReleaseComObject(oProp);

                oProp = DocObject.GetPropertyID(ShadowWidthPropertyId);
                ShadowWidth = (Int32)oProp.Value;
                System.Runtime.InteropServices.Marshal.ReleaseComObject(oProp);

                oProp = DocObject.GetPropertyID(BendToShapePropertyId);
                BendToShape = (Boolean)oProp.Value;
                System.Runtime.InteropServices.Marshal.ReleaseComObject(oProp);

                oProp = DocObject.GetPropertyID(StartAnglePropertyId);
                StartAngle = (Int32)oProp.Value;
                System.Runtime.InteropServices.Marshal.ReleaseComObject(oProp);

                oProp = DocObject.GetPropertyID(SweepAnglePropertyId);
                SweepAngle = (Int32)oProp.Value;
                System.Runtime.InteropServices.Marshal.ReleaseComObject(oProp);

                oProp = DocObject.GetPropertyID(AlignmentHorizPropertyId);
                // The boxed value is unboxed straight into the enum, so an int like 3 becomes
                // Justify. A number outside the enum is kept as it is, without any error.
                AlignmentHorizontal = (EnumAlignHorizontal)oProp.Value;
                System.Runtime.InteropServices.Marshal.ReleaseComObject(oProp);

                oProp = DocObject.GetPropertyID(AlignmentVertPropertyId);
                AlignmentVertical = (EnumAlignVertical)oProp.Value;
                System.Runtime.InteropServices.Marshal.ReleaseComObject(oProp);

                oProp = DocObject.GetPropertyID(BreakingPropertyId);
                Breaking = (EnumBreaking)oProp.Value;
                System.Runtime.InteropServices.Marshal.ReleaseComObject(oProp);

                oProp = DocObject.GetPropertyID(CharSpacingTypePropertyId);
                CharSpacing = (EnumCharSpacing)oProp.Value;
                System.Runtime.InteropServices.Marshal.ReleaseComObject(oProp);

                oProp = DocObject.GetPropertyID(CharSpacingCustomPropertyId);
                CharSpacingCustom = (Int32)oProp.Value;
                System.Runtime.InteropServices.Marshal.ReleaseComObject(oProp);

                oProp = DocObject.GetPropertyID(OrientationPropertyId);
                CharAngle = (Int32)oProp.Value;
                System.Runtime.InteropServices.Marshal.ReleaseComObject(oProp);
            }
            catch (Exception e)
            {
                AlertMessageBox.Show(e.Message);
                return false;
            }
            return true;
        }
    }
    /// <summary>
    /// A typed wrapper over CollectionBase.List for TextArt items. Every accessor casts entries
    /// back to TextArt.
    /// </summary>
    public class TextArtCollection : System.Collections.CollectionBase
    {
        // Indexer by index
        public TextArt this[int index]
        {
            get { return ((TextArt)this.List[index]); }
            set { this.List[index] = value; }
        }
        // Indexer by name
        public TextArt this[string Name]
        {
            get
            {
                // The name lookup is a linear scan with case-sensitive string equality, and it
                // returns the first match.
                for (int i = 0; i < this.List.Count; i++)
                {
                    if (((TextArt)this.List[i]).Name == Name) return ((TextArt)this.List[i]);
                }
                // Returns null when no entry has that name, rather than throwing.
                return null;
            }
            // The setter replaces every entry whose Name matches. It does not add the value when
            // nothing matches.
            set
            {
                for (int i = 0; i < this.List.Count; i++)
                {
                    // The match is tested on the entry being replaced. If the new value has a
                    // different Name, a later lookup by the old name will not find it.
                    if (((TextArt)this.List[i]).Name == Name) this.List[i] = value;
                }
            }
        }

        #region CollectionBase functions
        /// <summary>
        /// Returns the zero-based position given by List.Add.
        /// </summary>
        public int Add(TextArt value)
        {
            return this.List.Add(value);
        }

        public int IndexOf(TextArt value)
        {
            return List.IndexOf(value);
        }

        public void Insert(int index, TextArt value)
        {
            List.Insert(index, value);
        }

        public void Remove(TextArt value)
        {
            List.Remove(value);
        }
        #endregion
    }

    /// <summary>
    /// Carries only what OtherObject converts, and has no properties of its own to exchange.
    /// </summary>
    public class RichTextField : OtherObject
    {
        public RichTextField() { }

        public bool ConvertULDToCS(DocObject DocObject)
        {
            try
            {
                //Inherited
                base.ConvertULDToCS(DocObject);

                // The lock flag is the only thing this type sets on the DocObject after the base
                // conversion, using 1 for locked and 0 for unlocked.
                DocObject.Locked = this.ShapeSettings.IsLocked ? 1 : 0;
            }
            catch (Exception e)
            {
                AlertMessageBox.Show(e.Message);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Only the inherited conversion runs here, so the lock state is not read back in this
        /// method.
        /// </summary>
        public bool ConvertCSToULD(DocObject DocObject)
        {
            try
            {
                //Inherited
                base.ConvertCSToULD(DocObject);
            }
            catch (Exception e)
            {
                AlertMessageBox.Show(e.Message);
                return false;
            }
            return true;
        }
    }

    /// <summary>
    /// The same typed list pattern as TextArtCollection, applied to RichTextField items.
    /// </summary>
    public class RichTextFieldCollection : System.Collections.CollectionBase
    {
        // Indexer by index
        public RichTextField this[int index]
        {
            get { return ((RichTextField)this.List[index]); }
            set { this.List[index] = value; }
        }
        // Indexer by name
        public RichTextField this[string Name]
        {
            get
            {
                for (int i = 0; i < this.List.Count; i++)
                {
                    // Returns the first entry whose Name equals the key exactly. The getter
                    // returns null when there is no match.
                    if (((RichTextField)this.List[i]).Name == Name) return ((RichTextField)this.List[i]);
                }
                return null;
            }
            set
            {
                for (int i = 0; i < this.List.Count; i++)
                {
                    // Every matching entry is overwritten, and nothing happens when no entry
                    // matches.
                    if (((RichTextField)this.List[i]).Name == Name) this.List[i] = value;
                }
            }
        }

        #region CollectionBase functions
        /// <summary>
        /// The item is appended at the end, and its index is returned.
        /// </summary>
        public int Add(RichTextField value)
        {
            return this.List.Add(value);
        }

        public int IndexOf(RichTextField value)
        {
            return List.IndexOf(value);
        }

        public void Insert(int index, RichTextField value)
        {
            List.Insert(index, value);
        }

        public void Remove(RichTextField value)
        {
            List.Remove(value);
        }
        #endregion
    }
}
