/*
 * Copies one label variable between this serializable description and a LabelManager2.Free
 * variable, in either direction. ConvertULDToCS sets the name, passes input, output and counter
 * settings to their own classes, applies the shared or from-a-file mode and writes the value last.
 * ConvertCSToULD reads the same properties back and always builds new Input, Output and
 * CounterSettings objects. For a shared PortWatch variable it also copies a device file into the
 * application's Devices folder and calls PortWatch by late binding.
 */
using System;
using System.IO;
using System.Xml;
using System.Xml.Serialization;

namespace Converter
{
    public class Import
    {
        [XmlAttribute]
        public string Name;

        public EnumVariableType Type;

        public Input Input;
        public Output Output;

        public CounterSettings CounterSettings;

        public EnumVariableGlobal Global;

        public bool IsCounter;

        public string Value;
        public bool IsPortWatch;

        /// <summary>
        /// Starts empty rather than null. It is read as the PortWatch device file for shared
        /// variables and as the source file for from-a-file variables.
        /// </summary>
        public string FileName = string.Empty;

        public bool ConvertULDToCS(LabelManager2.Free CsVar)
        {
            try
            {
                CsVar.Name = Name;

                if (Input != null)
                    Input.ConvertULDToCS(CsVar);

                // The same variable object is passed on as a LabelManager2.Counter. If that cast
                // fails, the catch reports the message and the method returns false.
                if (Output != null)
                    Output.ConvertULDToCS((LabelManager2.Counter)CsVar);

                if (IsCounter)
                {
                    CsVar.CounterUse = 1;
                    if (CounterSettings != null)
                        CounterSettings.ConvertULDToCS((LabelManager2.Counter)CsVar);
                }
                else
                    CsVar.CounterUse = 0;

                switch (Global)
                {
                    case EnumVariableGlobal.Shared:
                        CsVar.Shared = true;

                        #region PortWatch Plugin
                        if (IsPortWatch && File.Exists(FileName))
                        {
                            // Copy PortWatch file into devices folder
                            string DevicesFolder = ((LabelManager2.IApplication)(CsVar.Application)).Path + "Devices";
                            // For example, a FileName ending in Scale.ini is copied as
                            // Devices\Scale.ini unless that file already exists, and PortWatch
                            // then receives "Scale".
                            string DeviceName = Path.GetFileName(FileName);
                            string NewFileName = Path.Combine(DevicesFolder, DeviceName);
                            if (!File.Exists(NewFileName))
                                File.Copy(FileName, NewFileName);

                            // call the PortWatch(string bstrPort) method on IFree interface
                            CsVar.GetType().InvokeMember("PortWatch", System.Reflection.BindingFlags.InvokeMethod, null, CsVar,
                                new object[] { Path.GetFileNameWithoutExtension(FileName) });
                        }
                        #endregion

                        break;

                    case EnumVariableGlobal.FromAFile:
                        CsVar.FromAFile = true;
                        CsVar.FileName = FileName;
                        break;
                }

                CsVar.Value = Value;
            }
            catch (Exception ex)
            {
                DorroNia.AlertMessageBox.Show(ex.Message);
                return false;
            }

            return true;
        }

        public bool ConvertCSToULD(LabelManager2.Free CsVar)
        {
            Name = CsVar.Name;

            this.Input = new Input();
            this.Input.ConvertCSToULD(CsVar);

            this.Output = new Output();
            this.Output.ConvertCSToULD((LabelManager2.Counter)CsVar);

            this.CounterSettings = new CounterSettings();
            this.CounterSettings.ConvertCSToULD((LabelManager2.Counter)CsVar);

            IsCounter = (CsVar.CounterUse != 0);

            // Shared takes precedence over FromAFile. FileName is read back only in the
            // from-a-file case and otherwise keeps its current value.
            if (CsVar.Shared)
                Global = EnumVariableGlobal.Shared;
            else if (CsVar.FromAFile)
            {
                Global = EnumVariableGlobal.FromAFile;
                FileName = CsVar.FileName;
            }
            else
                Global = EnumVariableGlobal.Local;

            Value = CsVar.Value;

            return true;
        }
    }
}
