/*
 * Holds a printer's name, port and settings. ConvertULDToCS switches the LabelManager2 printer to
 * the stored name and port, then pushes the settings. ConvertCSToULD reads the name and the
 * settings back. Both report an exception through AlertMessageBox and return false.
 */
using System;
using LabelManager2;

namespace Converter
{
    public class Printer
    {
        #region プロパティ変数

		public string PrinterName;
		public string Port;
        public bool THTPrinter;

		public PrinterSettings PrinterSettings;

	#endregion プロパティ変数

        public Printer()
        {
        }

        #region コンバートメソッド
 
		public bool ConvertULDToCS(LabelManager2.Printer CsPrinter)
        {
			try
			{
				//プリンタをセットする
				bool blSuccess	= false;
				CsPrinter.SwitchToEx(PrinterName, Port, blSuccess, enumSwitchToExFlags.switch_getSetup);

				//スイッチ変更
				this.PrinterSettings.ConvertULDToCS(CsPrinter);

                return true;
			}
            catch ( Exception e )
            {
                DorroNia.AlertMessageBox.Show (e.Message);
                return false;
            }
        }
		public bool ConvertCSToULD(LabelManager2.Printer CsPrinter)
        {

            try
            {                
				// Only the name is read back; Port and THTPrinter keep their previous values.
				this.PrinterName = CsPrinter.Name;

				// An existing PrinterSettings is reused, so the StdOptions bits that GetStdOptions
				// does not read survive.
				if (this.PrinterSettings == null)
				{
					this.PrinterSettings = new PrinterSettings();
				}

				this.PrinterSettings.ConvertCSToULD(CsPrinter);

                return true;
            }
            catch ( Exception e)
            {
                DorroNia.AlertMessageBox.Show(e.Message);
                return false;
            }
        }
        #endregion コンバートメソッド
    }
}
