/*
 * Produces a preview of a document, either as a WPF control or as a bitmap of a requested width
 * and height, and is disposable.
 */
using System;
using System.Drawing;
using System.Windows.Controls;

namespace MSDataViewer.AddInViews
{
    [CLSCompliant(false)]
    public interface IMSPreviewHandler : IDisposable
    {
        Control GetPreviewControl(IMSDocument document);

        Bitmap GetPreviewBitmap(IMSDocument document, int width, int height);
    }
}
