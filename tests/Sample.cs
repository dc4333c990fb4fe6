/*
 * Builds the document that the row and wrapper tests share: six columns and three rows, with
 * probes 1 to 3 given ids equal to their column indexes. Row 0 fills every cell, and probe 1
 * carries a 0.5 offset, so its effective temperature of 21 differs from its raw 20.5. Row 1 leaves
 * probe 2 and the note empty, and row 2 has only a time. Each call returns a new Document, so a
 * test that alters one cannot affect another.
 */
using System;
using DataViewerPipelineCommon;
using Host;
using MSDataViewer.AddInViews;

namespace MSDataViewer.AddInViews.Tests
{
    /// <summary>
    /// A stand-in document: time, two temperature probes, one humidity probe, a note and a factor.
    /// </summary>
    internal static class Sample
    {
        /// <summary>
        /// Has UTC kind; the later rows are one and two minutes after it.
        /// </summary>
        public static readonly DateTime Start = new DateTime(2024, 3, 1, 8, 0, 0, DateTimeKind.Utc);

        public static ProbeReadingClass Reading(decimal reading, decimal offset)
        {
            return new ProbeReadingClass { Reading = reading, Offset = offset };
        }

        public static Document Document()
        {
            var document = new Document();
            document.AddColumn("Time", typeof(DateTime));
            document.AddColumn("Probe 1", typeof(ProbeReadingClass));
            document.AddColumn("Probe 2", typeof(ProbeReadingClass));
            document.AddColumn("Probe 3", typeof(ProbeReadingClass));
            document.AddColumn("Note", typeof(string));
            document.AddColumn("Factor", typeof(decimal));
            document.AddProbe(1, ProbeTypeClass.Temperature);
            document.AddProbe(2, ProbeTypeClass.Temperature);
            document.AddProbe(3, ProbeTypeClass.Humidity);
            document.AddRow(Start, Reading(20.5m, 0.5m), Reading(22m, 0m), Reading(40m, 0m), "door open", 1.25m);
            document.AddRow(Start.AddMinutes(1), Reading(21m, 0m), null, Reading(50m, 0m), null, 2m);
            document.AddRow(Start.AddMinutes(2), null, null, null, null, null);
            return document;
        }
    }
}
