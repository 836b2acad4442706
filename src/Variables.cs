/*
 * Carries a label's variables (counters, dates, formulas, imports and table lookups) between this
 * object and LabelManager2.Variables. Writing takes two passes. The first creates every variable
 * by name. The second looks each one up by name and fills it in, doing imports first, then
 * counters, dates, table lookups and formulas. Reading walks each COM sub-collection by 1-based
 * index into fresh collections, and tags each import with the sub-collection it came from. All
 * sub-collection wrappers are fetched at the start and released at the end.
 */
using System;
using System.Xml.Serialization;
using System.Runtime.InteropServices;
using LabelManager2;

namespace Converter{
	/// <summary>
	/// Summary description for Variables.
	/// </summary>
	public class Variables
	{
		public CounterCollection Counters;
		public DateCollection Dates;
		public FormulaCollection Formulas;
		public ImportCollection Imports;
		public TableLookupCollection TableLookups;

		public Variables()
		{
			
		}

		public bool ConvertULDToCS(LabelManager2.Variables CsVariables)			
		{
			LabelManager2.Counters CsCounters;
			LabelManager2.Dates CsDates;
			LabelManager2.Formulas CsFormulas;
			LabelManager2.DatabaseVariables CsDbVar;
			LabelManager2.FormVariables CsFormVar;
			LabelManager2.FreeVariables CsFreeVar;
			LabelManager2.TableLookups CsTableLookups;
			// The item variables start as null because the second pass tests the looked-up wrapper
			// for null before using it.
			LabelManager2.Free CsImport = null;
			LabelManager2.Counter CsCounter = null;
			LabelManager2.DateTime CsDate = null;
			LabelManager2.TableLookup CsTableLookup = null;
			LabelManager2.Formula CsFormula = null;
			
			CsCounters = CsVariables.Counters;
			CsDates = CsVariables.Dates;
			CsFormulas = CsVariables.Formulas;
			CsDbVar = CsVariables.DatabaseVariables;
			CsFormVar = CsVariables.FormVariables;
			CsFreeVar = CsVariables.FreeVariables;
			CsTableLookups = CsVariables.TableLookups;
			

			// Only the matched kind gets a new COM variable.
			for(int i=0; this.Imports != null && i<this.Imports.Count; i++){
				// Database, form and free imports each go into their own COM sub-collection, under
				// the import's Name.
				if(this.Imports[i].Type == EnumVariableType.DataBase){
					CsImport = CsDbVar.Add(this.Imports[i].Name);
				}
				if(this.Imports[i].Type == EnumVariableType.Form){
					CsImport =  CsFormVar.Add(this.Imports[i].Name);
				}
				if(this.Imports[i].Type == EnumVariableType.Free){
					CsImport =  CsFreeVar.Add(this.Imports[i].Name);
				}
				// CounterUse is set here, in the first pass, before the import's other settings
				// are written in the second pass.
				if(this.Imports[i].IsCounter == true){
					CsImport.CounterUse = 1;
				}else{
					CsImport.CounterUse = 0;
				}
				Marshal.ReleaseComObject(CsImport);
			}
			//Convert Counter
			for(int i=0; this.Counters != null && i<this.Counters.Count; i++){
				// Counters, dates and table lookups only get a name here; their settings are
				// applied in the second pass.
				CsCounter = CsCounters.Add(this.Counters[i].Name);
				Marshal.ReleaseComObject(CsCounter);
			}
			//Convert Date
			for(int i=0; this.Dates != null && i<this.Dates.Count; i++){
				CsDate = CsDates.Add(this.Dates[i].Name);
				Marshal.ReleaseComObject(CsDate);
			}
			//Convert TableLookUp
			for(int i=0; this.TableLookups != null && i<this.TableLookups.Count; i++){
				CsTableLookup = CsTableLookups.Add(this.TableLookups[i].Name);
				Marshal.ReleaseComObject(CsTableLookup);
			}
			//Convert Formula
			for(int i=0; this.Formulas != null && i<this.Formulas.Count; i++){
				// Formula creation has its own try block, so a failing formula shows an alert and
				// the loop goes on. The other loops have no such block, and an exception in them
				// leaves the method.
				try
				{
					CsFormula = CsFormulas.Add(this.Formulas[i].Name);
					if(this.Formulas[i].IsCounter == true){
						CsFormula.CounterUse = 1;
					}else{
						CsFormula.CounterUse = 0;
					}
					Marshal.ReleaseComObject(CsFormula);
				}
				catch(Exception e){
					DorroNia.AlertMessageBox.Show(e.Message);
				}
			}
			//  Assuring the inputs are converted after all the other variable types and the formula
			for(int i=0; this.Imports != null && i<this.Imports.Count; i++){
				if(this.Imports[i].Type == EnumVariableType.DataBase)
				{
					// A database import that is not found among the database variables is looked
					// up among the form variables instead.
					CsImport = CsDbVar.Item(this.Imports[i].Name);
					if(CsImport == null) CsImport = CsFormVar.Item(this.Imports[i].Name);
				}
				if(this.Imports[i].Type == EnumVariableType.Form)
				{
					CsImport =  CsFormVar.Item(this.Imports[i].Name);
				}
				if(this.Imports[i].Type == EnumVariableType.Free)
				{
					CsImport = CsFreeVar.Item(this.Imports[i].Name);
				}
				// A null lookup result skips the import instead of converting it.
				if(CsImport != null){
					this.Imports[i].ConvertULDToCS(CsImport);
					Marshal.ReleaseComObject(CsImport);
				}
			}
			for(int i=0; this.Counters != null && i<this.Counters.Count; i++){
				// The name finds the counter added in the first pass. A null result skips it.
				CsCounter = CsCounters.Item(this.Counters[i].Name);
				if(CsCounter != null){
					this.Counters[i].ConvertULDToCS(CsCounter);
					Marshal.ReleaseComObject(CsCounter);
				}
			}
			//Convert Date
			for(int i=0; this.Dates != null && i<this.Dates.Count; i++){
				CsDate = CsDates.Item(this.Dates[i].Name);
				if(CsDate != null){
					this.Dates[i].ConvertULDToCS(CsDate);
					Marshal.ReleaseComObject(CsDate);
				}
			}
			//Convert TableLookUp
			for(int i=0; this.TableLookups != null && i<this.TableLookups.Count; i++){
				CsTableLookup = CsTableLookups.Item(this.TableLookups[i].Name);
				if(CsTableLookup != null){
					this.TableLookups[i].ConvertULDToCS(CsTableLookup);
					Marshal.ReleaseComObject(CsTableLookup);
				}
			}
			//Convert Formula
			for(int i=0; this.Formulas != null && i<this.Formulas.Count; i++){
				CsFormula = CsFormulas.Item(this.Formulas[i].Name);
				if(CsFormula != null){
					this.Formulas[i].ConvertULDToCS(CsFormula);
					Marshal.ReleaseComObject(CsFormula);
				}
			}

			Marshal.ReleaseComObject(CsDates);
			Marshal.ReleaseComObject(CsCounters);
			Marshal.ReleaseComObject(CsFormulas);
			Marshal.ReleaseComObject(CsDbVar);
			Marshal.ReleaseComObject(CsFormVar);
			Marshal.ReleaseComObject(CsFreeVar);
			Marshal.ReleaseComObject(CsTableLookups);
			return true;
		}
		/// <summary>
		/// Give values of com object to this instance
		/// </summary>
		/// <param name="CsVariables">src com object</param>
		/// <returns></returns>
		public bool ConvertCSToULD(LabelManager2.Variables CsVariables)
		{
			LabelManager2.Counters CsCounters;
			LabelManager2.Dates CsDates;
			LabelManager2.Formulas CsFormulas;
			LabelManager2.DatabaseVariables CsDbVar;
			LabelManager2.FormVariables CsFormVar;
			LabelManager2.FreeVariables CsFreeVar;
			LabelManager2.TableLookups CsTableLookups;
			LabelManager2.Free CsFree = null;
			LabelManager2.Counter CsCounter = null;
			LabelManager2.DateTime CsDate = null;
			LabelManager2.TableLookup CsTableLookup = null;
			LabelManager2.Formula CsFormula = null;
			
			CsCounters = CsVariables.Counters;
			CsDates = CsVariables.Dates;
			CsFormulas = CsVariables.Formulas;
			CsDbVar = CsVariables.DatabaseVariables;
			CsFormVar = CsVariables.FormVariables;
			CsFreeVar = CsVariables.FreeVariables;
			CsTableLookups = CsVariables.TableLookups;
			
			// Counts are read once, before any loop, so each loop covers the size seen at the
			// start.
			int scounters = CsCounters.Count;
			int sdates = CsDates.Count;
			int sformulas = CsFormulas.Count;
			int sdbvars = CsDbVar.Count;
			int sformvars = CsFormVar.Count;
			int sfreevars = CsFreeVar.Count;
			int stablelookups = CsTableLookups.Count;

			// Counters, dates and formulas are built only when the COM side has items. Otherwise
			// the field keeps its previous value, which is null on a new instance.
			if(scounters > 0){
				this.Counters = new CounterCollection();
				for(int i=0; i<scounters; i++){
					// The item is added before it is filled so that Counters[i] is the new entry.
					// For example, the third counter (i = 2) reads Item(3).
					this.Counters.Add(new Counter());
					CsCounter = CsCounters.Item(i+1);
					this.Counters[i].ConvertCSToULD(CsCounter);
					Marshal.ReleaseComObject(CsCounter);
				}
			}
			if(sdates > 0){
				this.Dates = new DateCollection();
				for(int i=0; i<sdates; i++){
					this.Dates.Add(new Date());
					CsDate = CsDates.Item(i+1);
					this.Dates[i].ConvertCSToULD(CsDate);
					Marshal.ReleaseComObject(CsDate);
				}
			}
			if(sformulas > 0){
				this.Formulas = new FormulaCollection();
				for(int i=0; i<sformulas; i++){
					this.Formulas.Add(new Formula());
					CsFormula = CsFormulas.Item(i+1);
					this.Formulas[i].ConvertCSToULD(CsFormula);
					Marshal.ReleaseComObject(CsFormula);
				}
			}

			// Imports and TableLookups are always created, even when empty, unlike the three
			// collections above.
			this.Imports = new ImportCollection();
			// icont carries across all three import loops, so Imports holds database variables
			// first, then form, then free. With 2 database and 3 form variables, the first form
			// variable lands at index 2.
			int icont = 0;
			for(int i=0; i<sdbvars; i++){
				this.Imports.Add(new Import());
				CsFree = CsDbVar.Item(i+1);
				this.Imports[icont].ConvertCSToULD(CsFree);
				// Type is assigned after the conversion, so it always names the sub-collection the
				// variable was read from.
				this.Imports[icont].Type = EnumVariableType.DataBase;
				icont++;
				Marshal.ReleaseComObject(CsFree);

			}
			for(int i=0; i<sformvars; i++){
				this.Imports.Add(new Import());
				CsFree = CsFormVar.Item(i+1);
				this.Imports[icont].ConvertCSToULD(CsFree);
				this.Imports[icont].Type = EnumVariableType.Form;
				icont++;
				Marshal.ReleaseComObject(CsFree);
			}
			for(int i=0; i<sfreevars; i++){
				this.Imports.Add(new Import());
				CsFree = CsFreeVar.Item(i+1);
				this.Imports[icont].ConvertCSToULD(CsFree);
				this.Imports[icont].Type = EnumVariableType.Free;
				icont++;
				Marshal.ReleaseComObject(CsFree);
			}
			this.TableLookups = new TableLookupCollection();
			for(int i=0; i<stablelookups; i++){
				this.TableLookups.Add(new TableLookup());
				CsTableLookup = CsTableLookups.Item(i+1);
				this.TableLookups[i].ConvertCSToULD(CsTableLookup);
				Marshal.ReleaseComObject(CsTableLookup);
			}

			// The per-item wrappers were already released inside the loops; only the seven
			// sub-collection wrappers remain.
			Marshal.ReleaseComObject(CsDates);
			Marshal.ReleaseComObject(CsCounters);
			Marshal.ReleaseComObject(CsFormulas);
			Marshal.ReleaseComObject(CsDbVar);
			Marshal.ReleaseComObject(CsFormVar);
			Marshal.ReleaseComObject(CsFreeVar);
			Marshal.ReleaseComObject(CsTableLookups);
			return true;
		}

	}



}
