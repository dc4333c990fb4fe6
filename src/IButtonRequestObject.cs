using System;

namespace TORLANOR.ThermaDataStudio.AddInViews
{
    /// <summary>
    /// A button that an add-in asks the host to show in its ribbon.
    /// </summary>
    public interface IButtonRequestObject
    {
        /// <summary>
        /// The id that the host reports when the button is pressed.
        /// </summary>
        Guid Guid { get; }

        /// <summary>
        /// Tells the host that a property of the button has changed.
        /// </summary>
        event EventHandler<PropertyChangedEventArgs> _PropertyChanged;
    }
}
