using System;
using System.Globalization;

namespace DataViewerPipelineCommon
{
    /// <summary>
    /// A probe reading with its calibration offset. A table cell holds it as the text
    /// "PRC|&lt;reading&gt;|&lt;offset&gt;" in invariant culture.
    /// </summary>
    public class ProbeReadingClass
    {
        public decimal Reading { get; set; }

        public decimal Offset { get; set; }

        /// <summary>
        /// Reads the text form "PRC|reading|offset"; the prefix may be in any case.
        /// </summary>
        /// <exception cref="FormatException">The text is not of that form.</exception>
        public static ProbeReadingClass Parse(string value)
        {
            string[] parts = value.Split('|');
            if (parts.Length != 3 || !string.Equals(parts[0], "PRC", StringComparison.OrdinalIgnoreCase))
            {
                throw new FormatException("A probe reading is written as PRC|reading|offset.");
            }
            ProbeReadingClass answer = new ProbeReadingClass();
            answer.Reading = decimal.Parse(parts[1], NumberStyles.Number, CultureInfo.InvariantCulture);
            answer.Offset = decimal.Parse(parts[2], NumberStyles.Number, CultureInfo.InvariantCulture);
            return answer;
        }

        /// <summary>
        /// The reading with its offset applied.
        /// </summary>
        public static explicit operator double(ProbeReadingClass value)
        {
            return (double)(value.Reading + value.Offset);
        }
    }
}
