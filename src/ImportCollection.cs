/*
 * Wraps CollectionBase as a typed list of Import items and adds lookup by Name.
 */
using System;
using System.Collections;

namespace Converter
{

	public class ImportCollection : CollectionBase
	{

		public Import this[ int index ] {
			get {
				return( (Import) List[index] );
			}
			set {
				List[index] = value;
			}
		}

		/// <summary>
		/// Get returns the first Import with a matching Name, or null. Set replaces every match and
		/// adds nothing when there is none.
		/// </summary>
		public Import this[ string Name ] {
			get {
				for (int i = 0; i < this.List.Count; i++){
					if (((Import)this.List[i]).Name == Name){
						return ( (Import) this.List[i] );
					}
				}
				return null;
			}
			set {
				for (int i = 0; i < this.List.Count; i++){
					if (((Import)this.List[i]).Name == Name){
						this.List[i] = value;
					}					
				}
			}
		}

		public int Add( Import value )
		{
			return( List.Add( value ) );
		}

		public int IndexOf( Import value )
		{
			return( List.IndexOf( value ) );
		}

		public void Insert( int index, Import value )
		{
			List.Insert( index, value );
		}

		public void Remove( Import value )
		{
			List.Remove( value );
		}
	}
}
