using System;
using System.Xml.Serialization;
using System.Runtime.InteropServices;

namespace Converter
{
    /// <summary>
    /// Manage the document layout
    /// </summary>
    public class Page
    {
        /// <summary>
        /// Optional. When it is null, no RF tag is created on import.
        /// </summary>
        public RFTag RFTag;

        /// <summary>
        /// Get or Set  the format type ( PSIZE_xxxx constants)
        /// </summary>
        public string FormatType;

        /// <summary>
        /// Get or Set the format name
        /// </summary>
        public string FormatName;

        /// <summary>
        /// Get or Set support type (SUPPORT_xxx constants)
        /// </summary>
        public int SupportType;

        /// <summary>
        /// Get or Set the legacy mode page size
        /// </summary>
        public int PageSize;

        /// <summary>
        /// Get or Set page width in Format measurement units
        /// </summary>
        public int PageWidth;

        /// <summary>
        /// Get or Set page height in Format measurement units
        /// </summary>
        public int PageHeight;

        /// <summary>
        /// Get or Set the label orientation (LOBJ_PORTRAIT, LOBJ_LANDSCAPE)
        /// </summary>
        public EnumOrientation PageOrientation;

        /// <summary>
        /// Get or Set page left margin in Format measurement units
        /// </summary>
        public int PageLeftMargin;

        /// <summary>
        /// Get or Set page top margin in Format measurement units
        /// </summary>
        public int PageTopMargin;

        /// <summary>
        /// Get or Set label width in Format measurement units
        /// </summary>
        public int LabelWidth;

        /// <summary>
        /// Get or Set label height in Format measurement units
        /// </summary>
        public int LabelHeight;

        /// <summary>
        /// Get or Set label corner radius in Format measurement units
        /// </summary>
        public int LabelRadius;

        /// <summary>
        /// Get or Set the number of label across the page
        /// </summary>
        public int HorzNumber;

        /// <summary>
        /// Get or Set the number of label down the page
        /// </summary>
        public int VertNumber;

        /// <summary>
        /// Get or Set space between consecutive labels across the page
        /// </summary>
        public int HorzGap;

        /// <summary>
        /// Get or Set space between consecutive labels down the page in Format measurement units
        /// </summary>
        public int VertGap;

        /// <summary>
        /// Neither conversion maps this field.
        /// </summary>
        public string Comment;

        /// <summary>
        /// Only two values exist because orientation is read back from the boolean Portrait.
        /// </summary>
        public enum EnumOrientation
        {
            Portrait,
            Landscape
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="Doc"></param>
        /// <param name="CsFormat"></param>
        /// <returns></returns>
        public bool ConvertULDToCS(LabelManager2.Document Doc, LabelManager2.Format CsFormat)
        {
            // The RF tag is created and filled before any format field is copied.
            try
            {
                if (this.RFTag != null)
                {
                    // The tag is created at index 1 and then fetched as RFTag(1), so both indexes
                    // must agree.
                    Doc.NewRFTag(this.RFTag.ID, 1);
                    TkxRFTAG.RfTag t1 = Doc.RFTag(1);
                    this.RFTag.ConvertULDToCS(t1);
                    // Releases the COM wrapper as soon as the tag is filled, instead of waiting
                    // for finalization.
                    Marshal.ReleaseComObject(t1);
                }
                CsFormat.StockType = FormatType;
                CsFormat.StockName = FormatName;
                // The stored integer is cast directly, so it must be a valid enumSupportType
                // value.
                CsFormat.SupportType = (LabelManager2.enumSupportType)SupportType;
                CsFormat.PageWidth = PageWidth;
                CsFormat.PageHeight = PageHeight;
                // Only Portrait maps to true. Any other value gives landscape.
                CsFormat.Portrait = (this.PageOrientation == EnumOrientation.Portrait);
                CsFormat.MarginLeft = PageLeftMargin;
                CsFormat.MarginTop = PageTopMargin;
                CsFormat.LabelWidth = LabelWidth;
                CsFormat.LabelHeight = LabelHeight;
                CsFormat.Corner = LabelRadius;
                CsFormat.ColumnCount = HorzNumber;
                CsFormat.RowCount = VertNumber;
                CsFormat.HorizontalGap = HorzGap;
                CsFormat.VerticalGap = VertGap;
            }
            catch (Exception ex)
            {
                // Format fields assigned before the failure stay applied.
                DorroNia.AlertMessageBox.Show(ex.Message);
                return false;
            }

            return true;
        }

        public bool ConvertCSToULD(LabelManager2.Document Doc, LabelManager2.Format CsFormat)
        {
            try
            {
                // Tag 1 is read back. A null result means there is no tag, and RFTag is left
                // untouched.
                TkxRFTAG.RfTag t1 = Doc.RFTag(1);
                if (t1 != null)
                {
                    this.RFTag = new RFTag();
                    this.RFTag.ConvertCSToULD(t1);
                    Marshal.ReleaseComObject(t1);
                }
                FormatType = CsFormat.StockType;
                FormatName = CsFormat.StockName;
                SupportType = (int)CsFormat.SupportType;
                PageWidth = CsFormat.PageWidth;
                PageHeight = CsFormat.PageHeight;
                if (CsFormat.Portrait)
                    PageOrientation = EnumOrientation.Portrait;
                else
                    PageOrientation = EnumOrientation.Landscape;
                PageLeftMargin = CsFormat.MarginLeft;
                PageTopMargin = CsFormat.MarginTop;
                LabelWidth = CsFormat.LabelWidth;
                LabelHeight = CsFormat.LabelHeight;
                LabelRadius = CsFormat.Corner;
                HorzNumber = CsFormat.ColumnCount;
                VertNumber = CsFormat.RowCount;
                HorzGap = CsFormat.HorizontalGap;
                VertGap = CsFormat.VerticalGap;
            }
            catch (Exception ex)
            {
                DorroNia.AlertMessageBox.Show(ex.Message);
                return false;
            }

            return true;
        }


    }
}
