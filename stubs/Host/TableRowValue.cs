// Part of the stand-in host: one cell as the host sends it, a text and the .NET type it stands for.
using System;
using System.Globalization;
using DataViewerPipelineCommon;
using MSDataViewer.AddInViews;

namespace Host
{
    public class TableRowValue : IDataTableRowValue
    {
        public TableRowValue(string itemValue, Type itemType)
        {
            ItemValue = itemValue;
            ItemType = itemType;
        }

        public string ItemValue { get; set; }
        public Type ItemType { get; }

        /// <summary>
        /// Writes a value as the host does: DateTime as its ToBinary text, a probe reading as
        /// "PRC|reading|offset", null as DBNull, anything else as invariant text.
        /// </summary>
        public static TableRowValue From(object value)
        {
            if (value == null)
            {
                return new TableRowValue(string.Empty, typeof(DBNull));
            }
            if (value is DateTime)
            {
                return new TableRowValue(((DateTime)value).ToBinary().ToString(CultureInfo.InvariantCulture), typeof(DateTime));
            }
            ProbeReadingClass reading = value as ProbeReadingClass;
            if (reading != null)
            {
                return new TableRowValue(string.Format(CultureInfo.InvariantCulture, "PRC|{0}|{1}", reading.Reading, reading.Offset), typeof(string));
            }
            return new TableRowValue(Convert.ToString(value, CultureInfo.InvariantCulture), value.GetType());
        }
    }
}
