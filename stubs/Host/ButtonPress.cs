// Part of the stand-in host: the press of one button.
using System;
using MSDataViewer.AddInViews;

namespace Host
{
    public class ButtonPress : ButtonStateChangedEventArgs
    {
        private readonly Guid buttonId;

        public ButtonPress(Guid buttonId)
        {
            this.buttonId = buttonId;
        }

        public override Guid ButtonId { get { return buttonId; } }
        public override bool NewState { get { return true; } }
        public override Guid ControlId { get { return Guid.Empty; } }
        public override Guid DocumentId { get { return Guid.Empty; } }
    }
}
