/*
 * Converts an image label object between its serialized fields and a LabelManager2.Image, after
 * the base Object conversion has run. The two flip flags are packed into one EnumMirror value,
 * integer flags become bools and back, and ResizingMode travels as its number. Any exception shows
 * its message in an alert box and returns false.
 */
using System;
using System.Xml.Serialization;

namespace Converter
{
	public class Image : Converter.Object
	{
		public enum EnumMirror 
		{
			None = 0,
			Horizontal = 1,
			Vertical = 2,
			HorizontalVertical = 3
		}
		public enum EnumResizing 
		{
			NonResizable = 0,
			Stretchable = 1,
			FixedRatio = 2
		}

		public int Brigthness;
		public int Contrast;
		public int NumberColors;
		public int ReductionMethod;
		public EnumMirror Mirror;
		public EnumResizing ResizingMode;
		public Boolean Negative;
		public string FileName;
		public string VariableName;

		public Image(){
					
		}
				
		public bool ConvertULDToCS(LabelManager2.Image CsImage)
		{
			try{

				base.ConvertULDToCS(CsImage);
				CsImage.Brightness = (short)Brigthness;
				CsImage.Contrast = (short)Contrast;
				CsImage.NumColors = NumberColors;
				CsImage.Method = ReductionMethod;
				// Mirror is split into two flip flags. For example, HorizontalVertical sets both
				// to 1, Vertical sets only VertFlip, and None clears both.
				if(this.Mirror == EnumMirror.HorizontalVertical){
					CsImage.HorzFlip = 1;
					CsImage.VertFlip = 1;
				}else if(this.Mirror == EnumMirror.Horizontal){
					CsImage.HorzFlip = 1;
					CsImage.VertFlip = 0;
				}else if(this.Mirror == EnumMirror.Vertical){
					CsImage.HorzFlip = 0;
					CsImage.VertFlip = 1;
				}else{
					CsImage.HorzFlip = 0;
					CsImage.VertFlip = 0;
				}
				// The enum's number (0, 1 or 2) is stored as it is, and the reverse cast at the
				// read side accepts whatever number comes back.
				CsImage.Ratio = (short)ResizingMode;
				if(this.Negative == true){
					CsImage.Negative = 1;
				}else{
					CsImage.Negative = 0;
				}
				CsImage.FileName = this.FileName;
				// An empty name leaves the COM object's VariableName untouched. A null name is
				// still assigned, because only string.Empty is tested.
				if(this.VariableName != string.Empty){
					CsImage.VariableName = this.VariableName;
				}
			}catch(Exception e){
				DorroNia.AlertMessageBox.Show(e.Message);
				return false;
			}

			return true;
		}

		public bool ConvertCSToULD(LabelManager2.Image CsImage)
		{
			try{

				base.ConvertCSToULD(CsImage);
				Brigthness	=	CsImage.Brightness;
				Contrast	=	CsImage.Contrast;
				NumberColors	=	CsImage.NumColors;
				ReductionMethod	=	CsImage.Method;
				// The case with both flags set is tested first, so HorzFlip 1 and VertFlip 1 read
				// back as HorizontalVertical and not as Horizontal.
				if(CsImage.HorzFlip!=0 && CsImage.VertFlip!=0){
					Mirror	=	EnumMirror.HorizontalVertical;
				}else if(CsImage.HorzFlip!=0){
					Mirror	=	EnumMirror.Horizontal;
				}else if(CsImage.VertFlip!=0){
					Mirror	=	EnumMirror.Vertical;
				}else{
					Mirror	=	EnumMirror.None;
				}
				ResizingMode	=	(EnumResizing)CsImage.Ratio;
				Negative	=	( CsImage.Negative==0 )?false:true;
				FileName	=	CsImage.FileName;
				VariableName	=	CsImage.VariableName;
				CsImage.Locked = ( this.ShapeSettings.IsLocked==true )?1:0;
				
			}catch(Exception e){
				DorroNia.AlertMessageBox.Show(e.Message);
				return false;
			}

			return true;
		}
	}
}
