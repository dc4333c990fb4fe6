/*
 * Checks ButtonRequestObject in four areas: when PropertyChanged fires and with which name, and
 * that SwitchToTabThisButtonIsOn also signals the host through _PropertyChanged. It also checks
 * that the icon is kept as a BMP stream and which lambda shapes the Notify extension ignores.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using MSDataViewer.AddInViews;
using Xunit;
using PropertyChangedEventArgs = TORLANOR.ThermaDataStudio.AddInViews.PropertyChangedEventArgs;

namespace MSDataViewer.AddInViews.Tests
{
    public class ButtonRequestObjectTests
    {
        /// <summary>
        /// Collects each changed property name in order and checks that the sender is the button
        /// itself.
        /// </summary>
        private static List<string> Changes(ButtonRequestObject button)
        {
            var changes = new List<string>();
            button.PropertyChanged += (sender, e) =>
            {
                Assert.Same(button, sender);
                changes.Add(e.PropertyName);
            };
            return changes;
        }

        [Fact]
        public void IsCheckedRaisesOnlyOnARealChange()
        {
            var button = new ButtonRequestObject(null, Guid.NewGuid(), "Run", "Tools", true);
            var changes = Changes(button);

            button.IsChecked = true;
            // The second assignment repeats the value, so only the first should raise.
            button.IsChecked = true;

            Assert.Equal(new[] { "IsChecked" }, changes);
        }

        [Fact]
        public void VisibleRaisesOnEveryAssignment()
        {
            var button = new ButtonRequestObject(null, Guid.NewGuid(), "Run", "Tools", true);
            var changes = Changes(button);

            button.Visible = true;
            // Unlike IsChecked, Visible raises even when the value does not change.
            button.Visible = true;

            Assert.Equal(new[] { "Visible", "Visible" }, changes);
        }

        [Fact]
        public void SwitchToTabSignalsTheHostAndListeners()
        {
            var button = new ButtonRequestObject(null, Guid.NewGuid(), "Run", "Tools", true);
            var changes = Changes(button);
            var hostChanges = new List<string>();
            button._PropertyChanged += (sender, e) => hostChanges.Add(e.PropertyName);

            button.SwitchToTabThisButtonIsOn();

            Assert.Equal(new[] { "SwitchToTabThisButtonIsOn" }, changes);
            Assert.Equal(changes, hostChanges);
        }

        [Fact]
        public void IconIsCopiedIntoABmpStream()
        {
            ButtonRequestObject button;
            using (var image = new Bitmap(3, 2))
            {
                // The bitmap is disposed right after construction, so the Icon read below must be
                // a copy the button holds itself.
                button = new ButtonRequestObject(image, Guid.NewGuid(), "Run", "Tools", true);
            }

            // Image.FromStream reads from the current position, so the stream is rewound first.
            button.Icon.Position = 0;
            using (var copy = Image.FromStream(button.Icon))
            {
                Assert.Equal(new Size(3, 2), copy.Size);
            }
            // A BMP file begins with the bytes "BM".
            Assert.Equal((byte)'B', button.Icon.GetBuffer()[0]);
            Assert.Equal((byte)'M', button.Icon.GetBuffer()[1]);
        }

        [Fact]
        public void NotifyIgnoresWhatIsNotAPropertyReadOffAConstant()
        {
            var raised = 0;
            EventHandler<PropertyChangedEventArgs> handler = (sender, e) => raised++;
            var local = new Tuple<int>(1);

            // In turn these are a constant, a static property with no object, a field of the
            // closure, and a property read off that field; none is a property read off a constant
            // object.
            handler.Notify(() => 5);
            handler.Notify(() => DateTime.Now);
            handler.Notify(() => local);
            handler.Notify(() => local.Item1);

            Assert.Equal(0, raised);
        }
    }
}
