using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using DataViewerPipelineCommon;
using MSDataViewer.AddInViews;
using Xunit;

namespace MSDataViewer.AddInViews.Tests
{
    public class DataTableProxyCollectionTests
    {
        [Fact]
        public void CountHoldsUntilAnItemIsAdded()
        {
            var document = Sample.Document();
            var collection = new DataTableProxyCollection(document);
            Assert.Equal(3, collection.Count);

            // Six values, one per column of the sample: a time and five empty cells.
            document.AddRow(Sample.Start.AddMinutes(3), null, null, null, null, null);
            document.RaiseListChanged(ListChangedType.ItemChanged, 0, 0);
            // ItemChanged leaves the cached count alone; only the ItemAdded below picks up the new
            // row.
            Assert.Equal(3, collection.Count);

            document.RaiseListChanged(ListChangedType.ItemAdded, 3, -1);
            Assert.Equal(4, collection.Count);
        }

        [Fact]
        public void DeletionOrResetDropsTheCachedRowsAndCount()
        {
            var document = Sample.Document();
            var collection = new DataTableProxyCollection(document);
            Assert.Equal(0, ((DataTableProxyRow)collection[0]).RowId);
            Assert.Equal(3, collection.Count);

            document.RemoveRow(0);
            document.RaiseListChanged(ListChangedType.ItemDeleted, 0, -1);
            Assert.Equal(2, collection.Count);
            Assert.Equal(1, ((DataTableProxyRow)collection[0]).RowId);

            document.AddRow(Sample.Start.AddMinutes(3), null, null, null, null, null);
            // Reset, like ItemDeleted, makes the count be read again: the two remaining rows plus
            // the new one.
            document.RaiseListChanged(ListChangedType.Reset, -1, -1);
            Assert.Equal(3, collection.Count);
        }

        [Fact]
        public void CopyToStartsAtTheGivenIndexAndStopsAtTheLastRow()
        {
            var collection = new DataTableProxyCollection(Sample.Document());
            var rows = new DataTableProxyRow[5];
            var objects = new object[5];

            collection.CopyTo(rows, 1);
            ((System.Collections.ICollection)collection).CopyTo(objects, 2);

            // Copying starts at the given index, so with five slots and three rows the slots
            // before it and after the last row stay null.
            Assert.Equal(new int?[] { null, 0, 1, 2, null }, rows.Select(r => r?.RowId));
            Assert.Equal(new int?[] { null, null, 0, 1, 2 }, objects.Select(r => ((DataTableProxyRow)r)?.RowId));
        }

        [Fact]
        public void EnumerationYieldsEveryRowInOrder()
        {
            var collection = new DataTableProxyCollection(Sample.Document());
            var ids = new List<int>();
            foreach (DataTableProxyRow row in collection)
            {
                ids.Add(row.RowId);
            }

            var enumerator = ((IEnumerable<DataTableProxyRow>)collection).GetEnumerator();
            enumerator.MoveNext();
            enumerator.MoveNext();
            // After Reset the enumerator starts over, so the next MoveNext lands on the first row
            // again.
            enumerator.Reset();
            Assert.True(enumerator.MoveNext());

            Assert.Equal(new[] { 0, 1, 2 }, ids);
            Assert.Equal(0, enumerator.Current.RowId);
        }

        [Fact]
        public void DescriptorsAreTheDocumentColumnsThenTheStatistics()
        {
            var collection = new DataTableProxyCollection(Sample.Document());

            var properties = collection.GetItemProperties(null);

            var names = properties.Cast<PropertyDescriptor>().Select(p => p.Name);
            var expected = new[] { "Time", "Probe 1", "Probe 2", "Probe 3", "Note", "Factor" }
                .Concat(Enumerable.Range(-12, 12).Select(i => i.ToString()));
            Assert.Equal(expected, names);
            Assert.Equal(typeof(ProbeReadingClass), properties["-1"].PropertyType);
            // The descriptors are cached: a second call returns the same collection.
            Assert.Same(properties, collection.GetItemProperties(null));
        }

        [Fact]
        public void ListChangedIsRelayedWithItsTypeAndIndexes()
        {
            var collection = new DataTableProxyCollection(Sample.Document());
            var relayed = new List<System.ComponentModel.ListChangedEventArgs>();
            collection.ListChanged += (sender, e) => relayed.Add(e);
            var document = collection.GetDocument() as Host.Document;

            document.RaiseListChanged(ListChangedType.ItemMoved, 2, 1);

            var change = Assert.Single(relayed);
            Assert.Equal(ListChangedType.ItemMoved, change.ListChangedType);
            Assert.Equal(2, change.NewIndex);
            Assert.Equal(1, change.OldIndex);
        }

        [Fact]
        public void ItemChangedDropsTheCachedRowAtNewIndex()
        {
            var document = Sample.Document();
            var collection = new DataTableProxyCollection(document);
            var first = collection[0];
            var second = collection[1];
            // Puts row 2's object at index 0 without an event, so the cached row still comes back.
            document.SetRow(0, document.GetRow(2));
            Assert.Same(first, collection[0]);

            document.RaiseListChanged(ListChangedType.ItemChanged, 0, 0);

            // ItemChanged drops only the cached row at its newIndex, and row 1 keeps its cached
            // object.
            Assert.NotSame(first, collection[0]);
            Assert.Equal(2, ((DataTableProxyRow)collection[0]).RowId);
            Assert.Same(second, collection[1]);
        }

        [Fact]
        public void PropertyDescriptorAddedRebuildsTheDescriptors()
        {
            var document = Sample.Document();
            var collection = new DataTableProxyCollection(document);
            var before = collection.GetItemProperties(null);
            document.AddColumn("Added", typeof(string));
            // PropertyDescriptorCollection's name indexer gives null for an unknown name, so
            // "Added" is missing until the event rebuilds the descriptors.
            Assert.Null(collection.GetItemProperties(null)["Added"]);

            document.RaiseListChanged(ListChangedType.PropertyDescriptorAdded, 0, 0);

            Assert.NotNull(collection.GetItemProperties(null)["Added"]);
            Assert.Equal(before.Count + 1, collection.GetItemProperties(null).Count);
        }

        [Fact]
        public void GetProbesWhichArePicksOneClass()
        {
            var collection = new DataTableProxyCollection(Sample.Document());

            Assert.Equal(new[] { 1, 2 }, collection.GetProbesWhichAre(ProbeTypeClass.Temperature));
            Assert.Equal(new[] { 3 }, collection.GetProbesWhichAre(ProbeTypeClass.Humidity));
            // No probe in the sample is of the Voltage class, so the list is empty.
            Assert.Empty(collection.GetProbesWhichAre(ProbeTypeClass.Voltage));
        }
    }
}
