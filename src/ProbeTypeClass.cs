/*
 * Classes of probe by measured quantity. The negative values are special items for temperature,
 * humidity and voltage, matching the positive classes 1 to 3.
 */
namespace MSDataViewer.AddInViews
{
    public enum ProbeTypeClass
    {
        SpecialItemVoltage = -3,
        SpecialItemHumidity = -2,
        SpecialItemTemperature = -1,
        Unknown = 0,
        Temperature = 1,
        Humidity = 2,
        Voltage = 3,
        TemperatureDoNotDisplay = 4
    }
}
