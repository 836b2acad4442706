/*
 * Copies one counter variable between this object and a LabelManager2.Counter and hands its
 * settings to CounterSettings. On any exception it shows the message in an alert box and returns
 * false.
 */
using System;
using System.Xml;
using System.Xml.Serialization;
using LabelManager2;

namespace Converter{
	/// <summary>
	/// Summary description for Counter.
	/// </summary>
	public class Counter
	{
		[XmlAttribute]
		public string Name;
		public CounterSettings CounterSettings ;
		public EnumVariableGlobal Global;
		public string Value;

		public Counter(){
			
		}

		public bool ConvertULDToCS(LabelManager2.Counter CsCounter)
		{
			try{
				CsCounter.Name = this.Name;
				// CounterSettings must be set beforehand. If it is null the call throws, and Name
				// has already been written by then.
				this.CounterSettings.ConvertULDToCS(CsCounter);
				// Only Shared writes the flag; any other value leaves SharedCounter as the COM
				// counter already has it.
				if(this.Global == EnumVariableGlobal.Shared){
					CsCounter.SharedCounter = 1;
				}
				CsCounter.Value = this.Value;
			}catch(Exception e){
				DorroNia.AlertMessageBox.Show(e.Message);
				return false;
			}
			return true;
		}
		public bool ConvertCSToULD(LabelManager2.Counter CsCounter)
		{
			try{
				this.Name = CsCounter.Name;
				this.CounterSettings = new CounterSettings();
				this.CounterSettings.ConvertCSToULD(CsCounter);
				// Any nonzero SharedCounter reads back as Shared, and zero reads back as Local.
				if(CsCounter.SharedCounter != 0 ){
					this.Global = EnumVariableGlobal.Shared;
				}else{
					this.Global = EnumVariableGlobal.Local;
				}
				this.Value = CsCounter.Value;
			}catch(Exception e){
				DorroNia.AlertMessageBox.Show(e.Message);
				return false;
			}
			return true;
		}
	}
}
