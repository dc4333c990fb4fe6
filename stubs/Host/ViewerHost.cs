// Plain stand-in for the host program's viewer host, which can't be had here. It only reports
// button presses; what the library never calls throws NotSupportedException.
using System;
using System.Windows;
using MSDataViewer.AddInViews;
using TORLANOR.ThermaDataStudio.AddInViews;

namespace Host
{
#pragma warning disable 67
    public class ViewerHost : IMSDataViewersHost
    {
        public event EventHandler<ButtonStateChangedEventArgs> ButtonStateChangeOccured;
        public event EventHandler<CommonEventsEventArgs> Print;
        public event EventHandler<CommonEventsEventArgs> PrintPreview;
        public event EventHandler<CommonEventsEventArgs> DocumentActivated;
        public event EventHandler<CommonEventsEventArgs> ControlGotFocus;
        public event EventHandler<CommonEventsEventArgs> ControlLostFocus;
#pragma warning restore 67

        /// <summary>
        /// Reports that the button with this id was pressed.
        /// </summary>
        public void Press(Guid buttonId)
        {
            ButtonStateChangeOccured?.Invoke(this, new ButtonPress(buttonId));
        }

        public void ShowMDIChild(IMSDataViewer dataViewer, string name, FrameworkElement control, Guid controlID, bool state, Guid documentID)
        {
            throw new NotSupportedException();
        }

        public void UpdateMDIChildTitle(Guid controlID, string name)
        {
            throw new NotSupportedException();
        }

        public ColourSchemes GetCurrentColourScheme()
        {
            throw new NotSupportedException();
        }

        public long GetOptionsGradientColour()
        {
            throw new NotSupportedException();
        }

        public IntPtr GetHandle()
        {
            throw new NotSupportedException();
        }

        public void ProbeDoubleClick(Guid documentID, int probeID, int screenX, int screenY)
        {
            throw new NotSupportedException();
        }
    }
}
