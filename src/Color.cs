/*
 * Converts between a packed integer color and the text "R , G , B" that the shape settings store.
 * In the integer, red sits in bits 16–23, green in bits 8–15 and blue in bits 0–7, so the two
 * methods round-trip the low 24 bits.
 */
using System;

namespace Converter
{
    public class Color
    {
        private Color()
        {

        }

        /// <summary>
        /// Color変換
        /// </summary>
        /// <param name="Color">整数の色値</param>
        /// <returns>"R , G , B" 形式の文字列</returns>
        static public string IntColorToRGB(int Color)
        {


            // Each channel is masked to one byte, so bits above 23 are dropped; 0x123456 gives "18
            // , 52 , 86".
            int nColor = Color & 0xFF;
            string Blue = nColor.ToString();
            nColor     = (Color >> 8) & 0xFF;
            string Green = nColor.ToString();
            nColor     = (Color >> 16) & 0xFF;
            string Red = nColor.ToString();

            return Red + " , " + Green + " , " + Blue;
        }


        /// <summary>
        /// Color変換
        /// </summary>
        /// <param name="RGB">"R , G , B" 形式の文字列</param>
        /// <returns>整数の色値</returns>
        static public int RGBToIntColor(string RGB)
        {
            if (string.IsNullOrEmpty(RGB))
                return 0;

            // Convert.ToInt32 skips the spaces around each part, so "18 , 52 , 86" gives 1193046
            // (0x123456). A string with fewer than two commas makes Substring throw.
            int nend1 = RGB.IndexOf(",", 0);
            string cRed = RGB.Substring(0, nend1);

            int nend2 = RGB.IndexOf(",", nend1 + 1);
            string cGreen = RGB.Substring((nend1 + 1), (nend2 - nend1 - 1));

            string cBlue = RGB.Substring(nend2 + 1);

            return	        
				(Convert.ToInt32(cRed) << 16) + 
				(Convert.ToInt32(cGreen) << 8) + 
				Convert.ToInt32(cBlue);
        }
    }
}
