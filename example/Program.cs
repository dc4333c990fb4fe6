using System;
using DataViewerPipelineCommon;
using Host;
using MSDataViewer.AddInViews;

namespace Example
{
    /// <summary>
    /// Plays the host with the stand-in in stubs/Host: loads the sample plug-in, presses buttons and
    /// hands it a document.
    /// </summary>
    public static class Program
    {
        private static ProbeReadingClass Reading(decimal reading, decimal offset)
        {
            return new ProbeReadingClass { Reading = reading, Offset = offset };
        }

        public static void Main()
        {
            var host = new ViewerHost();
            var viewer = new SampleViewer();
            Console.WriteLine("{0} {1}", viewer.Name, viewer.Version);
            viewer.InitializeDataViewer(host);

            host.Press(SampleViewer.RunId);
            // AddInBaseTests expects this id to reach OptionsOkPressed only; the fresh id after it
            // matches no button and goes to ButtonStateChanged.
            host.Press(new Guid("{5D708FE1-9C3D-43c5-A623-963D644A02DD}"));
            host.Press(Guid.NewGuid());

            var document = new Document();
            document.AddColumn("Time", typeof(DateTime));
            document.AddColumn("Fridge", typeof(ProbeReadingClass));
            document.AddColumn("Freezer", typeof(ProbeReadingClass));
            document.AddColumn("Humidity", typeof(ProbeReadingClass));
            document.AddProbe(1, ProbeTypeClass.Temperature);
            document.AddProbe(2, ProbeTypeClass.Temperature);
            document.AddProbe(3, ProbeTypeClass.Humidity);
            var start = new DateTime(2024, 3, 1, 8, 0, 0);
            document.AddRow(start, Reading(4.5m, 0.5m), Reading(-18m, 0m), Reading(45m, 0m));
            // The null leaves the Freezer cell empty, so probe 2 prints as "-" in this row.
            document.AddRow(start.AddMinutes(10), Reading(5.5m, 0.5m), null, Reading(47m, 0m));
            document.AddRow(start.AddMinutes(20), Reading(6m, 0.5m), Reading(-17.5m, 0m), Reading(46m, 0m));
            viewer.DocumentAdded(document);

            viewer.Dispose();
            host.Press(SampleViewer.RunId);
        }
    }
}
