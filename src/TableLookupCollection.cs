/*
 * A typed list of TableLookup objects built on CollectionBase, reachable by position or by Name.
 */
using System;
using System.Collections;

namespace Converter
{
	public class TableLookupCollection : System.Collections.CollectionBase
	{		  
		public TableLookup this[int index]
		{
			get
			{
				return((TableLookup)List[index]);
			}
			set
			{
				List[index] = value;
			}
		}

		public TableLookup this[string Name]
		{
			get
			{
				// Walks the list and returns the first TableLookup whose Name equals the key. It
				// returns null if none does.
				for(int i=0;i<List.Count;i++)
				{
					if(((TableLookup)List[i]).Name == Name)
					{
						return((TableLookup)List[i]);
					}
				}
				return null;
			}
			set
			{
				// Replaces each entry with an equal Name, so duplicate names are all overwritten.
				// An unmatched name leaves the list as it was.
				for(int i=0;i<List.Count;i++)
				{
					if(((TableLookup)List[i]).Name == Name)
					{
						List[i] = value;
					}
				}
			}
		}

		public int Add(TableLookup value)
		{
			return(List.Add(value));
		}

		public int IndexOf(TableLookup value)
		{
			return (List.IndexOf(value));
		}

		public void Insert(int index, TableLookup value)
		{
			List.Insert(index, value);
		}

		public void Remove(TableLookup value)
		{
			List.Remove(value);
		}
	}
}
