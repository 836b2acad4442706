/*
 * Wraps CollectionBase as a typed list of Image items and adds lookup by Name.
 */
using System;
using System.Collections;

namespace Converter
{

	public class ImageCollection : CollectionBase
	{

		public Image this[ int index ] {
			get {
				return( (Image) List[index] );
			}
			set {
				List[index] = value;
			}
		}

		/// <summary>
		/// Get returns the first Image with a matching Name, or null. Set replaces every match and
		/// adds nothing when there is none.
		/// </summary>
		public Image this[ string Name ] {
			get {
				for (int i = 0; i < this.List.Count; i++){
					if (((Image)this.List[i]).Name == Name){
						return ( (Image) this.List[i] );
					}
				}
				return null;
			}
			set {
				for (int i = 0; i < this.List.Count; i++){
					if (((Image)this.List[i]).Name == Name){
						this.List[i] = value;
					}					
				}
			}
		}

		public int Add( Image value )
		{
			return( List.Add( value ) );
		}

		public int IndexOf( Image value )
		{
			return( List.IndexOf( value ) );
		}

		public void Insert( int index, Image value )
		{
			List.Insert( index, value );
		}

		public void Remove( Image value )
		{
			List.Remove( value );
		}
	}
}
