/*
 * Unpacks a 64-bit integer into a WPF Color, using its first four bytes as alpha, red, green and
 * blue.
 */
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

            Byte[] bytes = BitConverter.GetBytes(value);
            // On little-endian hardware bytes[0] is the lowest byte and becomes alpha; the upper
            // four bytes are ignored.
            return Color.FromArgb(bytes[0], bytes[1], bytes[2], bytes[3]);
        }


    }
}
