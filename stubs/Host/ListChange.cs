// Part of the stand-in host: a change to a document's table.
using MSDataViewer.AddInViews;

namespace Host
{
    public class ListChange : ListChangedEventArgs
    {
        private readonly int listChangedType;
        private readonly int newIndexValue;
        private readonly int oldIndexValue;

        public ListChange(int listChangedType, int newIndex, int oldIndex)
        {
            this.listChangedType = listChangedType;
            newIndexValue = newIndex;
            oldIndexValue = oldIndex;
        }

        public override int ListChangedType { get { return listChangedType; } }
        public override int newIndex { get { return newIndexValue; } }
        public override int oldIndex { get { return oldIndexValue; } }
        public override string propertyName { get { return null; } }
    }
}
