/*
 * A typed list of ListField objects built on CollectionBase, indexed by position or looked up by
 * the Name they inherit.
 */
using System;
using System.Collections;

namespace Converter
{
	public class ListFieldCollection : System.Collections.CollectionBase
	{		  
		public ListField this[int index]
		{
			get
			{
				return((ListField)List[index]);
			}
			set
			{
				List[index] = value;
			}
		}

		public ListField this[string Name]
		{
			get
			{
				// Scans in order and returns the first ListField with an equal Name. It returns
				// null when there is no match.
				for(int i=0;i<List.Count;i++)
				{
					if(((ListField)List[i]).Name == Name)
					{
						return((ListField)List[i]);
					}
				}
				return null;
			}
			set
			{
				// Overwrites every entry with a matching Name. A name with no match changes
				// nothing and adds nothing.
				for(int i=0;i<List.Count;i++)
				{
					if(((ListField)List[i]).Name == Name)
					{
						List[i] = value;
					}
				}
			}
		}

		public int Add(ListField value)
		{
			return(List.Add(value));
		}

		public int IndexOf(ListField value)
		{
			return (List.IndexOf(value));
		}

		public void Insert(int index, ListField value)
		{
			List.Insert(index, value);
		}

		public void Remove(ListField value)
		{
			List.Remove(value);
		}
	}
}
