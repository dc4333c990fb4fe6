/*
 * Defines what a data viewer can ask of an open document: its GUID, title and read-only state,
 * events for probe, alarm, reading, display and list changes, and requests for probes, probe
 * types, readings in a time range and table rows. A viewer can also write back probe name, limits
 * and offset, table rows, and a settings string kept for each add-in GUID.
 */
using System;
using System.Collections.Generic;
using DataViewerPipelineCommon;

namespace MSDataViewer.AddInViews
{
    /// <summary>
    /// Marked non-CLS-compliant because GetRowNative takes a ulong, which the Common Language
    /// Specification does not allow in public signatures.
    /// </summary>
    [CLSCompliant(false)]
    public interface IMSDocument
    {
        Guid DocumentGuid { get; }
        string FileNameTitleString { get; }
        bool IsReadOnly { get; }

        event EventHandler<ProbeUpdatedEventArgs> ProbeUpdated;
        event EventHandler<AlarmOccurredEventArgs> AlarmOccured;
        event EventHandler<NewReadingEventArgs> NewReadingOccured;
        event EventHandler<ProbeInformationEventArgs> ProbeAdded;
        event EventHandler<ProbeInformationEventArgs> ProbeRemoved;
        event EventHandler<ReloadDataViewerEventArgs> ReloadDataViewer;
        event EventHandler<UpdateDisplayEventArgs> UpdateDisplayFormat;
        event EventHandler<ListChangedEventArgs> ListChanged;
        
        IMSReadingFormat RequestDisplayFormat();

        IList<IProbeInformation> RequestListOfProbes();
        IProbeInformation RequestProbeInformation(int iProbeID);

        IProbeTypeInformation RequestProbeTypeInformation(int iProbeTypeID);

        IList<IMSReading> RequestReadingsBetweenTimesForProbe(DateTime start, DateTime end, int iProbeID);

        void UpdateProbeInformation(Int32 probeID, string name, decimal highLimit, decimal lowLimit, decimal offset);

        IList<IDataTableColumn> GetColumnNames();
        IDataTableRow GetRow(int rowNo);
        void SetRow(int rowNo, IDataTableRow value);
        int GetNumberOfRows();

        string GetAddInSettings(Guid addIn);
        void SetAddInSettings(Guid addIn, string settings);

        MassHistoricReadings GetAllReadings();

        /// <summary>
        /// Each cell is a nullable decimal, so a returned row can contain empty cells.
        /// </summary>
        [CLSCompliant(false)]
        decimal?[] GetRowNative(ulong a);

        IList<RowToReturn> RequestXReadingsBetweenTimes(DateTime start, DateTime end, int x);
    }
}
