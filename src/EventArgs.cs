namespace MSDataViewer.AddInViews
{
    using System;

    public abstract class ButtonStateChangedEventArgs : EventArgs
    {
#pragma warning disable 1591
        public abstract Guid ButtonId { get; }
        public abstract bool NewState { get; }
        public abstract Guid ControlId { get; }
        public abstract Guid DocumentId { get; }
#pragma warning restore 1591
    }

    /// <summary>
    /// Declares the same four members as ButtonStateChangedEventArgs, but the two classes are
    /// unrelated, so one cannot be passed where the other is expected.
    /// </summary>
    public abstract class CommonEventsEventArgs : EventArgs
    {
#pragma warning disable 1591
        public abstract Guid ButtonId { get; }
        public abstract bool NewState { get; }
        public abstract Guid ControlId { get; }
        public abstract Guid DocumentId { get; }
#pragma warning restore 1591
    }

    public abstract class ListChangedEventArgs : EventArgs
    {
#pragma warning disable 1591
        /// <summary>
        /// The change type is a plain int rather than an enum, and the two indexes are ints with no
        /// range fixed here.
        /// </summary>
        public abstract int  ListChangedType { get; }
        public abstract int  newIndex { get; }
        public abstract int  oldIndex { get; }
        public abstract string  propertyName { get;  }
#pragma warning restore 1591
    }

    public abstract class UpdateDisplayEventArgs : EventArgs
    {
#pragma warning disable 1591
        public abstract IMSReadingFormat displayFormat { get; }
#pragma warning restore 1591
    }

    public abstract class ReloadDataViewerEventArgs : EventArgs
    {
#pragma warning disable 1591
        /// <summary>
        /// This is the only member, so a reload event carries no other data.
        /// </summary>
        public abstract int dummy { get; }
#pragma warning restore 1591
    }

    /// <summary>
    /// Indicates that the information held about a probe has been updated.
    /// </summary>
    /// <remarks>
    /// 	<para>Created 24/09/2008 23:49:06</para>
    /// </remarks>
    public abstract class ProbeUpdatedEventArgs : EventArgs
    {
#pragma warning disable 1591
        public abstract IProbeInformation newProbeInformation { get; }
#pragma warning restore 1591
    }

    /// <summary>
    /// Indicates that a probe has generated an alarm - based on custom profiling values
    /// set in the host application.
    /// </summary>
    /// <remarks>
    /// 	<para>Created 24/09/2008 23:38:12</para>
    /// </remarks>
    public abstract class AlarmOccurredEventArgs : EventArgs
    {
#pragma warning disable 1591
        public abstract int ProbeId { get; }
        /// <summary>
        /// The four flags are independent properties; nothing here stops an implementation from
        /// reporting more than one at once.
        /// </summary>
        public abstract bool EnteredHighAlarm { get; }
        public abstract bool EnteredLowAlarm { get; }
        public abstract bool LeftHighAlarm { get; }
        public abstract bool LeftLowAlarm { get; }
#pragma warning restore 1591
    }


    public abstract class NewReadingEventArgs : EventArgs
    {
#pragma warning disable 1591
        public abstract int iProbeID { get; }
        /// <summary>
        /// The reading arrives as a bare decimal with its DateTime, not as a probe reading object
        /// with an offset.
        /// </summary>
        public abstract decimal reading { get; }
        public abstract DateTime time { get; }
#pragma warning restore 1591
    }

   public abstract class ProbeInformationEventArgs : EventArgs 
   {
#pragma warning disable 1591
       public abstract int probeID { get; }
#pragma warning restore 1591
   }

}
