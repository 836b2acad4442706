/*
 * Describes an OLE object on a label and copies it to and from a LabelManager2.OLEObject. The
 * common name, location, size and shape settings go through the Object base. On top of those, the
 * class carries the connected server name and linked file path, plus a byte array whose presence
 * switches off server and link handling on export. OLEObjectCollection is a typed list of OLE
 * objects with lookup by name.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Converter
{
    /// <summary>
    /// OLE Object definition
    /// </summary>
    public class OLEObject : Object
    {
        /// <summary>
        /// 
        /// </summary>
        public string ConnectedServer;

        /// <summary>
        /// 
        /// </summary>
        public object Object;

        /// <summary>
        /// 
        /// </summary>
        public string LinkedFileName;

        /// <summary>
        /// 
        /// </summary>
        public byte[] SerializedObject;

        /// <summary>
        /// 
        /// </summary>
        public Boolean IsObjectSerialized
        {
            // True only for a non-null, non-empty array. Neither conversion method below reads or
            // writes the bytes themselves.
            get { return (this.SerializedObject != null && this.SerializedObject.Length > 0); }
        }

        #region Methods
        
        /// <summary>
        /// 
        /// </summary>
        /// <param name="CsOLEObject"></param>
        /// <returns></returns>
        public bool ConvertULDToCS(LabelManager2.OLEObject CsOLEObject)
        {
            try
            {
                //Call Object to set Object attributes
                base.ConvertULDToCS((LabelManager2.DocObject)CsOLEObject);

                // Server connection and file link are applied only when no serialized bytes are
                // present.
                if (!this.IsObjectSerialized)
                {
                    // Both fields are compared with string.Empty, so an empty string skips that
                    // step.
                    if (this.ConnectedServer != string.Empty)
                        CsOLEObject.ConnectServer(this.ConnectedServer);
                    if (this.LinkedFileName != string.Empty)
                        CsOLEObject.LinkedFileName = this.LinkedFileName;

                }

                // Parameters
                CsOLEObject.Locked = this.ShapeSettings.IsLocked ? 1 : 0;
            }
            catch (Exception ex)
            {
                DorroNia.AlertMessageBox.Show(ex.Message);
                return false;
            }

            return true;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="CsOLEObject"></param>
        /// <returns></returns>
        public bool ConvertCSToULD(LabelManager2.OLEObject CsOLEObject)
        {
            try
            {
               
                //Call Object to get Object attributes
                base.ConvertCSToULD((LabelManager2.DocObject)CsOLEObject);
                // The server name is always copied. The linked file name is kept only when the
                // object reports one.
                ConnectedServer = CsOLEObject.ConnectedServer;

                if (CsOLEObject.LinkedFileName != string.Empty)
                {
                    // A linked object clears Object. When there is no link, LinkedFileName becomes
                    // null rather than empty.
                    this.Object = null;
                    LinkedFileName = CsOLEObject.LinkedFileName;
                }
                else
                    LinkedFileName = null;
            }
            catch (Exception ex)
            {
                DorroNia.AlertMessageBox.Show(ex.Message);
                return false;
            }
            return true;
        }

        #endregion
    }

    /// <summary>
    /// Typed wrapper over CollectionBase. The name indexer returns the first match or null on get,
    /// and on set replaces every element with that name.
    /// </summary>
    public class OLEObjectCollection : CollectionBase
    {
        public OLEObject this[int index]
        {
            get { return (OLEObject)List[index]; }
            set { List[index] = value; }
        }

        public OLEObject this[string Name]
        {
            get
            {
                for (int i = 0; i < List.Count; i++)
                {
                    if (((OLEObject)List[i]).Name == Name)
                        return (OLEObject)List[i];
                }
                return null;
            }
            set
            {
                for (int i = 0; i < List.Count; i++)
                {
                    if (((OLEObject)List[i]).Name == Name)
                        List[i] = value;
                }
            }
        }

        public int Add(OLEObject value)
        {
            // Returns the index at which the object was added.
            return (List.Add(value));
        }

        public int IndexOf(OLEObject value)
        {
            return (List.IndexOf(value));
        }

        public void Insert(int index, OLEObject value)
        {
            List.Insert(index, value);
        }

        public void Remove(OLEObject value)
        {
            List.Remove(value);
        }
    }
}
