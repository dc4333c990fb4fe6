/*
 * Exposes the current display units, as text and as UnitsType, and the number of decimal places,
 * along with methods that convert a reading for a probe type class or format it as text for a
 * probe.
 */
namespace MSDataViewer.AddInViews
{
    public interface IMSReadingFormat
    {
        string Units { get; }
        int NumberOfDecimalPlaces { get; }
        UnitsType UnitsAsEnum { get; }
        decimal ConvertReading(ProbeTypeClass probeTypeClass, decimal reading, bool convertToSelectedUnits);
        string FormatForDisplay(int probeID, decimal reading, bool convert);
        string FormatForDisplay(int probeID, decimal reading, bool convert, bool isOffset);
    }
}
