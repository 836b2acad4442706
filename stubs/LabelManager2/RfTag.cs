// Stand-in for the label application's automation library (namespace TkxRFTAG): a document's RF
// tag with its properties and blocks, kept in memory. No tag is read or written.
using System.Collections.Generic;

namespace TkxRFTAG
{
    public interface IIRfTag
    {
        string Name { get; set; }
        enumRfTagID ID { get; }
        int PropertyCount { get; set; }
        int BlockCount { get; set; }
        RfTagProperty GetProperty(int index);
        RfTagBlock GetBlock(int index);
    }

    public interface IITagBlock
    {
        string Name { get; set; }
        int Size { get; set; }
        enumRfTagBlockDataType DataType { get; set; }
        enumRfTagBlockAttribute Attributes { get; set; }
        int Retries { get; set; }
        string LinkedObjectName { get; set; }
        object Value { get; set; }
    }

    public interface IITagProperty
    {
        string Name { get; set; }
        object Value { get; set; }
    }

    /// <summary>
    /// PropertyCount and BlockCount size the tag's lists; GetProperty and GetBlock count from 0.
    /// </summary>
    public class RfTag : IIRfTag
    {
        readonly List<RfTagProperty> properties = new List<RfTagProperty>();
        readonly List<RfTagBlock> blocks = new List<RfTagBlock>();

        public string Name { get; set; } = "";
        public enumRfTagID ID { get; internal set; }
        public int PropertyCount { get { return properties.Count; } set { Resize(properties, value); } }
        public int BlockCount { get { return blocks.Count; } set { Resize(blocks, value); } }

        public RfTagProperty GetProperty(int index)
        {
            return properties[index];
        }

        public RfTagBlock GetBlock(int index)
        {
            return blocks[index];
        }

        static void Resize<T>(List<T> list, int count) where T : new()
        {
            if (list.Count > count)
                list.RemoveRange(count, list.Count - count);
            while (list.Count < count)
                list.Add(new T());
        }
    }

    public class RfTagBlock : IITagBlock
    {
        public string Name { get; set; } = "";
        public int Size { get; set; }
        public enumRfTagBlockDataType DataType { get; set; }
        public enumRfTagBlockAttribute Attributes { get; set; }
        public int Retries { get; set; }
        public string LinkedObjectName { get; set; } = "";
        public object Value { get; set; }
    }

    public class RfTagProperty : IITagProperty
    {
        public string Name { get; set; } = "";
        public object Value { get; set; }
    }

    public enum enumRfTagID { ccRfTagNone, ccRfTagISO15693, ccRfTagISO14443A, ccRfTagISO18000_6C }
    public enum enumRfTagBlockDataType { ccStr, ccHexaString, ccInteger, ccWideStr, ccDate, ccFloat }
    /// <summary>The application's block attribute flags, passed through as numbers.</summary>
    public enum enumRfTagBlockAttribute { }
}
