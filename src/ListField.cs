/*
 * Extends OtherObject with list-field layout settings and copies them to and from a LabelManager2
 * DocObject. Each direction first runs the base class conversion. It then reaches every setting
 * through a numbered property fetched with GetPropertyID, reads or writes its Value, and releases
 * the COM wrapper right after. The separator colour is kept here as a string and converted through
 * Converter.Color in each direction. Any exception is shown in an alert box and the method returns
 * false, leaving later properties in the sequence untouched.
 */
using System;
using System.Windows.Forms;

namespace Converter
{
	public class ListField : OtherObject
	{
		#region "internal attribute"
		public int BlockCount;
		public bool KeepPositionTogether;
		public int PositionColumn;
		public int MinLines;
		public string ColumnSeparator;
		public string LineSeparator;
		public string Tab;
		/// <summary>
		/// Reuses the dash style enum declared in ShapeSettings. It is written as the enum value
		/// and read back by casting the property's Value.
		/// </summary>
		public ShapeSettings.EnumDashStyle LineSeparatorStyle;
		public int LineSeparatorWidth;
		public string LineSeparatorPatternName;
		/// <summary>
		/// Colour kept as a string. RGBToIntColor turns it into an integer when writing, and
		/// IntColorToRGB turns it back when reading.
		/// </summary>
		public string LineSeparatorBackColor;
		public int LineHeight;
		public int Margin1stLine;
		public int Margin;
		#endregion

		#region "Constructor"
		public ListField()
		{
		}
		#endregion

		#region "internal method"
		public bool ConvertULDToCS(LabelManager2.DocObject DocObject)
		{
			try
			{
				// Base settings are copied first. The base call's bool result is ignored, so a
				// false return from it does not stop the list properties below from being written.
				base.ConvertULDToCS(DocObject);
				
				// One variable holds each property handle in turn. Every handle is released with
				// ReleaseComObject before the next is fetched, so each wrapper serves a single
				// read or write.
				LabelManager2.DocObjectProperty objProperty;

				//Block Count
				objProperty = DocObject.GetPropertyID(1025);
				objProperty.Value = BlockCount;
				System.Runtime.InteropServices.Marshal.ReleaseComObject(objProperty);

				//Keep Postion Together
				objProperty = DocObject.GetPropertyID(1026);
				objProperty.Value = KeepPositionTogether;
				System.Runtime.InteropServices.Marshal.ReleaseComObject(objProperty);

				//Postion Column
				objProperty = DocObject.GetPropertyID(1027);
				objProperty.Value = PositionColumn;
				System.Runtime.InteropServices.Marshal.ReleaseComObject(objProperty);

				//Min Lines
				objProperty = DocObject.GetPropertyID(1028);
				objProperty.Value = MinLines;
				System.Runtime.InteropServices.Marshal.ReleaseComObject(objProperty);

				//Column Separator
				objProperty = DocObject.GetPropertyID(1029);
				objProperty.Value = ColumnSeparator;
				System.Runtime.InteropServices.Marshal.ReleaseComObject(objProperty);

				//Line Separator
				objProperty = DocObject.GetPropertyID(1030);
				objProperty.Value = LineSeparator;
				System.Runtime.InteropServices.Marshal.ReleaseComObject(objProperty);

				//Tab
				objProperty = DocObject.GetPropertyID(1031);
				objProperty.Value = Tab;
				System.Runtime.InteropServices.Marshal.ReleaseComObject(objProperty);

				//Line Separator Style
				objProperty = DocObject.GetPropertyID(1032);
				objProperty.Value = LineSeparatorStyle;
				System.Runtime.InteropServices.Marshal.ReleaseComObject(objProperty);

				//Line Separator Width
				objProperty = DocObject.GetPropertyID(1033);
				objProperty.Value = LineSeparatorWidth;
				System.Runtime.InteropServices.Marshal.ReleaseComObject(objProperty);

				//Line Separator Pattern Name
				objProperty = DocObject.GetPropertyID(1035);
				// The ID sequence skips 1034 and continues at 1035, in both this method and the
				// reading one.
				objProperty.Value = LineSeparatorPatternName;
				System.Runtime.InteropServices.Marshal.ReleaseComObject(objProperty);

				//Back Color
				objProperty = DocObject.GetPropertyID(1036);
				// The stored colour string is turned into the integer form the property receives.
				objProperty.Value = Converter.Color.RGBToIntColor(LineSeparatorBackColor);
				System.Runtime.InteropServices.Marshal.ReleaseComObject(objProperty);

				//Line Height
				objProperty = DocObject.GetPropertyID(1037);
				objProperty.Value = LineHeight;
				System.Runtime.InteropServices.Marshal.ReleaseComObject(objProperty);

				//Margin 1st line
				objProperty = DocObject.GetPropertyID(1038);
				objProperty.Value = Margin1stLine;
				System.Runtime.InteropServices.Marshal.ReleaseComObject(objProperty);

				//Margin
				objProperty = DocObject.GetPropertyID(1039);
				objProperty.Value = Margin;
				System.Runtime.InteropServices.Marshal.ReleaseComObject(objProperty);
				

				// Locked comes from the base ShapeSettings flag, mapped to 1 or 0. It runs after
				// all list properties, so an exception earlier in the sequence leaves it
				// unchanged.
				DocObject.Locked = this.ShapeSettings.IsLocked ? 1 : 0;
			}
			catch (Exception ex)
			{
				// Properties written before the failure keep their new values, because nothing is
				// rolled back.
				DorroNia.AlertMessageBox.Show(ex.Message);
				return false; 
			}
			return true;			
		}

		public bool ConvertCSToULD(LabelManager2.DocObject DocObject)
		{
			try
			{
				base.ConvertCSToULD(DocObject);
                
				LabelManager2.DocObjectProperty objProperty;
				//BlockCount
				objProperty = DocObject.GetPropertyID(1025);
				// Each Value is unboxed with a direct cast. A boxed value whose runtime type
				// differs from the cast type throws InvalidCastException and ends the read at that
				// property.
				BlockCount = (int)objProperty.Value;		
				System.Runtime.InteropServices.Marshal.ReleaseComObject(objProperty);
				
				//KeepPositionTogether
				objProperty = DocObject.GetPropertyID(1026);
				KeepPositionTogether = (bool)objProperty.Value;
				System.Runtime.InteropServices.Marshal.ReleaseComObject(objProperty);
				
				//PositionColumn
				objProperty = DocObject.GetPropertyID(1027);
				PositionColumn = (int)objProperty.Value;
				System.Runtime.InteropServices.Marshal.ReleaseComObject(objProperty);
				
				//MinLines
				objProperty = DocObject.GetPropertyID(1028);
				MinLines = (int)objProperty.Value;
				System.Runtime.InteropServices.Marshal.ReleaseComObject(objProperty);
				
				//ColumnSeparator
				objProperty = DocObject.GetPropertyID(1029);
				// A null Value casts to a null string without error, unlike the int and bool
				// unboxing casts.
				ColumnSeparator = (string)objProperty.Value;
				System.Runtime.InteropServices.Marshal.ReleaseComObject(objProperty);
				
				//LineSeparator
				objProperty = DocObject.GetPropertyID(1030);
				LineSeparator = (string)objProperty.Value;
				System.Runtime.InteropServices.Marshal.ReleaseComObject(objProperty);
				
				//Tab
				objProperty = DocObject.GetPropertyID(1031);
				Tab = (string)objProperty.Value;
				System.Runtime.InteropServices.Marshal.ReleaseComObject(objProperty);

				//LineSeparatorStyle
				objProperty = DocObject.GetPropertyID(1032);
				LineSeparatorStyle = (ShapeSettings.EnumDashStyle)objProperty.Value;
				System.Runtime.InteropServices.Marshal.ReleaseComObject(objProperty);
				
				//LineSeparatorWidth
				objProperty = DocObject.GetPropertyID(1033);
				LineSeparatorWidth = (int)objProperty.Value;
				System.Runtime.InteropServices.Marshal.ReleaseComObject(objProperty);

				//LineSeparatorPatternName
				objProperty = DocObject.GetPropertyID(1035);
				LineSeparatorPatternName = (string)objProperty.Value;
				System.Runtime.InteropServices.Marshal.ReleaseComObject(objProperty);

				//LineSeparatorBackColor
				objProperty = DocObject.GetPropertyID(1036);
				// The integer colour is converted back into the string form that ConvertULDToCS
				// expects.
				LineSeparatorBackColor = Converter.Color.IntColorToRGB((int)objProperty.Value);
				System.Runtime.InteropServices.Marshal.ReleaseComObject(objProperty);
				
				//LineHeight
				objProperty = DocObject.GetPropertyID(1037);
				LineHeight = (int)objProperty.Value;
				System.Runtime.InteropServices.Marshal.ReleaseComObject(objProperty);

				//Margin1stLine
				objProperty = DocObject.GetPropertyID(1038);
				Margin1stLine = (int)objProperty.Value;
				System.Runtime.InteropServices.Marshal.ReleaseComObject(objProperty);

				//Margin
				objProperty = DocObject.GetPropertyID(1039);
				Margin = (int)objProperty.Value;
				System.Runtime.InteropServices.Marshal.ReleaseComObject(objProperty);
								
			}
			catch (Exception ex)
			{
				// Fields read before the failure keep their new values, and the remaining ones
				// keep their previous values.
				DorroNia.AlertMessageBox.Show(ex.Message);
				return false; 
			}
			return true;			
		}
		#endregion
	}
}
