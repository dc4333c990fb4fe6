using MSDataViewer.AddInViews;
using Xunit;

namespace MSDataViewer.AddInViews.Tests
{
    public class ProbeTypeClassExtensionsTests
    {
        [Theory]
        [InlineData(ProbeTypeClass.Unknown, false)]
        [InlineData(ProbeTypeClass.TemperatureDoNotDisplay, false)]
        [InlineData(ProbeTypeClass.Temperature, true)]
        [InlineData(ProbeTypeClass.Humidity, true)]
        [InlineData(ProbeTypeClass.Voltage, true)]
        [InlineData(ProbeTypeClass.SpecialItemTemperature, true)]
        public void OnlyUnknownAndDoNotDisplayAreHidden(ProbeTypeClass value, bool displayable)
        {
            Assert.Equal(displayable, value.IsDisplayable());
        }
    }
}
