/*
 * Reads the diagnostic trace level from the current user's registry. The application's key is
 * opened, or created, once and shared through a public static field. A ReaderWriterLockSlim guards
 * that lazy open, and a missing or non-integer value yields Unknown.
 */
namespace MSDataViewer.AddInViews
{
    using System;
    using System.Diagnostics;
    using DataViewerPipelineCommon;
    using System.AddIn.Pipeline;
    using System.AddIn.Contract;
    using System.AddIn.Hosting;
    using TORLANOR.ThermaDataStudio.AddInViews;
    using System.Linq.Expressions;
    using System.Threading;
    using Microsoft.Win32;

    public static class TraceExtensions
    {
        public enum TraceLevel
        {
            Unknown = 0,
            Errors = 1,
            Warnings = 2,
            DataBinding = 3,
            FunctionTrace = 4
        }

        public static TraceLevel Level
        {
            get
            {
                // An upgradeable read lets this thread take the write lock to open the key. Only
                // one thread at a time can hold this mode.
                rwl.EnterUpgradeableReadLock();
                try
                {
                    // The key is opened on the first read of Level and reused after that.
                    if (rk == null)
                    {
                        rwl.EnterWriteLock();
                        try
                        {
                            // CreateSubKey creates the key if it is absent and opens it for
                            // writing.
                            rk = Registry.CurrentUser.CreateSubKey(@"Software\TORLANOR Ltd\ThermaData™ Studio");
                        }
                        finally
                        {
                            rwl.ExitWriteLock();
                        }
                    }
                    if (rk != null)
                    {
                        // A missing value gets the default 0, which maps to Unknown.
                        Object o = rk.GetValue("Trace", 0);
                        // Only an Int32, which is what a registry DWORD reads as, is accepted; a
                        // string value such as "3" falls through to Unknown.
                        if (o is Int32)
                        {
                            // An integer outside 0 to 4 converts to an unnamed TraceLevel without
                            // error.
                            return (TraceLevel)o;
                        }
                    }
                }
                finally
                {
                    rwl.ExitUpgradeableReadLock();
                }
                return TraceLevel.Unknown;
            }
        }

        public static RegistryKey rk;
        public static ReaderWriterLockSlim rwl = new ReaderWriterLockSlim();
    }
}
