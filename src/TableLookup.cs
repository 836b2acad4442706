/*
 * Holds a table-lookup definition and copies it to and from a LabelManager2 TableLookup. Writing
 * sets the name, the output and the optional counter settings through the object cast to Counter.
 * It then sets database type, source, table and result field, then either a query or the
 * search-field keys, and finally calls Connect. Reading builds new Output and CounterSettings
 * objects, creates one SearchField per comma-separated key, and copies the other fields back.
 * Failures show an alert and return false.
 */
using System;
using System.Xml.Serialization;
using System.Collections.Generic;

namespace Converter
{
	public class TableLookup
	{	
		#region "internal attribute"
		[XmlAttribute]
		public string Name;
		public Output Output;
		public CounterSettings CounterSettings;
		public List<SearchField> SearchFields;
		public bool IsCounter;
		public enum EnumDatabaseType
		{
			ODBC,
			OLEDB
		}
		public EnumDatabaseType DatabaseType;
		public string DatabaseSource;
		public string TableName;
		public string OutputField;
		public string Query;
		#endregion
		#region "Constructor"
		public TableLookup()
		{
		}
		#endregion

		#region "internal method"
		public bool ConvertULDToCS(LabelManager2.TableLookup CsTableLookup)
		{
			try
			{
				CsTableLookup.Name = Name;
				Output.ConvertULDToCS((LabelManager2.Counter)CsTableLookup);
				// Counter settings are written only when IsCounter is true. Reading always fills
				// CounterSettings, whatever CounterUse holds.
				if(IsCounter)
				{
					CsTableLookup.CounterUse = 1;
					CounterSettings.ConvertULDToCS((LabelManager2.Counter)CsTableLookup);
				}
				else
				{
					CsTableLookup.CounterUse = 0;
				}
				// Only the two declared values are mapped. Any other value cast into the enum
				// leaves the target's database type as it was.
				if(DatabaseType == EnumDatabaseType.ODBC)
				{
					CsTableLookup.DatabaseType = LabelManager2.enumDatabaseType.odbc;
				}
				if(DatabaseType == EnumDatabaseType.OLEDB)
				{
					CsTableLookup.DatabaseType = LabelManager2.enumDatabaseType.oledb;
				}
				CsTableLookup.DatabaseSource = DatabaseSource;
				CsTableLookup.TableName = TableName;
				CsTableLookup.ResultField = OutputField;

				// A non-empty Query takes precedence, and no search-field keys are added. With an
				// empty Query, SearchFields must be non-null or the loop throws.
				if(!string.IsNullOrEmpty(Query))
				{
					CsTableLookup.Query = Query;
				}	
				else
				{
					for(int i=0;i < SearchFields.Count;i++)
					{
						SearchFields[i].ConvertULDToCS(CsTableLookup);
					}
				}

				// Connect is called last, after the query or keys are in place.
				CsTableLookup.Connect();
			}
			catch(Exception ex)
			{
				DorroNia.AlertMessageBox.Show(ex.Message);
				return false;
			}
			return true;
		}

		public bool ConvertCSToULD(LabelManager2.TableLookup CsTableLookup)
		{
			try
			{
				Name = CsTableLookup.Name;
				Output = new Output();
				Output.ConvertCSToULD((LabelManager2.Counter)CsTableLookup);
				CounterSettings = new CounterSettings();
				CounterSettings.ConvertCSToULD((LabelManager2.Counter)CsTableLookup);
				
				int begin  = -1;
				int cont = 0;
				string key = CsTableLookup.Keys;
				// The key count is the number of commas plus one. For example, "a,b,c" gives 1 + 2
				// = 3 search fields, and an empty Keys string gives 0.
				if(key != string.Empty)
				{
					cont = 1;
				}
				while((begin = key.IndexOf(",",begin+1))!=-1)
				{	
					cont ++;
				}
				SearchFields = new List<SearchField>();
				for(int i=0;i < cont;i++)
				{
					SearchField tField = new SearchField();
					tField.ConvertCSToULD(CsTableLookup,i);
					SearchFields.Add(tField);
				}
				IsCounter = CsTableLookup.CounterUse == 0 ? false : true;
				//DatabaseType
				if(CsTableLookup.DatabaseType==LabelManager2.enumDatabaseType.odbc)
				{
					DatabaseType = EnumDatabaseType.ODBC;
				}
				else if(CsTableLookup.DatabaseType==LabelManager2.enumDatabaseType.oledb)
				{
					DatabaseType = EnumDatabaseType.OLEDB;
				}
				DatabaseSource = CsTableLookup.DatabaseSource;
				TableName = CsTableLookup.TableName;
				OutputField = CsTableLookup.ResultField;
				Query = CsTableLookup.Query;
			}
			catch(Exception ex)
			{
				DorroNia.AlertMessageBox.Show(ex.Message);
				return false;
			}	
			return true;
		}
		#endregion
	}
}
