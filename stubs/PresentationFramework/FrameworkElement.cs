// Plain stand-in for WPF's System.Windows.FrameworkElement, which Mono lacks: empty, so that Mono
// can load IMSDataViewersHost and what implements it. WPF is not rebuilt here.
namespace System.Windows
{
    public class FrameworkElement
    {
    }
}
