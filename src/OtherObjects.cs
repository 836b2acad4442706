/*
 * Holds a label's color, list, rich-text and text-art objects and moves them to and from a
 * LabelManager2.DocObjects collection. Writing adds one COM object per item, kind by kind, and
 * lets the item fill it in. Reading walks the whole COM collection once for each kind and keeps
 * only objects of that kind. A collection stays null until the first item of its kind is met, and
 * each COM wrapper is released right after use.
 */
using System;
using System.Xml.Serialization;
using System.Runtime.InteropServices;

namespace Converter{
	/// <summary>
	/// Summary description for OtherObjects.
	/// </summary>
	public class OtherObjects
	{
		public ColorFieldCollection ColorFields;
		public ListFieldCollection ListFields;
		public RichTextFieldCollection RichTextFields;
		public TextArtCollection TextArts;

		public OtherObjects(){
			
		}

		public bool ConvertULDToCS(LabelManager2.DocObjects CsObjects)			
		{
			LabelManager2.DocObject dobj;
			for(int i=0; this.ColorFields != null && i<this.ColorFields.Count; i++){
				// Each new object is named after its index within its own kind. So the first color
				// field and the first list field are both named "0".
				dobj = CsObjects.Add(LabelManager2.enumDocObject.enumDocObject_ColorField, i.ToString());
				this.ColorFields[i].ConvertULDToCS(dobj);
				Marshal.ReleaseComObject(dobj);
			}
			for(int i=0; this.ListFields != null && i<this.ListFields.Count; i++){
				dobj = CsObjects.Add(LabelManager2.enumDocObject.enumDocObject_ListField, i.ToString());
				this.ListFields[i].ConvertULDToCS(dobj);
				Marshal.ReleaseComObject(dobj);
			}
			for(int i=0; this.RichTextFields != null && i<this.RichTextFields.Count; i++){
				dobj = CsObjects.Add(LabelManager2.enumDocObject.enumDocObject_RichText, i.ToString());
				this.RichTextFields[i].ConvertULDToCS(dobj);
				Marshal.ReleaseComObject(dobj);
			}
			for(int i=0; this.TextArts != null && i<this.TextArts.Count; i++){
				dobj = CsObjects.Add(LabelManager2.enumDocObject.enumDocObject_TextArt, i.ToString());
				this.TextArts[i].ConvertULDToCS(dobj);
				Marshal.ReleaseComObject(dobj);
			}

			return true;
		}

		public bool ConvertCSToULD(LabelManager2.DocObjects CsObjects)			
		{
			LabelManager2.DocObject dobj;
			// COM items are numbered from 1, hence Item(i+1). For a collection of 5 objects this
			// reads items 1 to 5.
			for(int i=0; i<CsObjects.Count; i++){
				dobj = CsObjects.Item(i+1);
				if(dobj.Type == LabelManager2.enumDocObject.enumDocObject_ColorField){
					// The ColorField is added even when its conversion returns false, so it may be
					// only partly filled.
					ColorField cf = new ColorField();
					cf.ConvertCSToULD(dobj);
					if(this.ColorFields == null){
						this.ColorFields = new ColorFieldCollection();
					}
					this.ColorFields.Add(cf);
				}
				Marshal.ReleaseComObject(dobj);
			}
			// Each pass walks the full collection again, so the items of each kind end up in
			// document order.
			for(int i=0; i<CsObjects.Count; i++){
				dobj = CsObjects.Item(i+1);
				if(dobj.Type == LabelManager2.enumDocObject.enumDocObject_ListField){
					ListField lf = new ListField();
					lf.ConvertCSToULD(dobj);
					if(this.ListFields == null){
						this.ListFields = new ListFieldCollection();
					}
					this.ListFields.Add(lf);
				}
				Marshal.ReleaseComObject(dobj);
			}
			for(int i=0; i<CsObjects.Count; i++){
				dobj = CsObjects.Item(i+1);
				if(dobj.Type == LabelManager2.enumDocObject.enumDocObject_RichText){
					RichTextField rtf = new RichTextField();
					rtf.ConvertCSToULD(dobj);
					if(this.RichTextFields == null){
						this.RichTextFields = new RichTextFieldCollection();
					}
					this.RichTextFields.Add(rtf);
				}
				Marshal.ReleaseComObject(dobj);
			}
			for(int i=0; i<CsObjects.Count; i++){
				dobj = CsObjects.Item(i+1);
				if(dobj.Type == LabelManager2.enumDocObject.enumDocObject_TextArt){
					TextArt ta = new TextArt();
					ta.ConvertCSToULD(dobj);
					if(this.TextArts == null){
						this.TextArts = new TextArtCollection();
					}
					this.TextArts.Add(ta);
				}
				Marshal.ReleaseComObject(dobj);
			}

			return true;
		}

	}
}
