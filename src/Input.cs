/*
 * Moves the data-entry settings of a variable between this object and a LabelManager2.Free, and
 * lets PickList handle the pick list. Bool flags map straight across. Required and
 * UpdateAfterPrinting are integer flags on the COM side and are translated to and from 1 and 0. No
 * exception is caught here, so a COM error goes up to the caller instead of turning into false.
 */
using System;
using System.Xml.Serialization;
using System.Runtime.InteropServices;
using LabelManager2;

namespace Converter{
	/// <summary>
	/// Summary description for Input.
	/// </summary>
	public class Input
	{
		public PickList PickList;
		public bool DisplayInFiller;
		public string Prompt;
		public string Mask;
		public bool SkipSpaces;
		public int MinLength;
		public bool MandatoryField;
		public bool UsePickList;
		public bool IsValueFromPickList;
		public bool RestoreAfterPrinting;
		public bool ClearAfterPrinting;
		public bool UpdateAfterPrinting;

		public Input()
		{
			
		}

		/// <summary>
		/// Give values of this instance to dest com object
		/// </summary>
		/// <param name="CsFree">dest com object</param>
		/// <returns></returns>
		public bool ConvertULDToCS(LabelManager2.Free CsFree)
		{
			CsFree.DisplayInForm = this.DisplayInFiller;
			CsFree.FormPrompt = this.Prompt;
			CsFree.InputMask = this.Mask;
			CsFree.SkipSpaces =  this.SkipSpaces;
			// The narrowing cast to short runs unchecked, so a MinLength outside -32768 to 32767
			// wraps around instead of failing.
			CsFree.InputMiniLength = (short)this.MinLength;
			if(this.MandatoryField == true){
				CsFree.Required = 1;
			}else{
				CsFree.Required = 0;
			}
			CsFree.PickListUse = this.UsePickList;
			// The pick list and IsValueFromPickList are written only when the pick list is in use
			// and the COM object returns one. In that case this.PickList must not be null.
			if(this.UsePickList == true){
				LabelManager2.PickList cspl = (LabelManager2.PickList)CsFree.GetPickList();
				if(cspl != null){
					CsFree.ValueFromPickList = this.IsValueFromPickList;
					this.PickList.ConvertULDToCS(cspl);
					Marshal.ReleaseComObject(cspl);
				}
			}
			CsFree.RestoreAfterPrinting = this.RestoreAfterPrinting;
			CsFree.ClearAfterPrint = this.ClearAfterPrinting;
			if(this.UpdateAfterPrinting == true){
				CsFree.UpdateAfterPrinting = 1;
			}else{
				CsFree.UpdateAfterPrinting = 0;
			}
			return true;
		}
		/// <summary>
		/// Give values to this instance
		/// </summary>
		/// <param name="CsFree">src com object</param>
		/// <returns></returns>
		public bool ConvertCSToULD(LabelManager2.Free CsFree)
		{
			this.DisplayInFiller = CsFree.DisplayInForm;
			this.Prompt = CsFree.FormPrompt;
			this.Mask = CsFree.InputMask;
			this.SkipSpaces = CsFree.SkipSpaces;
			this.MinLength = CsFree.InputMiniLength;
			// Any nonzero Required value reads back as mandatory.
			if(CsFree.Required == 0 ){
				this.MandatoryField = false;
			}else{
				this.MandatoryField = true;
			}
			this.UsePickList = CsFree.PickListUse;
			// When no pick list is in use, or none is returned, PickList and IsValueFromPickList
			// keep whatever they held before.
			if(this.UsePickList == true){
				LabelManager2.PickList cspl = (LabelManager2.PickList)CsFree.GetPickList();
				if(cspl != null){
					this.IsValueFromPickList = CsFree.ValueFromPickList;
					this.PickList = new PickList();
					this.PickList.ConvertCSToULD(cspl);
					Marshal.ReleaseComObject(cspl);
				}
			}
			this.RestoreAfterPrinting = CsFree.RestoreAfterPrinting;
			this.ClearAfterPrinting = CsFree.ClearAfterPrint;
			if(CsFree.UpdateAfterPrinting == 0)
			{
				this.UpdateAfterPrinting = false;
			}
			else
			{
				this.UpdateAfterPrinting = true;
			}
			return true;
		}

	}
}
