// Part of the stand-in host: what the host tells of one probe. The library reads only its id and
// class; the rest holds what a caller sets.
using System;
using MSDataViewer.AddInViews;

namespace Host
{
    public class Probe : IProbeInformation
    {
        public Probe(int iProbeID, int probeTypeClass)
        {
            this.iProbeID = iProbeID;
            ProbeTypeClass = probeTypeClass;
        }

        public int iProbeID { get; }
        public int ProbeTypeClass { get; }
        public string SerialNumber { get; }
        public IProbeTypeInformation ProbeType { get; }
        public decimal HighLimit { get; set; }
        public decimal LowLimit { get; set; }
        public DateTime LastCalibrationDate { get; }
        public decimal LastReading { get; set; }
        public DateTime LastReadingTime { get; set; }
        public string Name { get; set; }
        public decimal Offset { get; set; }
        public bool ForceConnected { get; }
        public int? SignalStrength { get; }
        public int? BatteryLevel { get; }
    }
}
