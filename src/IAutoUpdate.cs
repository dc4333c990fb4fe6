using System;

namespace TORLANOR.ThermaDataStudio.AddInViews
{
    /// <summary>
    /// Lets the host check whether a newer version of an add-in is available.
    /// </summary>
    public interface IAutoUpdate
    {
        /// <summary>
        /// Where the host looks for the newest version.
        /// </summary>
        string UpdateCheckUrl { get; }

        /// <summary>
        /// The version that is installed now.
        /// </summary>
        Version CurrentVersion { get; }
    }
}
