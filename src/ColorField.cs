/*
 * Maps a color-field label object between its serialized fields and a LabelManager2 document
 * object. Both directions first run the base OtherObject conversion and then visit property IDs
 * 769 through 775 in the same order, so the two methods must change together. Each property
 * wrapper is released before Prop moves on. Any exception shows its message in an alert box and
 * makes the method return false.
 */
using System;
using System.Xml.Serialization;
using System.Drawing;
using System.Runtime.InteropServices;

namespace Converter{
	public class ColorField : Converter.OtherObject
	{
		/// <summary>
		/// The numeric values 0 to 8 go through property 775 as they are, so reordering the members
		/// changes what is stored.
		/// </summary>
		public enum EnumAlign 
		{
			TopLeft = 0,
			TopCenter = 1,
			TopRight = 2,
			CenterLeft = 3,
			Center = 4,
			CenterRight = 5,
			BottomLeft = 6,
			BottomCenter = 7,
			BottomRight = 8,

		}

		public string FileName;
		public bool UseOutline;
		public int OutlineWidth;
		/// <summary>
		/// Held as an RGB string; Color.RGBToIntColor turns it into an integer color on the way
		/// out, and IntColorToRGB turns it back on the way in.
		/// </summary>
		public string OutlineColor;
		public string OutlinePatternName;
		public string OutlinePatternBackColor;
		public EnumAlign Alignment;

		public ColorField()
		{
			
		}

		public bool ConvertULDToCS(LabelManager2.DocObject DocObject)
		{
			try{
				base.ConvertULDToCS(DocObject);

				LabelManager2.DocObjectProperty Prop = DocObject.GetPropertyID(769);
				Prop.Value = this.FileName;
				Marshal.ReleaseComObject(Prop);

				Prop = DocObject.GetPropertyID(770);
				Prop.Value = this.UseOutline;
				Marshal.ReleaseComObject(Prop);

				Prop = DocObject.GetPropertyID(771);
				Prop.Value = this.OutlineWidth;
				Marshal.ReleaseComObject(Prop);

				Prop = DocObject.GetPropertyID(772);
				Prop.Value = Color.RGBToIntColor(this.OutlineColor);
				Marshal.ReleaseComObject(Prop);

				Prop = DocObject.GetPropertyID(773);
				Prop.Value = this.OutlinePatternName;
				Marshal.ReleaseComObject(Prop);

				Prop = DocObject.GetPropertyID(774);
				Prop.Value = Color.RGBToIntColor(this.OutlinePatternBackColor);
				Marshal.ReleaseComObject(Prop);

				Prop = DocObject.GetPropertyID(775);
				Prop.Value = this.Alignment;
				Marshal.ReleaseComObject(Prop);

				// The lock flag comes from the inherited ShapeSettings and is stored as 1 or 0.
				DocObject.Locked = ( this.ShapeSettings.IsLocked==true )?1:0;

			}catch(Exception e){
				DorroNia.AlertMessageBox.Show(e.Message);
				return false;
			}

			return true;
		}

		public bool ConvertCSToULD(LabelManager2.DocObject DocObject)
		{
			try{

				base.ConvertCSToULD(DocObject);

				LabelManager2.DocObjectProperty Prop = DocObject.GetPropertyID(769);
				// Each cast expects the property to hold that exact type. A mismatch throws before
				// the remaining fields are read, and the fields already assigned keep their new
				// values.
				this.FileName = (string)Prop.Value;
				Marshal.ReleaseComObject(Prop);

				Prop = DocObject.GetPropertyID(770);
				this.UseOutline = (bool)Prop.Value;
				Marshal.ReleaseComObject(Prop);

				Prop = DocObject.GetPropertyID(771);
				this.OutlineWidth = (int)Prop.Value;
				Marshal.ReleaseComObject(Prop);

				Prop = DocObject.GetPropertyID(772);
				this.OutlineColor = Color.IntColorToRGB((int)Prop.Value);
				Marshal.ReleaseComObject(Prop);

				Prop = DocObject.GetPropertyID(773);
				this.OutlinePatternName = (string)Prop.Value;
				Marshal.ReleaseComObject(Prop);

				Prop = DocObject.GetPropertyID(774);
				this.OutlinePatternBackColor = Color.IntColorToRGB((int)Prop.Value);
				Marshal.ReleaseComObject(Prop);

				Prop = DocObject.GetPropertyID(775);
				this.Alignment = (EnumAlign)Prop.Value;
				Marshal.ReleaseComObject(Prop);

			}catch(Exception e){
				DorroNia.AlertMessageBox.Show(e.Message);
				return false;
			}
			return true;
		}
	}
}
