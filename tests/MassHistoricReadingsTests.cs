/*
 * Writes raw records in the binary layout MassHistoricReadings reads and checks that they come
 * back grouped by probe and keyed by time. Each record is a 4-byte probe id, an 8-byte
 * DateTime.ToBinary value and an 8-byte ToOACurrency value, placed back to back. Probe 1's records
 * are written out of time order to show they are returned sorted by time.
 */
using System;
using System.IO;
using System.Linq;
using MSDataViewer.AddInViews;
using Xunit;

namespace MSDataViewer.AddInViews.Tests
{
    public class MassHistoricReadingsTests
    {
        /// <summary>
        /// Each record is 20 bytes; ToOACurrency stores the value scaled by 10000 as a long, so
        /// 21.5 is written as 215000.
        /// </summary>
        private static void Write(BinaryWriter writer, int probeId, DateTime time, decimal value)
        {
            writer.Write(probeId);
            writer.Write(time.ToBinary());
            writer.Write(decimal.ToOACurrency(value));
        }

        [Fact]
        public void RecordsComeBackPerProbeInTimeOrder()
        {
            var early = new DateTime(2024, 1, 1, 10, 0, 0);
            var stream = new MemoryStream();
            // Disposing the writer closes the MemoryStream, but ToArray still works on a closed
            // MemoryStream.
            using (var writer = new BinaryWriter(stream))
            {
                Write(writer, 1, early.AddMinutes(2), 22m);
                Write(writer, 2, early, 55m);
                Write(writer, 1, early, 21.5m);
            }

            var readings = new MassHistoricReadings(stream.ToArray());

            Assert.Equal(new[] { 1, 2 }, readings.probeIDs.OrderBy(id => id));
            Assert.Equal(new[] { early, early.AddMinutes(2) }, readings[1].Keys);
            Assert.Equal(new[] { 21.5m, 22m }, readings[1].Values);
            Assert.Equal(55m, readings[2][early]);
            // A probe with no records gives null, not an empty collection.
            Assert.Null(readings[3]);
        }

        [Fact]
        public void PartialRecordThrows()
        {
            // 30 bytes is one 20-byte record plus 10 extra bytes, and the trailing partial record
            // makes the constructor throw an ArgumentException or a derived type.
            Assert.ThrowsAny<ArgumentException>(() => new MassHistoricReadings(new byte[30]));
        }
    }
}
