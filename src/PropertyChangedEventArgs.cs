using System;

namespace TORLANOR.ThermaDataStudio.AddInViews
{
    /// <summary>
    /// Names the property that has changed.
    /// </summary>
    public class PropertyChangedEventArgs : EventArgs
    {
        public PropertyChangedEventArgs(string propertyName)
        {
            PropertyName = propertyName;
        }

        public string PropertyName { get; private set; }
    }
}
