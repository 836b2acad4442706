/*
 * Wraps CollectionBase as a typed list of Counter items and adds lookup by Name.
 */
using System;
using System.Collections;

namespace Converter
{

	public class CounterCollection : CollectionBase
	{

		public Counter this[ int index ] {
			get {
				return( (Counter) List[index] );
			}
			set {
				List[index] = value;
			}
		}

		/// <summary>
		/// Get returns the first Counter whose Name matches, or null. Set overwrites every match
		/// and does nothing when no Name matches.
		/// </summary>
		public Counter this[ string Name ] {
			get {
				for (int i = 0; i < this.List.Count; i++){
					if (((Counter)this.List[i]).Name == Name){
						return ( (Counter) this.List[i] );
					}
				}
				return null;
			}
			set {
				for (int i = 0; i < this.List.Count; i++){
					if (((Counter)this.List[i]).Name == Name){
						this.List[i] = value;
					}					
				}
			}
		}

		public int Add( Counter value )
		{
			return( List.Add( value ) );
		}

		public int IndexOf( Counter value )
		{
			return( List.IndexOf( value ) );
		}

		public void Insert( int index, Counter value )
		{
			List.Insert( index, value );
		}

		public void Remove( Counter value )
		{
			List.Remove( value );
		}
	}
}
