/*
 * Holds an object's anchor and its left and top position, and copies them to and from a
 * LabelManager2 DocObject without changing units.
 */
using System;
using LabelManager2;

namespace Converter
{
    public class Location
    {
        #region アンカー位置

        /// <summary>
        /// Anchor Properties
        /// </summary>
        public EnumAnchor AnchorPoint;
        /// <summary>
        /// Member order sets each value: TopLeft is 0 and BottomRight is 8, and both conversions
        /// below depend on that numbering.
        /// </summary>
        public enum EnumAnchor
        {
            TopLeft,
            TopCenter,
            TopRight,
            CenterLeft,
            Center,
            CenterRight,
            BottomLeft,
            BottomCenter,
            BottomRight,
        }

        #endregion アンカー位置

        #region 縦横位置

        /// <summary>
        /// X,Y Properties
        /// </summary>
        public int X;
        public int Y;

        #endregion 縦横位置


        public Location()
        {
        }

        #region 座標変換

        /// <summary>
        /// CSオブジェクトをロケーションオブジェクトに変換するメソッド
        /// </summary>
        /// <param name="DocObject">ロケーションオブジェクトが参照するCSオブジェクト</param>
        public bool ConvertCSToULD(DocObject DocObject)
        {
            // The DocObject anchor number is one higher than EnumAnchor, so a value of 5 becomes
            // Center (4). Nothing checks the range.
            this.AnchorPoint = (EnumAnchor)((int)DocObject.AnchorPoint - 1);
            this.X = DocObject.Left;
            this.Y = DocObject.Top;

            return true;
        }
        /// <summary>
        /// ロケーションオブジェクトをCSオブジェクトに変換するメソッド
        /// </summary>
        /// <param name="DocObject">ロケーションオブジェクトを反映するCSオブジェクト</param>
        public bool ConvertULDToCS(DocObject DocObject)
		{
            // Adds the one back, so Center (4) is written as 5.
            DocObject.AnchorPoint = (enumAnchorPoint)((int)this.AnchorPoint + 1);
            DocObject.Left = this.X;
            DocObject.Top = this.Y;

            return true;
        }

        #endregion 座標変換
    }
}
