// Part of the stand-in host: one row of a document's table, its cells kept as the host sends them.
using System;
using System.Collections.Generic;
using System.Linq;
using DataViewerPipelineCommon;
using MSDataViewer.AddInViews;
using TORLANOR.ThermaDataStudio.AddInViews;

namespace Host
{
    public class TableRow : IDataTableRow
    {
        private readonly IList<IDataTableColumn> columns;
        private readonly object[] values;

#pragma warning disable 67
        public event EventHandler<PropertyChangedEventArgs> PropertyChanged;
#pragma warning restore 67

        public TableRow(int rowId, IList<IDataTableColumn> columns, object[] values)
        {
            RowId = rowId;
            this.columns = columns;
            this.values = values;
        }

        public int RowId { get; }

        public IDataTableRowValue this[int columnNo]
        {
            get { return TableRowValue.From(values[columnNo]); }
            set { throw new NotSupportedException(); }
        }

        public IDataTableRowValue this[string name]
        {
            get { return this[columns.First(c => c.ColumnName == name).ColumnId]; }
            set { throw new NotSupportedException(); }
        }

        /// <summary>
        /// The probe's reading plus its offset, or null where its cell holds none.
        /// </summary>
        public decimal? GetReadingForProbe(int p)
        {
            ProbeReadingClass reading = values[p] as ProbeReadingClass;
            if (reading == null)
            {
                return null;
            }
            return reading.Reading + reading.Offset;
        }

        public IDataTableRowValue GetDateTime()
        {
            throw new NotSupportedException();
        }
    }
}
