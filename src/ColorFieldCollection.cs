/*
 * Wraps CollectionBase as a typed list of ColorField items and adds lookup by Name.
 */
using System;
using System.Collections;

namespace Converter
{

	public class ColorFieldCollection : CollectionBase
	{

		public ColorField this[ int index ] {
			get {
				return( (ColorField) List[index] );
			}
			set {
				List[index] = value;
			}
		}

		/// <summary>
		/// Both accessors scan in list order. Get returns the first item whose Name matches, or
		/// null when none does. Set replaces every matching item and adds nothing when none match.
		/// </summary>
		public ColorField this[ string Name ] {
			get {
				for (int i = 0; i < this.List.Count; i++){
					if (((ColorField)this.List[i]).Name == Name){
						return ( (ColorField) this.List[i] );
					}
				}
				return null;
			}
			set {
				for (int i = 0; i < this.List.Count; i++){
					if (((ColorField)this.List[i]).Name == Name){
						this.List[i] = value;
					}					
				}
			}
		}

		public int Add( ColorField value )
		{
			return( List.Add( value ) );
		}

		public int IndexOf( ColorField value )
		{
			return( List.IndexOf( value ) );
		}

		public void Insert( int index, ColorField value )
		{
			List.Insert( index, value );
		}

		public void Remove( ColorField value )
		{
			List.Remove( value );
		}
	}
}
