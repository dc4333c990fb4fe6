/*
 * One probe's ID, serial number, type, alarm limits, offset, name, last reading, and last
 * calibration date. Name, limits, offset and last reading can be set. SignalStrength and
 * BatteryLevel are nullable, so a probe may have neither value.
 */
namespace MSDataViewer.AddInViews
{
    public interface IProbeInformation
    {
        int iProbeID { get; }
        string SerialNumber { get; }
        IProbeTypeInformation ProbeType { get; }
        decimal HighLimit { get; set; }
        decimal LowLimit { get; set; }
        System.DateTime LastCalibrationDate { get; }
        decimal LastReading { get; set; }
        System.DateTime LastReadingTime { get; set; }
        string Name { get; set; }
        decimal Offset { get; set; }
        /// <summary>
        /// This property is an int, while IMSReadingFormat.ConvertReading takes the ProbeTypeClass
        /// enum, so callers cast between the two.
        /// </summary>
        int ProbeTypeClass { get; }
        bool ForceConnected {get;}
        int? SignalStrength { get; }
        int? BatteryLevel { get; }
    }
}
