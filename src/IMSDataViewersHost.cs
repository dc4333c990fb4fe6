/*
 * Declares what a viewer host offers its data viewers: events for button state, printing, print
 * preview, document activation and focus changes, plus calls that show or retitle a child window
 * by control GUID, read colour settings and the window handle, and report a probe double-click
 * with its screen position.
 */
using System;

using System.Windows;
using TORLANOR.ThermaDataStudio.AddInViews;

namespace MSDataViewer.AddInViews
{
    public interface IMSDataViewersHost
    {
        event EventHandler<ButtonStateChangedEventArgs> ButtonStateChangeOccured;
        event EventHandler<CommonEventsEventArgs> Print;
        event EventHandler<CommonEventsEventArgs> PrintPreview;
        event EventHandler<CommonEventsEventArgs> DocumentActivated;
        event EventHandler<CommonEventsEventArgs> ControlGotFocus;
        event EventHandler<CommonEventsEventArgs> ControlLostFocus;

        void ShowMDIChild(IMSDataViewer dataViewer, string name, FrameworkElement control, Guid controlID, bool state, Guid documentID);
        void UpdateMDIChildTitle(Guid controlID, string name);
       
        ColourSchemes GetCurrentColourScheme();
        long GetOptionsGradientColour();
        IntPtr GetHandle();

        void ProbeDoubleClick(Guid documentID, int probeID, int screenX, int screenY);
    }
}
