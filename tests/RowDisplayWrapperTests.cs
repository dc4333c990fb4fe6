/*
 * Checks RowDisplayWrapper, which reads one document row and gets its per-class statistics through
 * delegates passed at construction. Wrapper supplies a delegate that asks a
 * DataTableProxyCollection over the same document for the probes of a ProbeTypeClass, plus the
 * document's GetColumnNames method as the source of names. For the Sample rows the expected values
 * match those in DataTableProxyRowTests.
 */
using System.Linq;
using DataViewerPipelineCommon;
using Host;
using MSDataViewer.AddInViews;
using Xunit;

namespace MSDataViewer.AddInViews.Tests
{
    public class RowDisplayWrapperTests
    {
        private static RowDisplayWrapper Wrapper(Document document, int index, bool returnDouble = false)
        {
            var collection = new DataTableProxyCollection(document);
            return new RowDisplayWrapper(document.GetRow(index), returnDouble,
                value => collection.GetProbesWhichAre(value).ToList(), document.GetColumnNames);
        }

        [Fact]
        public void HumidityStatisticsComeThroughTheDelegate()
        {
            var document = new Document();
            document.AddColumn("Humidity 0", typeof(ProbeReadingClass));
            document.AddColumn("Humidity 1", typeof(ProbeReadingClass));
            document.AddColumn("Humidity 2", typeof(ProbeReadingClass));
            for (int i = 0; i < 3; i++)
            {
                document.AddProbe(i, ProbeTypeClass.Humidity);
            }
            // Probe ids 0 to 2 match column indexes 0 to 2. After offsets the readings are 50, 40
            // (39 + 1) and 60.
            document.AddRow(Sample.Reading(50m, 0m), Sample.Reading(39m, 1m), Sample.Reading(60m, 0m));
            var wrapper = Wrapper(document, 0);

            // Indexes -5 to -8 give the humidity max 60, min 40, mean 50 and range 20. -1 is null
            // because this document has no temperature probe.
            var statistics = Enumerable.Range(5, 4).Select(i => ((ProbeReadingClass)wrapper[-i]).Reading);

            Assert.Equal(new[] { 60m, 40m, 50m, 20m }, statistics);
            Assert.Null(wrapper[-1]);
        }

        [Fact]
        public void StatisticsAreReadInDoubleModeToo()
        {
            var wrapper = Wrapper(Sample.Document(), 0, true);

            Assert.Equal(21.5m, ((ProbeReadingClass)wrapper[-3]).Reading);
        }

        [Fact]
        public void DescriptorsReadTheWrapper()
        {
            var wrapper = Wrapper(Sample.Document(), 0);

            var properties = wrapper.GetProperties();

            // The six-column Sample document yields 18 descriptors, found both by column name
            // ("Time") and by statistic index ("-3").
            Assert.Equal(18, properties.Count);
            Assert.Equal(Sample.Start, properties["Time"].GetValue(wrapper));
            Assert.Equal(21.5m, ((ProbeReadingClass)properties["-3"].GetValue(wrapper)).Reading);
            // With both delegates null a plain probe cell still reads: row 1's probe 1 in double
            // mode is 21 + 0 = 21.0.
            Assert.Equal(21.0, new RowDisplayWrapper(Sample.Document().GetRow(1), true, null, null)[1]);
        }

        [Fact]
        public void DecimalIsReadAsInvariantTextUnderACommaCulture()
        {
            var wrapper = Wrapper(Sample.Document(), 0);

            Assert.Equal(1.25m, DataTableProxyRowTests.UnderCulture("de-DE", () => wrapper[5]));
        }
    }
}
