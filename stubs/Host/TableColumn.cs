// Part of the stand-in host: one column of a document's table.
using System;
using MSDataViewer.AddInViews;

namespace Host
{
    public class TableColumn : IDataTableColumn
    {
        public TableColumn(int columnId, string columnName, Type columnType)
        {
            ColumnId = columnId;
            ColumnName = columnName;
            ColumnType = columnType;
        }

        public int ColumnId { get; }
        public string ColumnName { get; }
        public Type ColumnType { get; }
    }
}
