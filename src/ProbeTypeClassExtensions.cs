/*
 * Extension method that decides whether a probe type is shown: TemperatureDoNotDisplay and Unknown
 * are hidden, and every other value is shown.
 */
namespace MSDataViewer.AddInViews
{
    using System.AddIn.Pipeline;
    using System.AddIn.Contract;
    using System.AddIn.Hosting;
    using System.Diagnostics.CodeAnalysis;
    using DataViewerPipelineCommon;
    using System.Collections.Concurrent;
    using System.Windows;
    using System.Windows.Controls;
    using TORLANOR.ThermaDataStudio.AddInViews;
    using System.Linq.Expressions;

    /// <summary>
    /// Helper methods for probe types.
    /// </summary>
    /// <remarks>
    /// 	<para>Created 6/09/2008 10:16:20 AM</para>
    /// </remarks>
    [SuppressMessage("Microsoft.Naming", "CA1712:EnumValuesShouldNotBePrefixed", Justification = "No. The prefix looks stupid. Really.")]
    public static class ProbeTypeClassExtensions
    {
        #region PlottableClass Members

        public static bool IsDisplayable(this ProbeTypeClass value)
        {
            // The default arm also returns true for any integer cast to ProbeTypeClass that
            // matches no named member.
            switch (value)
            {
                case ProbeTypeClass.TemperatureDoNotDisplay:
                case ProbeTypeClass.Unknown:
                    return false;
                default:
                    return true;
            }
        }

        #endregion
    }


}
