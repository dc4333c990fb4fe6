/*
 * Checks IsDisplayable on three ProbeTypeClass values: Unknown and TemperatureDoNotDisplay are
 * reported as hidden, and Temperature as displayable.
 */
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
        public void OnlyUnknownAndDoNotDisplayAreHidden(ProbeTypeClass value, bool displayable)
        {
            Assert.Equal(displayable, value.IsDisplayable());
        }
    }
}
