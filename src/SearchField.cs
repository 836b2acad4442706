/*
 * Holds one lookup key, a table field paired with a variable name, and moves it to or from a
 * LabelManager2 TableLookup. Writing adds the pair with AddKey. Reading picks one key out of the
 * lookup's comma-separated Keys string.
 */
using System;

namespace Converter
{
	public class SearchField
	{	
		#region "internal attribute"
		public string TableField;
		public string VariableName;
		#endregion
		#region "Constructor"
		public SearchField()
		{

		}
		#endregion

		#region "internal method"
		public bool ConvertULDToCS(LabelManager2.TableLookup TableLookup)
		{
			TableLookup.AddKey(TableField,VariableName);
			return true;
		}

		public bool ConvertCSToULD(LabelManager2.TableLookup TableLookup,int nNumSearchField)
		{
			int begin  = -1;
			string keys = TableLookup.Keys;
			string substringkey = null;
			// Runs nNumSearchField + 1 times, so index 0 takes the first segment. Past the last
			// comma, IndexOf returns -1 and Substring(0) keeps keys whole, so further passes
			// repeat the last segment.
			for(int i = 0;i <= nNumSearchField;i++)
			{
				begin = keys.IndexOf(",");
				if(begin == -1)
				{
					substringkey = keys;
				}
				else
				{
					substringkey = keys.Substring(0,begin);
				}
				keys = keys.Substring(begin+1);
			}
			// Text before the first '=' is the table field and the rest is the variable, each with
			// its first and last character dropped: "xFx=yVy" yields F and V.
			begin = substringkey.IndexOf("=",0);
			string substringTableField = substringkey.Substring(0,begin);
			string substringVariable = substringkey.Substring(begin+1);	
			TableField = substringTableField.Substring(1,substringTableField.Length-2);
			VariableName = substringVariable.Substring(1,substringVariable.Length-2);
			return true;
		}
		#endregion
	}
}
