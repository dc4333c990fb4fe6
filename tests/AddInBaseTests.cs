using System;
using System.AddIn;
using System.Collections.Generic;
using Host;
using MSDataViewer.AddInViews;
using Xunit;

namespace MSDataViewer.AddInViews.Tests
{
    public class AddInBaseTests
    {
        /// <summary>
        /// Pressing this id is expected to call OptionsOkPressed rather than a button's Click or
        /// ButtonStateChanged.
        /// </summary>
        private static readonly Guid OptionsOkId = new Guid("{5D708FE1-9C3D-43c5-A623-963D644A02DD}");

        [AddIn("Test viewer", Version = "1.2.3.4")]
        private class TestViewer : AddInBase<ButtonRequestObject>
        {
            /// <summary>
            /// Each of these fields records one kind of call, so the tests can see where a press
            /// went.
            /// </summary>
            public IMSDataViewersHost InitializedWith;
            public int OptionsOk;
            public readonly List<Guid> Unclaimed = new List<Guid>();

            public TestViewer()
            {
                ButtonStateChanged += (sender, e) => Unclaimed.Add(e.ButtonId);
            }

            /// <summary>
            /// Makes the protected AddButton callable from the tests.
            /// </summary>
            public void Add(ButtonRequestObject button)
            {
                AddButton(button);
            }

            public override string UpdateCheckUrl { get { return null; } }
            public override void OptionsOkPressed() { OptionsOk++; }
            public override void InitializeDataViewer2(IMSDataViewersHost host) { InitializedWith = host; }
            public override void DocumentAdded(IMSDocument theDocument) { }
            public override void DocumentRemoved(Guid documentId) { }
            protected override void Dispose(bool disposing) { }
        }

        /// <summary>
        /// Has no AddIn attribute of its own; the last test expects it to take the plug-in
        /// assembly's name and version, so TestViewer's attribute is not used for it.
        /// </summary>
        private class UnnamedViewer : TestViewer
        {
        }

        /// <summary>
        /// Has a name but no Version, so only the version should come from the assembly.
        /// </summary>
        [AddIn("Named only")]
        private class NamedOnlyViewer : TestViewer
        {
        }

        /// <summary>
        /// Every Click appends the id from its event args to the shared list, so the list shows how
        /// many buttons fired and for which id.
        /// </summary>
        private static ButtonRequestObject Button(Guid id, List<object> clicks)
        {
            var button = new ButtonRequestObject(null, id, "Run", "Tools", true);
            button.Click += (sender, e) => clicks.Add(e.ButtonId);
            return button;
        }

        [Fact]
        public void PressOfListedButtonReachesEveryButtonWithThatId()
        {
            var host = new ViewerHost();
            var viewer = new TestViewer();
            var id = Guid.NewGuid();
            var clicks = new List<object>();
            viewer.Add(Button(id, clicks));
            // A second button with the same id is accepted and kept, as the count of three below
            // shows.
            viewer.Add(Button(id, clicks));
            viewer.Add(Button(Guid.NewGuid(), clicks));
            // The buttons are added before the host is known, and they still receive its presses.
            viewer.InitializeDataViewer(host);

            host.Press(id);

            Assert.Same(host, viewer.InitializedWith);
            // Each of the two buttons with the pressed id fires once, and the third stays silent.
            Assert.Equal(new object[] { id, id }, clicks);
            Assert.Empty(viewer.Unclaimed);
            Assert.Equal(3, viewer.Buttons.Count);
        }

        [Fact]
        public void OptionsOkIdCallsOptionsOkPressedOnly()
        {
            var host = new ViewerHost();
            var viewer = new TestViewer();
            viewer.InitializeDataViewer(host);

            host.Press(OptionsOkId);

            Assert.Equal(1, viewer.OptionsOk);
            Assert.Empty(viewer.Unclaimed);
        }

        [Fact]
        public void UnclaimedPressRaisesButtonStateChanged()
        {
            var host = new ViewerHost();
            var viewer = new TestViewer();
            var clicks = new List<object>();
            viewer.Add(Button(Guid.NewGuid(), clicks));
            viewer.InitializeDataViewer(host);
            var id = Guid.NewGuid();

            host.Press(id);

            Assert.Equal(new[] { id }, viewer.Unclaimed);
            Assert.Empty(clicks);
            Assert.Equal(0, viewer.OptionsOk);
        }

        [Fact]
        public void NoPressReachesADisposedViewer()
        {
            var host = new ViewerHost();
            var viewer = new TestViewer();
            var id = Guid.NewGuid();
            var clicks = new List<object>();
            viewer.Add(Button(id, clicks));
            viewer.InitializeDataViewer(host);

            viewer.Dispose();
            host.Press(id);
            host.Press(Guid.NewGuid());
            host.Press(OptionsOkId);

            Assert.Empty(clicks);
            Assert.Empty(viewer.Unclaimed);
            Assert.Equal(0, viewer.OptionsOk);
        }

        [Fact]
        public void InitializeWithoutHostThrows()
        {
            var viewer = new TestViewer();

            Assert.Throws<ArgumentNullException>(() => viewer.InitializeDataViewer(null));
            // The null check comes before InitializeDataViewer2, which would otherwise have
            // recorded the host.
            Assert.Null(viewer.InitializedWith);
        }

        [Fact]
        public void NameAndVersionComeFromAddInAttribute()
        {
            var viewer = new TestViewer();

            Assert.Equal("Test viewer", viewer.Name);
            Assert.Equal(new Version(1, 2, 3, 4), viewer.Version);
            // CurrentVersion, from IAutoUpdate, is expected to equal Version.
            Assert.Equal(viewer.Version, viewer.CurrentVersion);
        }

        [Fact]
        public void WithoutAttributeOrItsVersionTheyComeFromThePlugInAssembly()
        {
            var viewer = new UnnamedViewer();
            var plugInAssembly = typeof(UnnamedViewer).Assembly.GetName();

            Assert.Equal(plugInAssembly.Name, viewer.Name);
            Assert.Equal(plugInAssembly.Version, viewer.Version);
            Assert.Equal("Named only", new NamedOnlyViewer().Name);
            Assert.Equal(plugInAssembly.Version, new NamedOnlyViewer().Version);
        }
    }
}
