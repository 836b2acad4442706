/*
 * Adds literal Data or a named DataSource on top of the common Object conversion, for label
 * objects such as ColorField. On any exception it shows the message in an alert box and returns
 * false.
 */
using System;
using System.Xml.Serialization;

namespace Converter{
	/// <summary>
	/// Summary description for OtherObject.
	/// </summary>
	public class OtherObject : Converter.Object
	{
		public string Data;
		public string DataSource;

		public OtherObject(){
			
		}

		public bool ConvertULDToCS(LabelManager2.DocObject DocObject)
		{
			try{

				base.ConvertULDToCS(DocObject);
				// A non-empty DataSource wins and Data is not written. Otherwise Data is written,
				// even when it is null.
				if(DataSource != null && DataSource != string.Empty){
					DocObject.DataSourceNames = DataSource;					
				}else{
					DocObject.Data = Data;
				}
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
				// Only one of the two fields is filled on the way back, so the other keeps its
				// previous value.
				if(DocObject.DataSourceNames != null && DocObject.DataSourceNames != string.Empty){
					DataSource = DocObject.DataSourceNames;
				}else{
					Data = DocObject.Data;
				}
			}catch(Exception e){
				DorroNia.AlertMessageBox.Show(e.Message);
				return false;
			}

			return true;
		}
	}
}
