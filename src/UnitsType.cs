/*
 * The units a reading format can report, with Unknown as zero.
 */
namespace MSDataViewer.AddInViews
{
    public enum UnitsType : int
    {
        Unknown = 0,
        DegreesC = 1,
        DegreesF = 2,
        Kelvin = 3,
        Humidity = 4,
        Voltage = 5,
    }
}
