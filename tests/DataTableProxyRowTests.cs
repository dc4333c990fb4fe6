/*
 * Checks how DataTableProxyRow turns the cells of a Sample document back into values. It covers
 * cells read by index or by column name, probe text parsed into ProbeReadingClass or a double,
 * negative indexes that give per-class statistics, and the row's text form. Each test gets its
 * rows through Row, which wraps a fresh Sample document in its own DataTableProxyCollection, so no
 * state is shared between tests. The cases show double mode changing plain probe cells while
 * statistics stay ProbeReadingClass.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Threading;
using DataViewerPipelineCommon;
using Host;
using MSDataViewer.AddInViews;
using Xunit;

namespace MSDataViewer.AddInViews.Tests
{
    public class DataTableProxyRowTests
    {
        /// <summary>
        /// Runs read with the current thread's culture set to name, then restores the previous
        /// culture in finally, so a failing assertion or an exception inside read cannot leave
        /// later tests running under that culture.
        /// </summary>
        internal static T UnderCulture<T>(string name, Func<T> read)
        {
            var culture = Thread.CurrentThread.CurrentCulture;
            Thread.CurrentThread.CurrentCulture = new CultureInfo(name);
            try
            {
                return read();
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = culture;
            }
        }

        /// <summary>
        /// Sets the double-mode flag on the collection and then indexes it; the cast needs the
        /// collection's indexer to return a DataTableProxyRow.
        /// </summary>
        private static DataTableProxyRow Row(int index, bool returnDouble = false)
        {
            var collection = new DataTableProxyCollection(Sample.Document());
            collection.ReturnDoubleNotProbeReadingClass = returnDouble;
            return (DataTableProxyRow)collection[index];
        }

        [Fact]
        public void CellsAreReconstituted()
        {
            var row = Row(0);

            var reading = Assert.IsType<ProbeReadingClass>(row[1]);
            Assert.Equal(20.5m, reading.Reading);
            Assert.Equal(0.5m, reading.Offset);
            Assert.Equal(Sample.Start, row[0]);
            Assert.Equal("door open", row["Note"]);
            // de-DE uses a comma as its decimal separator, so getting 1.25 back shows the Factor
            // cell is not parsed through the current culture.
            Assert.Equal(1.25m, UnderCulture("de-DE", () => row[5]));
            Assert.Null(Row(1)[2]);
            // In double mode probe 1 comes back as reading plus offset: 20.5 + 0.5 = 21.0.
            Assert.Equal(21.0, Row(0, true)[1]);
        }

        [Fact]
        public void ProbeReadingTextIsReadInAnyCaseAndFromItsOwnType()
        {
            // The lowercase prefix is accepted, and with a plain string type and the flag false it
            // gives a ProbeReadingClass; with the ProbeReadingClass type and the flag true, the
            // same text gives 1.5 + 0.25 = 1.75 as a double.
            var lower = DataTableProxyRow.ReconstituteObject(new TableRowValue("prc|1.5|0.25", typeof(string)), false);
            var typed = DataTableProxyRow.ReconstituteObject(new TableRowValue("PRC|1.5|0.25", typeof(ProbeReadingClass)), true);

            Assert.Equal(1.5m, Assert.IsType<ProbeReadingClass>(lower).Reading);
            Assert.Equal(1.75, typed);
            // Text with only two fields is rejected with a FormatException.
            Assert.Throws<FormatException>(() => ProbeReadingClass.Parse("PRC|1.5"));
        }

        [Fact]
        public void TemperatureStatisticsApplyOffsets()
        {
            var row = Row(0);
            var properties = TypeDescriptor.GetProperties(row);

            // Temperature statistics use reading plus offset: probe 1 is 20.5 + 0.5 = 21 and probe
            // 2 is 22, giving max 22 at -1, min 21 at -2, mean 21.5 at -3 and range 1 with offset
            // 0 at -4. The humidity probe is not counted, and -1 can also be read as a
            // TypeDescriptor property named "-1".
            Assert.Equal(22m, ((ProbeReadingClass)properties["-1"].GetValue(row)).Reading);
            Assert.Equal(21m, ((ProbeReadingClass)row[-2]).Reading);
            Assert.Equal(21.5m, ((ProbeReadingClass)row[-3]).Reading);
            Assert.Equal(1m, ((ProbeReadingClass)row[-4]).Reading);
            Assert.Equal(0m, ((ProbeReadingClass)row[-4]).Offset);
        }

        [Fact]
        public void StatisticsAreReadInDoubleModeToo()
        {
            var row = Row(0, true);

            Assert.Equal(22m, ((ProbeReadingClass)row[-1]).Reading);
        }

        [Fact]
        public void RowWithoutAFirstValueShowsAsEmptyText()
        {
            var collection = new DataTableProxyCollection(Sample.Document());

            // Both a missing row and a row whose first value is null give empty text.
            Assert.Equal(string.Empty, new DataTableProxyRow(null, collection, false).ToString());
            var emptyFirst = new TableRow(0, collection.GetDocument().GetColumnNames(), new object[] { null });
            Assert.Equal(string.Empty, new DataTableProxyRow(emptyFirst, collection, false).ToString());
        }

        [Fact]
        public void StatisticsOfAClassWithNoReadableValueAreNull()
        {
            // Row 2 has no temperature reading, so -1 is null, and -9 gives null. -5 is the
            // humidity maximum, and probe 3 is the only humidity probe, reading 40.
            Assert.Null(Row(2)[-1]);
            Assert.Null(Row(0)[-9]);
            Assert.Equal(40m, ((ProbeReadingClass)Row(0)[-5]).Reading);
        }

        [Fact]
        public void GetReadingForProbeGivesReadingPlusOffset()
        {
            // The result is reading plus offset, a decimal normally and a double in double mode;
            // an empty cell gives null.
            Assert.Equal(21.0m, Row(0).GetReadingForProbe(1));
            Assert.Equal(21.0, Row(0, true).GetReadingForProbe(1));
            Assert.Null(Row(1).GetReadingForProbe(2));
        }
    }
}
