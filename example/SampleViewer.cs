/*
 * A plug-in built on AddInBase that adds one Run button when the host initializes it, and prints
 * each row of every document it is handed: the row's time, each probe's reading and four statistic
 * columns. AddInBaseTests expects a press of the button's id to reach its Click and the options-OK
 * id to reach OptionsOkPressed. It expects any other id to reach the ButtonStateChanged handler
 * set in the constructor.
 */
using System;
using System.AddIn;
using System.ComponentModel;
using System.Linq;
using DataViewerPipelineCommon;
using MSDataViewer.AddInViews;

namespace Example
{
    /// <summary>
    /// A data-viewer plug-in with one button, which prints what the host hands it.
    /// </summary>
    [AddIn("Sample viewer", Version = "1.0.0.0")]
    public class SampleViewer : AddInBase<ButtonRequestObject>
    {
        public static readonly Guid RunId = new Guid("{0F6D2C1E-3B7A-4E55-9A63-2E1B8C4D7F10}");

        public SampleViewer()
        {
            ButtonStateChanged += (sender, e) => Console.WriteLine("Unclaimed press: " + e.ButtonId);
        }

        public override string UpdateCheckUrl { get { return null; } }

        public override void InitializeDataViewer2(IMSDataViewersHost host)
        {
            var button = new ButtonRequestObject(null, RunId, "Run", "Sample", true);
            button.Click += (sender, e) => Console.WriteLine("Clicked: " + button.Text);
            AddButton(button);
        }

        public override void OptionsOkPressed()
        {
            Console.WriteLine("Options OK");
        }

        public override void DocumentAdded(IMSDocument theDocument)
        {
            // The collection names the document's columns first and then the statistic columns
            // "-12" to "-1"; the loop below reads "-1" to "-4".
            var table = new DataTableProxyCollection(theDocument);
            PropertyDescriptorCollection columns = table.GetItemProperties(null);
            foreach (DataTableProxyRow row in table)
            {
                var values = theDocument.RequestListOfProbes()
                    .Select(p => string.Format("probe {0}: {1}", p.iProbeID, row.GetReadingForProbe(p.iProbeID) ?? "-"));
                // A missing value, or one that is not a reading, prints as "-"; "0.##" keeps up to
                // two decimals, so -17.5 prints as -17.5 and 5.0 as 5.
                var statistics = new[] { "-1", "-2", "-3", "-4" }
                    .Select(name => columns[name].GetValue(row) as ProbeReadingClass)
                    .Select(s => s == null ? "-" : s.Reading.ToString("0.##"));
                Console.WriteLine("{0:HH:mm}  {1}  temperature max/min/average/range: {2}",
                    row[0], string.Join(", ", values), string.Join("/", statistics));
            }
        }

        public override void DocumentRemoved(Guid documentId)
        {
        }

        protected override void Dispose(bool disposing)
        {
        }
    }
}
