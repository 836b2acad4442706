/*
 * Base for label objects, holding the name, location, size and shape settings and copying them to
 * and from a LabelManager2.DocObject. Barcode, Shape and OLEObject call these methods through base
 * alongside their own properties.
 */
using System;
using System.Xml;
using System.Xml.Serialization;
using System.Drawing;

namespace Converter
{
    /// <summary>
    /// Base class for all objects
    /// </summary>
    public class Object
    {
        #region Attribute

        [XmlAttribute]
        public string Name;

        public Location Location;

        public Size Size;

        public ShapeSettings ShapeSettings;

        public Object()
        {
            // Location is created here so ConvertULDToCS can use it without a null check.
            // ShapeSettings has no default and is skipped when null.
            this.Location = new Location();
        }
        #endregion

        #region Methods
        public bool ConvertULDToCS(LabelManager2.DocObject DocObject)
        {
            DocObject.Name = this.Name;
            if (this.ShapeSettings != null)
                this.ShapeSettings.ConvertULDToCS(DocObject);
            this.Location.ConvertULDToCS(DocObject);
            DocObject.Width = this.Size.Width;
            DocObject.Height = this.Size.Height;
            return true;
        }

        public bool ConvertCSToULD(LabelManager2.DocObject DocObject)
        {
            this.Name = DocObject.Name;
            this.Location = new Location();
            this.Location.ConvertCSToULD(DocObject);
            this.Size.Width = DocObject.Width;
            this.Size.Height = DocObject.Height;
            this.ShapeSettings = new ShapeSettings();
            this.ShapeSettings.ConvertCSToULD(DocObject);
            return true;
        }
        #endregion
    }
}
