/*
 * Checks TraceExtensions.Level against the Trace value under TraceExtensions.rk: a DWORD of 2
 * reads as Warnings, and the same number stored as a string reads as Unknown. The test writes to
 * that registry key, and in finally it restores the earlier value and kind, or deletes the value
 * if none existed.
 */
using Microsoft.Win32;
using MSDataViewer.AddInViews;
using Xunit;

namespace MSDataViewer.AddInViews.Tests
{
    public class TraceExtensionsTests
    {
        [Fact]
        public void LevelIsTheDwordTraceValueElseUnknown()
        {
            TraceExtensions.TraceLevel unused = TraceExtensions.Level;
            RegistryKey key = TraceExtensions.rk;
            object found = key.GetValue("Trace");
            // GetValueKind is called only when the value exists, because it throws for a missing
            // value.
            RegistryValueKind kind = found == null ? RegistryValueKind.Unknown : key.GetValueKind("Trace");
            try
            {
                key.SetValue("Trace", 2, RegistryValueKind.DWord);
                Assert.Equal(TraceExtensions.TraceLevel.Warnings, TraceExtensions.Level);

                key.SetValue("Trace", "2", RegistryValueKind.String);
                Assert.Equal(TraceExtensions.TraceLevel.Unknown, TraceExtensions.Level);
            }
            finally
            {
                if (found == null)
                {
                    // Passing false means no exception is thrown if the value is already absent.
                    key.DeleteValue("Trace", false);
                }
                else
                {
                    key.SetValue("Trace", found, kind);
                }
            }
        }
    }
}
