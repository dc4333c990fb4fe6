using System;
using System.Text;
using System.Windows.Media;

namespace MSDataViewer.AddInViews
{
    public static class ContractHelper
    {

        /// <summary>
        /// Converts to color.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <returns></returns>
        public static Color ConvertToColor(Int64 value)
        {

            // On little-endian hardware byte 0 is alpha: 0xFF336699 gives A=0x99, R=0x66, G=0x33,
            // B=0xFF. The upper four bytes are unused.
            Byte[] sb = BitConverter.GetBytes(value);
            return Color.FromArgb(sb[0], sb[1], sb[2], sb[3]);
        }


    }
}
