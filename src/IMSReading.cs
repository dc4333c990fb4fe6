/*
 * One timestamped reading from a probe, identified by probe ID and carrying an offset.
 */
using System;

namespace MSDataViewer.AddInViews
{
    public interface IMSReading
    {
        int iProbeID { get; set; }
        decimal Reading { get; set; }
        DateTime Time { get; set; }
        decimal Offset { get; set; }
    }
}
