/*
 * A typed list of Date objects built on CollectionBase, looked up either by position or by Name.
 */
using System;
using System.Collections;

namespace Converter
{
	public class DateCollection : System.Collections.CollectionBase
	{		  
		public Date this[int index]
		{
			get
			{
				return((Date)List[index]);
			}
			set
			{
				List[index] = value;
			}
		}

		public Date this[string Name]
		{
			get
			{
				// Linear search that returns the first Date whose Name equals the key, or null
				// when none match.
				for(int i=0;i<List.Count;i++)
				{
					if(((Date)List[i]).Name == Name)
					{
						return((Date)List[i]);
					}
				}
				return null;
			}
			set
			{
				// Replaces every entry whose Name matches, not just the first. When nothing
				// matches, the value is not added.
				for(int i=0;i<List.Count;i++)
				{
					if(((Date)List[i]).Name == Name)
					{
						List[i] = value;
					}
				}
			}
		}

		public int Add(Date value)
		{
			return(List.Add(value));
		}

		public int IndexOf(Date value)
		{
			return (List.IndexOf(value));
		}

		public void Insert(int index, Date value)
		{
			List.Insert(index, value);
		}

		public void Remove(Date value)
		{
			List.Remove(value);
		}
	}
}
