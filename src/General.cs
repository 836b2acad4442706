/*
 * Copies label-wide settings between this object and a LabelManager2 Document in either direction:
 * view rotation, printer settings through Printer's own conversion, trigger form and print
 * offsets. Either direction shows any exception's message in an alert box and returns false.
 */
using Converter;
using LabelManager2;

namespace Converter
{

    /// <remarks>This object should be extracted to a separate file but 
    /// the schema validation doesn't work if it's not kept in the ULD 
    /// file.</remarks>
    public class General
    {
        public string Version;  //not use
        public Printer Printer;
        public int Unit;    //not use
        public int ScreenRotation; //0, 90, 180, 270
		public int TriggerForm;
		public int xOffset, yOffset;
        public General()
        {
            Printer = new Printer();
        }

        /// <summary>
        /// Any TriggerForm other than 0, 1 or 2 throws KeyNotFoundException, which ConvertULDToCS
        /// reports.
        /// </summary>
        protected static readonly System.Collections.Generic.Dictionary<int, enumTriggerForm> TriggerFormConv = new System.Collections.Generic.Dictionary<int, enumTriggerForm>
        {
            { 0, enumTriggerForm.ccTF_Leading },
            { 1, enumTriggerForm.ccTF_Rising },
            { 2, enumTriggerForm.ccTF_Falling }
        };

        public bool ConvertULDToCS(Document CsDoc)
        {
            try
            {
                // Degrees become an enum value by integer division: 270 becomes 3, and 45
                // truncates to 0.
                CsDoc.ViewOrientation = (enumRotation)(ScreenRotation/90);
                // If this throws, the rotation is already written but trigger form and offsets are
                // not.
                this.Printer.ConvertULDToCS(CsDoc.Printer);
                CsDoc.TriggerForm = TriggerFormConv[this.TriggerForm];
                CsDoc.HorzPrintOffset = this.xOffset;
                CsDoc.VertPrintOffset = this.yOffset;
            }
            catch (System.Exception e)
            {
                DorroNia.AlertMessageBox.Show(e.Message);
                return false;
            }
            return true;
        }

        public bool ConvertCSToULD(Document CsDoc)
        {
            try
            {
                this.Printer.ConvertCSToULD(CsDoc.Printer);
                ScreenRotation = (int)CsDoc.ViewOrientation * 90;
                // Stores the enum's integer minus one: an enum value of 2 is saved as 1.
                TriggerForm = (int)CsDoc.TriggerForm - 1;
                xOffset = CsDoc.HorzPrintOffset;
                yOffset = CsDoc.VertPrintOffset;
            }
            catch (System.Exception e)
            {
                DorroNia.AlertMessageBox.Show(e.Message);
                return false;
            }
            return true;
        }
    }
}
