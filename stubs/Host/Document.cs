// Part of the stand-in host: a document over an in-memory table that its caller fills. A probe's
// readings stand in the column whose index is its iProbeID. What the library never calls throws
// NotSupportedException.
using System;
using System.Collections.Generic;
using DataViewerPipelineCommon;
using MSDataViewer.AddInViews;

namespace Host
{
    public class Document : IMSDocument
    {
        private readonly List<IDataTableColumn> columns = new List<IDataTableColumn>();
        private readonly List<IDataTableRow> rows = new List<IDataTableRow>();
        private readonly List<IProbeInformation> probes = new List<IProbeInformation>();

#pragma warning disable 67
        public event EventHandler<ProbeUpdatedEventArgs> ProbeUpdated;
        public event EventHandler<AlarmOccurredEventArgs> AlarmOccured;
        public event EventHandler<NewReadingEventArgs> NewReadingOccured;
        public event EventHandler<ProbeInformationEventArgs> ProbeAdded;
        public event EventHandler<ProbeInformationEventArgs> ProbeRemoved;
        public event EventHandler<ReloadDataViewerEventArgs> ReloadDataViewer;
        public event EventHandler<UpdateDisplayEventArgs> UpdateDisplayFormat;
#pragma warning restore 67
        public event EventHandler<ListChangedEventArgs> ListChanged;

        /// <summary>
        /// Adds a column; its id is its index.
        /// </summary>
        public void AddColumn(string name, Type type)
        {
            columns.Add(new TableColumn(columns.Count, name, type));
        }

        /// <summary>
        /// Adds a probe whose readings stand in the column with index probeId.
        /// </summary>
        public void AddProbe(int probeId, ProbeTypeClass probeTypeClass)
        {
            probes.Add(new Probe(probeId, (int)probeTypeClass));
        }

        /// <summary>
        /// Adds a row with one value a column: DateTime, decimal, string, ProbeReadingClass, or null
        /// for an empty cell.
        /// </summary>
        public void AddRow(params object[] values)
        {
            rows.Add(new TableRow(rows.Count, columns, values));
        }

        /// <summary>
        /// Deletes a row; the rows after it move up one index.
        /// </summary>
        public void RemoveRow(int rowNo)
        {
            rows.RemoveAt(rowNo);
        }

        /// <summary>
        /// Raises ListChanged as the host does when its table changes.
        /// </summary>
        public void RaiseListChanged(System.ComponentModel.ListChangedType type, int newIndex, int oldIndex)
        {
            ListChanged?.Invoke(this, new ListChange((int)type, newIndex, oldIndex));
        }

        public IList<IDataTableColumn> GetColumnNames()
        {
            return columns;
        }

        public IDataTableRow GetRow(int rowNo)
        {
            return rows[rowNo];
        }

        public void SetRow(int rowNo, IDataTableRow value)
        {
            rows[rowNo] = value;
        }

        public int GetNumberOfRows()
        {
            return rows.Count;
        }

        public IList<IProbeInformation> RequestListOfProbes()
        {
            return probes;
        }

        public Guid DocumentGuid { get { throw new NotSupportedException(); } }
        public string FileNameTitleString { get { throw new NotSupportedException(); } }
        public bool IsReadOnly { get { throw new NotSupportedException(); } }

        public IMSReadingFormat RequestDisplayFormat()
        {
            throw new NotSupportedException();
        }

        public IProbeInformation RequestProbeInformation(int iProbeID)
        {
            throw new NotSupportedException();
        }

        public IProbeTypeInformation RequestProbeTypeInformation(int iProbeTypeID)
        {
            throw new NotSupportedException();
        }

        public IList<IMSReading> RequestReadingsBetweenTimesForProbe(DateTime start, DateTime end, int iProbeID)
        {
            throw new NotSupportedException();
        }

        public void UpdateProbeInformation(int probeID, string name, decimal highLimit, decimal lowLimit, decimal offset)
        {
            throw new NotSupportedException();
        }

        public string GetAddInSettings(Guid addIn)
        {
            throw new NotSupportedException();
        }

        public void SetAddInSettings(Guid addIn, string settings)
        {
            throw new NotSupportedException();
        }

        public MassHistoricReadings GetAllReadings()
        {
            throw new NotSupportedException();
        }

        public decimal?[] GetRowNative(ulong a)
        {
            throw new NotSupportedException();
        }

        public IList<RowToReturn> RequestXReadingsBetweenTimes(DateTime start, DateTime end, int x)
        {
            throw new NotSupportedException();
        }
    }
}
