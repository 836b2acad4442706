/*
 * Copies database connection settings between this holder and a LabelManager2 database object, in
 * either direction. ConvertCSToULD records whether the object is open, plus its connection string,
 * query string and query file name. ConvertULDToCS closes the target and reopens it from those
 * fields only when State is Open. Both methods show any exception message in an alert box and
 * return false.
 */
using System;

namespace Converter
{
	public class Database
	{
		#region "internal member"
		public string Name;
		public enum EnumState
		{
			NotOpen,
			Open
		}
		public EnumState State;
		public string ConnectionString;
		public string QueryString;
		public string QueryFileName;
		#endregion

		#region "Constructor"
		public Database()
		{

		}
		#endregion

		#region "internal method"
		public bool ConvertULDToCS(LabelManager2.Database CsDatabase)
		{
			try
			{	
				CsDatabase.Close();
				CsDatabase.CreatingVariables = false;
				
				if(State == EnumState.Open)
				{
					// A null QueryFileName selects OpenODBC with the connection string and query.
					// ConvertCSToULD stores null whenever the object reports an empty file name,
					// so this test matches that mapping.
					if(QueryFileName == null)
					{
						CsDatabase.OpenODBC(ConnectionString,QueryString);
					}					
					else
					{
						CsDatabase.OpenQuery(QueryFileName);
					}
				}
			}
			catch(Exception ex)
			{
				DorroNia.AlertMessageBox.Show(ex.Message);
				return false;
			}
			return true;
		}

		public bool ConvertCSToULD(LabelManager2.Database CsDatabase)
		{
			try
			{
				if(CsDatabase.IsOpen)
				{
					State = EnumState.Open;
				}
				else
				{
					State = EnumState.NotOpen;
				}
				ConnectionString = CsDatabase.ConnectionString;
				QueryString = CsDatabase.QueryString;
				if(CsDatabase.QueryFileName!=string.Empty)
				{
					QueryFileName = CsDatabase.QueryFileName;
				}
				else
				{
					QueryFileName = null;
				}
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
