/*
 * Converts a whole LabelManager2.Document in both directions, one section at a time: general,
 * page, database, variables and objects. It can also write the result out as XML with
 * XmlSerializer. Both conversions fetch the Format, Database, Variables and DocObjects wrappers
 * first, pass them to the section converters, and release all four at the end. When writing to
 * COM, null sections are skipped and the section results are not checked.
 */
using System;
using System.Xml;
using System.Xml.Serialization;
using System.IO;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace Converter
{
	/// <summary>
	/// Summary description for LabelDocument.
	/// This is the object that must be serialized to
	/// generate the ULD file.
	/// </summary>
	public class LabelDocument
	{

		[XmlAttribute]
		public string Name;
		public General General;
		public Page Page;
		public List<Database> Databases;
		public Variables Variables;
		public Objects Objects;



		public LabelDocument(){
			
		}

		public bool ConvertULDToCS(LabelManager2.Document CsDoc)
		{
			// These four wrappers are fetched once, so each can be released explicitly after every
			// section that needs it has finished.
			LabelManager2.Format CsDocFormat = CsDoc.Format;
			LabelManager2.Database CsDocDatabase = CsDoc.Database;
			LabelManager2.Variables CsDocVariables = CsDoc.Variables;
			LabelManager2.DocObjects CsDocObjects = CsDoc.DocObjects;

			if(this.General != null){
				this.General.ConvertULDToCS(CsDoc);
			}
			if(this.Page != null){
				this.Page.ConvertULDToCS(CsDoc, CsDocFormat);
			}
			if(this.Databases != null){
				// Only the first Database is applied; any further entries in the list are ignored.
				if(this.Databases.Count > 0){
					this.Databases[0].ConvertULDToCS(CsDocDatabase);
				}
			}
			if(this.Variables != null){
				this.Variables.ConvertULDToCS(CsDocVariables);
			}
			if(this.Objects != null){
				this.Objects.ConvertULDToCS(CsDocObjects);
			}
			
			Marshal.ReleaseComObject(CsDocFormat);
			Marshal.ReleaseComObject(CsDocDatabase);
			Marshal.ReleaseComObject(CsDocVariables);
			Marshal.ReleaseComObject(CsDocObjects);

			return true;
		}

		/// <summary>
		/// Every section is rebuilt from the document.
		/// </summary>
		public bool ConvertCSToULD(LabelManager2.Document CsDoc)
		{
			LabelManager2.Format CsDocFormat = CsDoc.Format;
			LabelManager2.Database CsDocDatabase = CsDoc.Database;
			LabelManager2.Variables CsDocVariables = CsDoc.Variables;
			LabelManager2.DocObjects CsDocObjects = CsDoc.DocObjects;

			Name = CsDoc.Name;
			
			this.General = new General();
			this.General.ConvertCSToULD(CsDoc);
			this.Page = new Page();
			this.Page.ConvertCSToULD(CsDoc, CsDocFormat);
			// After this line the list holds exactly one Database, filled from the document's
			// single Database object.
			this.Databases = new List<Database>{new Database()};
			this.Databases[0].ConvertCSToULD(CsDocDatabase);
			this.Variables = new Variables();
			this.Variables.ConvertCSToULD(CsDocVariables);
			this.Objects = new Objects();
			this.Objects.ConvertCSToULD(CsDocObjects);
			Marshal.ReleaseComObject(CsDocFormat);
			Marshal.ReleaseComObject(CsDocDatabase);
			Marshal.ReleaseComObject(CsDocVariables);
			Marshal.ReleaseComObject(CsDocObjects);
			return true;
		}
		
		public void WriteUld( string uldFilePath )
		{
			// Write this document to the ULD file.
			XmlSerializer serializer = new XmlSerializer(typeof(LabelDocument));
			// StreamWriter creates or overwrites the file at the path, writing UTF-8 by default.
			TextWriter writer = new StreamWriter(uldFilePath);
			serializer.Serialize(writer, this);
			writer.Close();
		}

		public void WriteUld(Stream uldStream)
		{
			XmlSerializer serializer = new XmlSerializer(typeof(LabelDocument));
			// The stream is not closed here, so the caller keeps ownership of it.
			serializer.Serialize(uldStream, this);
		}
	}
}
