using System;
using System.Collections.Generic;
using TkxRFTAG;
using DorroNia;

namespace Converter
{
    /// <summary>
    /// An RFID tag with its properties and data blocks. ID is read from the engine but never
    /// written to it.
    /// </summary>
    public class RFTag
    {
        [System.Xml.Serialization.XmlAttribute]
        public string Name;
        public enumRfTagID ID;
        public List<TagProperty> TagProperties; //-> Array of RFTagProperties
        public List<Block> Blocks; //Array of RFTagBlock

        #region functions
        public RFTag() { }

        // Convert UnicodeLabelDefinition.RFTag object to LabelManager2 RFTag object
        public bool ConvertULDToCS(RfTag CsRFTag)
        {
            try
            {
                ((IIRfTag)CsRFTag).Name = Name;
                //Iterate over Tag Properties
                ((IIRfTag)CsRFTag).PropertyCount = TagProperties.Count;
                for (int i = 0; i < TagProperties.Count; i++)
                {
                    TagProperties[i].ConvertULDToCS(((IIRfTag)CsRFTag).GetProperty(i));
                }
                //Iterate over Tag Blocks
                ((IIRfTag)CsRFTag).BlockCount = Blocks.Count;
                for (int i = 0; i < Blocks.Count; i++)
                {
                    Blocks[i].ConvertULDToCS(((IIRfTag)CsRFTag).GetBlock(i));
                }
            }
            catch (Exception e)
            {
                AlertMessageBox.Show(e.Message);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Convert a LabelManager2.RFTag object to an Unicode Label 
        /// Definition RFTag object
        /// </summary>
        public bool ConvertCSToULD(RfTag CsRFTag)
        {
            try
            {
                Name = ((IIRfTag)CsRFTag).Name;
                ID = ((IIRfTag)CsRFTag).ID;
                //Iterate over Tag Properties
                TagProperties = new List<TagProperty>();
                for (int i = 0; i < ((IIRfTag)CsRFTag).PropertyCount; i++)
                {
                    TagProperty oProp = new TagProperty();
                    oProp.ConvertCSToULD(((IIRfTag)CsRFTag).GetProperty(i));
                    TagProperties.Add(oProp);
                }
                //Iterate over Tag Blocks
                Blocks = new List<Block>();
                for (int i = 0; i < ((IIRfTag)CsRFTag).BlockCount; i++)
                {
                    Block oBlock = new Block();
                    oBlock.ConvertCSToULD(((IIRfTag)CsRFTag).GetBlock(i));
                    Blocks.Add(oBlock);
                }
            }
            catch (Exception e)
            {
                AlertMessageBox.Show(e.Message);
                return false;
            }
            return true;
        }
        #endregion
    }
    /// <remarks>This object should be extracted to a separate file but 
    /// the schema validation doesn't work if it's not kept in the ULD 
    /// file.</remarks>
    public class Block
    {
        /// <summary>
        /// Enumeration of the possibles formats to use to read/write on a 
        /// RFTag Block
        /// </summary>
        public enum EnumFormat
        {
            /// <summary>
            /// ANSI string data format
            /// </summary>
            Ansi = 1,
            /// <summary>
            /// Date data format
            /// </summary>
            Date = 2,
            /// <summary>
            /// Hexa data format
            /// </summary>
            Hexa = 3,
            /// <summary>
            /// Integer data format
            /// </summary>
            Integer = 4,
            /// <summary>
            /// Float data format
            /// </summary>
            Float = 5,
            /// <summary>
            /// Unicode string data format
            /// </summary>
            Unicode = 6
        }
        public string Name;
        public int Size; //Min 1
        public EnumFormat DataFormat;
        public int Attributes;
        //The RFTag SDK mentioned ccRTFBanking (32), but doesn't handle it...
        public int Retries;
        //Default value. Only one of these two can be set.
        public string LinkedObjectName; //-> Name of Free, Counter, Lookup, Function, RFDate
        public string Data;	            //-> Data in string format. This string is converted to DataFormat

        #region functions
        /// <summary>
        /// A null engine block is skipped, and the method still returns true.
        /// </summary>
        public bool ConvertULDToCS(RfTagBlock CsBlock)
        {
            if (CsBlock != null)
            {//This object is not null
                ((IITagBlock)CsBlock).Name = Name;
                ((IITagBlock)CsBlock).Size = Size;
                ((IITagBlock)CsBlock).DataType = ToTagDataType(DataFormat);
                ((IITagBlock)CsBlock).Attributes = (enumRfTagBlockAttribute)Attributes;
                ((IITagBlock)CsBlock).Retries = Retries;
                //Linked Object overwrites Data
                if (LinkedObjectName != null)
                {
                    ((IITagBlock)CsBlock).LinkedObjectName = LinkedObjectName;
                }
                else if (Data != null)
                {
                    ((IITagBlock)CsBlock).Value = Data;
                }
           }
            return true;
        }

        /// <summary>
        /// Maps the data format to the engine's type. Ansi, and any value outside the enum, become
        /// ccStr.
        /// </summary>
        private static enumRfTagBlockDataType ToTagDataType(EnumFormat format)
        {
            switch (format)
            {
                case EnumFormat.Hexa: return enumRfTagBlockDataType.ccHexaString;
                case EnumFormat.Integer: return enumRfTagBlockDataType.ccInteger;
                case EnumFormat.Unicode: return enumRfTagBlockDataType.ccWideStr;
                case EnumFormat.Date: return enumRfTagBlockDataType.ccDate;
                case EnumFormat.Float: return enumRfTagBlockDataType.ccFloat;
                default: return enumRfTagBlockDataType.ccStr;
            }
        }

        /// <summary>
        /// Convert a LabelManager2.RFTag block object to an Unicode Label 
        /// Definition RFTag Block
        /// </summary>
        public bool ConvertCSToULD(RfTagBlock CsBlock)
        {
            if (CsBlock != null)
            {//This object is not null
                Name = ((IITagBlock)CsBlock).Name;
                Size = ((IITagBlock)CsBlock).Size;
                if (((IITagBlock)CsBlock).DataType == enumRfTagBlockDataType.ccHexaString)
                {
                    DataFormat = EnumFormat.Hexa;
                }
                else if (((IITagBlock)CsBlock).DataType == enumRfTagBlockDataType.ccInteger)
                {
                    DataFormat = EnumFormat.Integer;
                }
                else if (((IITagBlock)CsBlock).DataType == enumRfTagBlockDataType.ccStr)
                {
                    DataFormat = EnumFormat.Ansi;
                }
                else if (((IITagBlock)CsBlock).DataType == enumRfTagBlockDataType.ccWideStr)
                {
                    DataFormat = EnumFormat.Unicode;
                }
                else if (((IITagBlock)CsBlock).DataType == enumRfTagBlockDataType.ccDate)
                {
                    DataFormat = EnumFormat.Date;
                }
                else if (((IITagBlock)CsBlock).DataType == enumRfTagBlockDataType.ccFloat)
                {
                    DataFormat = EnumFormat.Float;
                }
                Attributes = (int)((IITagBlock)CsBlock).Attributes;
                Retries = ((IITagBlock)CsBlock).Retries;
                //Default values. Only one of these two fields can be filled.
                if (((IITagBlock)CsBlock).LinkedObjectName != string.Empty)
                {
                    LinkedObjectName = ((IITagBlock)CsBlock).LinkedObjectName;
                }
                if (((IITagBlock)CsBlock).Value is string)
                {
                    Data = (string)((IITagBlock)CsBlock).Value;
                }
                // An integer value is stored as its decimal text, so 42 becomes "42". Values of
                // any other type leave Data unchanged.
                if (((IITagBlock)CsBlock).Value is Int32)
                {
                    Data = ((Int32)((IITagBlock)CsBlock).Value).ToString();
                }
            }
            return true;
        }
        #endregion
    }
    /// <summary>
    /// A name/value property of an RFID tag. Name and Value are required.
    /// </summary>
    public class TagProperty
    {
        public string Name; // Requited
        public string Value; // Requited
        #region functions
        public bool ConvertULDToCS(RfTagProperty CSTagProperty)
        {
            if (CSTagProperty != null)
            {//This object is not null
                ((IITagProperty)CSTagProperty).Name = Name;
                ((IITagProperty)CSTagProperty).Value = Value;
            }
            return true;
        }
        public bool ConvertCSToULD(RfTagProperty CSTagProperty)
        {
            if (CSTagProperty != null)
            {//This object is not null
                Name = ((IITagProperty)CSTagProperty).Name;
                object oValue = ((IITagProperty)CSTagProperty).Value;
                // The value is kept as text. Integers and doubles are formatted with the current
                // culture, so 1.5 can become "1,5". Other types leave Value unchanged.
                if (oValue is string)
                {
                    Value = (string)((IITagProperty)CSTagProperty).Value;
                }
                if (oValue is Int32)
                {
                    Value = ((Int32)((IITagProperty)CSTagProperty).Value).ToString();
                }
                if (oValue is Double)
                {
                    Value = ((Double)((IITagProperty)CSTagProperty).Value).ToString();
                }
            }
            return true;
        }
        #endregion
    }
}
