/*
 * Holds date field settings and copies them to and from a LabelManager2 DateTime object. Device
 * and IncludeInLogFile are bools here but integers on the COM side. Writing maps true and false to
 * 1 and 0, and reading treats any nonzero value as true. Errors are shown in an alert box and
 * reported by a false return.
 */
using System;
using System.Xml.Serialization;

namespace Converter
{
	public class Date
	{	
		#region "internal attribute"
		[XmlAttribute]
		public string Name;
		public bool Device;
		public string Format;
		public int OffsetValue;
		public string OffsetVariableName;
		public int OffsetUnit;
		public bool IncludeInLogFile;
		#endregion

		#region "Constructor"
		
		public Date()
		{
		}

		#endregion

		#region "internal method"

		/// <summary>
		/// Errors are shown and false is returned.
		/// </summary>
		public bool ConvertULDToCS(LabelManager2.DateTime CsDate)
		{
			try
			{
				CsDate.Name = Name;
				if(Device)
				{ 
					CsDate.Device = 1;
				}
				else
				{
					CsDate.Device = 0;
				}
				CsDate.Format = Format;
				CsDate.OffsetValue = OffsetValue;
				CsDate.OffsetVariableName = OffsetVariableName;
				// The cast narrows the int to short. In an unchecked context an out-of-range value
				// keeps only its low 16 bits, so 70000 becomes 4464.
				CsDate.OffsetUnit = (short)OffsetUnit;
				if(IncludeInLogFile)
				{
					CsDate.IncludeInLogFile = 1;
				}
				else
				{
					CsDate.IncludeInLogFile = 0;
				}
			}
			catch(Exception ex)
			{
				DorroNia.AlertMessageBox.Show(ex.Message);
				return false;
			}
			return true;
		}

		public bool ConvertCSToULD(LabelManager2.DateTime CsDate)
		{
			try
			{
				Name = CsDate.Name;
				Device = CsDate.Device == 0 ? false : true;
				Format = CsDate.Format;
				OffsetValue = CsDate.OffsetValue;
				OffsetVariableName = CsDate.OffsetVariableName;
				OffsetUnit = CsDate.OffsetUnit;
				IncludeInLogFile = CsDate.IncludeInLogFile == 0 ? false : true;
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
