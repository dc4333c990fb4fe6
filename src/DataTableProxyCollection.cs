using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Collections.ObjectModel;
using System.Linq;
using System.Security;
using System.Windows.Documents;

namespace MSDataViewer.AddInViews
{
    /// <summary>
    /// A semi type safe collection of data in a database table
    /// </summary>
    [ CLSCompliant(false) ]
    public class DataTableProxyCollection : IBindingList, ITypedList, IList<DataTableProxyRow>
    {

        /// <summary>
        /// Read-only binding view over one document. Rows are built on demand and cached by index.
        /// The row count and the column descriptors are also cached, until the document's
        /// ListChanged events invalidate them.
        /// </summary>
        private IMSDocument theDocument;
        /// <summary>
        /// Null means the count has not been fetched yet. Count fills it, and an ItemAdded,
        /// ItemDeleted or Reset event clears it.
        /// </summary>
        private int? count = null;

        /// <summary>
        /// Allows the downcast and access of the IMSDocument property since we no longer give it to the host object
        /// </summary>
        /// <returns>A downcast IMSDocument</returns>
        public IMSDocument GetDocument()
        {
            return theDocument;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DataTableProxyCollection"/> class.
        /// </summary>
        /// <param name="documentToBindAgainst">The document to bind against.
        /// Sigh, I can't shake the uneasy feel that we are wring a cache on top of a cache
        /// </param>

        public DataTableProxyCollection(IMSDocument documentToBindAgainst)
        {
            if (documentToBindAgainst == null)
            {
                throw new ArgumentNullException("documentToBindAgainst");
            }
            count = null;
            theDocument = documentToBindAgainst;
            
            theDocument.ListChanged += theDocument_ListChanged;
            tableProperties = null;
            rowCache = new ConcurrentDictionary<int, DataTableProxyRow>();
        }

        private ConcurrentDictionary<int, DataTableProxyRow> rowCache;


        /// <summary>
        /// Handles the ListChanged event of the theDocument control.
        /// This is a little difficult to understand - basically the ThermaDataStudio document list changed event
        /// gets relayed to the add-in. 
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="ListChangedEventArgs" /> instance containing the event data.</param>
        void theDocument_ListChanged(object sender, ListChangedEventArgs e)
        {
            // Any column descriptor change drops the cached descriptors, so the next
            // GetItemProperties call rebuilds them.
            if (((System.ComponentModel.ListChangedType)e.ListChangedType == System.ComponentModel.ListChangedType.PropertyDescriptorAdded) ||
((System.ComponentModel.ListChangedType)e.ListChangedType == System.ComponentModel.ListChangedType.PropertyDescriptorChanged)||
((System.ComponentModel.ListChangedType)e.ListChangedType == System.ComponentModel.ListChangedType.PropertyDescriptorDeleted))
            {
                tableProperties = null;
            }


            // ItemChanged evicts only the row at newIndex. A deletion or a reset moves or drops
            // rows, so every cached row and the count go.
            if ((System.ComponentModel.ListChangedType)e.ListChangedType == System.ComponentModel.ListChangedType.ItemChanged)
            {
                DataTableProxyRow removed;
                rowCache.TryRemove(e.newIndex, out removed);

            }
            if (((System.ComponentModel.ListChangedType)e.ListChangedType == System.ComponentModel.ListChangedType.ItemDeleted) ||
((System.ComponentModel.ListChangedType)e.ListChangedType == System.ComponentModel.ListChangedType.Reset))
            {
                rowCache.Clear();
                count = null;
            }
            
            // A new row invalidates the cached count, so the next Count call asks the document
            // again.
            if ((System.ComponentModel.ListChangedType)e.ListChangedType == System.ComponentModel.ListChangedType.ItemAdded)
            {
                count = null;
            }

            if (ListChanged != null)
            {
                // The contract's change type is cast straight to
                // System.ComponentModel.ListChangedType, so both enums must keep the same numeric
                // values. Indexes pass through unchanged.
                ListChanged(this, new System.ComponentModel.ListChangedEventArgs((System.ComponentModel.ListChangedType)e.ListChangedType, e.newIndex, e.oldIndex));
            }
        }


        /// <summary>
        /// Returns an enumerator that iterates through the collection.
        /// </summary>
        /// <returns>A <see cref="T:System.Collections.IEnumerator" /> that can be used to iterate through the collection.</returns>
        /// <filterpriority>1</filterpriority>
        public IEnumerator GetEnumerator()
        {
            return new DataTableProxyEnumerator(this);
        }

        /// <summary>
        /// Copies to.
        /// </summary>
        /// <param name="array">The array.</param>
        /// <param name="index">The index.</param>

        public void CopyTo(Array array, int index)
        {
            if (array == null)
            {
                throw new ArgumentNullException("array");
            }
            for (int i = 0; i < Count; i++)
            {
                array.SetValue(this[i], index + i);
            }
        }


        /// <summary>
        /// Copies to.
        /// </summary>
        /// <param name="array">The array.</param>
        /// <param name="arrayIndex">Index of the array.</param>
        public void CopyTo(DataTableProxyRow[] array, int arrayIndex)
        {
            if (array == null)
            {
                throw new ArgumentNullException("array");
            }
            for (int i = 0; i < Count; i++)
            {
                array.SetValue(this[i], arrayIndex + i);
            }
        }

        /// <summary>
        /// Gets the number of elements contained in the <see cref="T:System.Collections.ICollection" />.
        /// </summary>
        /// <value></value>
        /// <returns>
        /// The number of elements contained in the <see cref="T:System.Collections.ICollection" />.
        /// </returns>
        public int Count
        {
            get
            {
                if (!count.HasValue)
                {
                    // The document is queried once. Later calls return the cached value until an
                    // ItemAdded, ItemDeleted or Reset event clears it.
                    count = theDocument.GetNumberOfRows();
                }
                return count.Value;
            }
        }

        /// <summary>
        /// Gets an object that can be used to synchronize access to the <see cref="T:System.Collections.ICollection" />.
        /// </summary>
        /// <value></value>
        /// <returns>
        /// An object that can be used to synchronize access to the <see cref="T:System.Collections.ICollection" />.
        /// </returns>
        public object SyncRoot
        {
            get
            {
                return this;
            }
        }

        /// <summary>
        /// Gets a value indicating whether access to the <see cref="T:System.Collections.ICollection" /> is synchronized (thread safe).
        /// </summary>
        /// <value></value>
        /// <returns>true if access to the <see cref="T:System.Collections.ICollection" /> is synchronized (thread safe); otherwise, false.
        /// </returns>
        public bool IsSynchronized
        {
            get { return true; }
        }

        /// <summary>
        /// Adds the specified value.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <returns></returns>
        public int Add(object value)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Determines whether the specified value contains value.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <returns>
        ///   <c>true</c> if the specified value contains value; otherwise, <c>false</c>.
        /// </returns>
        public bool Contains(object value)
        {
            // Rows are never located by value. Contains always returns false and IndexOf always
            // returns -1.
            return false;
        }

        /// <summary>
        /// Removes all items from the <see cref="T:System.Collections.IList" />.
        /// </summary>
        /// <exception cref="T:System.NotSupportedException">The <see cref="T:System.Collections.IList" /> is read-only.-or- The <see cref="T:System.Collections.IList" /> has a fixed size. </exception>
        /// <filterpriority>2</filterpriority>
        public void Clear()
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Indexofs the specified value.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <returns></returns>
        public int IndexOf(object value)
        {
            return -1;
        }

        /// <summary>
        /// Inserts the specified index.
        /// </summary>
        /// <param name="index">The index.</param>
        /// <param name="value">The value.</param>
        /// <exception cref="T:System.NotSupportedException">The <see cref="T:System.Collections.IList" /> is read-only.-or- The <see cref="T:System.Collections.IList" /> has a fixed size. </exception>
        public void Insert(int index, object value)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Removes the specified value.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <exception cref="T:System.NotSupportedException">The <see cref="T:System.Collections.IList" /> is read-only.-or- The <see cref="T:System.Collections.IList" /> has a fixed size. </exception>
        public void Remove(object value)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Removes at.
        /// </summary>
        /// <param name="index">The index.</param>
        /// <exception cref="T:System.NotSupportedException">The <see cref="T:System.Collections.IList" /> is read-only.-or- The <see cref="T:System.Collections.IList" /> has a fixed size. </exception>
        public void RemoveAt(int index)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Used so that we can switch between the reading value being strongly type or the raw value
        /// </summary>
        public bool ReturnDoubleNotProbeReadingClass { get; set; }

        /// <summary>
        ///  Gets or sets the <see cref="System.Object" /> element at the specified index.
        /// </summary>
        /// <value></value>
        public object this[int index]
        {
            get
            {
                // Negative indexes return null instead of throwing. Indexes past the end go to the
                // document unchecked.
                if (index < 0)
                {
                    return null;
                }
                // GetRow runs on every read, even for a cached index, because the new row is built
                // before TryAdd. The first row stored for an index is the one kept and returned. A
                // change to ReturnDoubleNotProbeReadingClass therefore only affects rows not yet
                // cached.
                rowCache.TryAdd(index, new DataTableProxyRow(theDocument.GetRow(index), this, ReturnDoubleNotProbeReadingClass));
                return rowCache[index];
            }
            set
            {
                throw new NotSupportedException();
            }
        }
         
        public bool IsReadOnly
        {
            get { return true; }
        }

        /// <summary>
        /// Gets a value indicating whether the <see cref="T:System.Collections.IList" /> has a fixed size.
        /// </summary>
        /// <value></value>
        /// <returns>true if the <see cref="T:System.Collections.IList" /> has a fixed size; otherwise, false.
        /// </returns>
        public bool IsFixedSize
        {
            get { return false; }
        }

        /// <summary>
        /// Adds the new.
        /// </summary>
        /// <returns></returns>
        /// <exception cref="T:System.NotSupportedException">The <see cref="T:System.ComponentModel.IBindingList" /> does not support AddNew.</exception>
        public object AddNew()
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Adds the index.
        /// </summary>
        /// <param name="property">The property.</param>
        public void AddIndex(PropertyDescriptor property) { }

        /// <summary>
        /// Applies the sort.
        /// </summary>
        /// <param name="property">The property.</param>
        /// <param name="direction">The direction.</param>

        public void ApplySort(PropertyDescriptor property, ListSortDirection direction) { }

        /// <summary>
        /// Searches for the index of the item that has the specified property descriptor with the specified value.
        /// </summary>
        /// <param name="property">The <see cref="T:System.ComponentModel.PropertyDescriptor" /> to search on.</param>
        /// <param name="key">The value of the <paramref name="property" /> parameter to search for.</param>
        /// <returns>
        /// The index of the item that has the same value for the given <see cref="T:System.ComponentModel.PropertyDescriptor" />.
        /// </returns>
        /// <exception cref="T:System.NotSupportedException">The <see cref="T:System.ComponentModel.IBindingList" /> does not support searching.</exception>
        public int Find(PropertyDescriptor property, object key)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Removes the index.
        /// </summary>
        /// <param name="property">The property.</param>
        public void RemoveIndex(PropertyDescriptor property) { }

        /// <summary>
        /// Removes the sort.
        /// </summary>
        /// <exception cref="T:System.NotSupportedException">The <see cref="T:System.ComponentModel.IBindingList" /> does not support sorting.</exception>
        public void RemoveSort() { throw new NotSupportedException(); }

        /// <summary>
        /// Allows the allow new.
        /// </summary>
        /// <value></value>
        public bool AllowNew
        {
            get { return false; }
        }

        /// <summary>
        /// Allows the edit.
        /// </summary>
        /// <value></value>

        public bool AllowEdit
        {
            get { return false; }
        }

        /// <summary>
        /// Allows the remove.
        /// </summary>
        /// <value></value>

        public bool AllowRemove
        {
            get { return false; }
        }

        /// <summary>
        /// Supports the change notification.
        /// </summary>
        /// <value></value>
        public bool SupportsChangeNotification
        {
            get { return true; }
        }

        /// <summary>
        /// Supports the searching.
        /// </summary>
        /// <value></value>
        public bool SupportsSearching
        {
            get { return false; }
        }

        /// <summary>
        /// Supports the sorting.
        /// </summary>
        /// <value></value>
        public bool SupportsSorting
        {
            get { return false; }
        }

        /// <summary>
        /// Gets a value indicating whether this instance is sorted.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is sorted; otherwise, <c>false</c>.
        /// </value>

        public bool IsSorted
        {
            get { return false; }
        }

        /// <summary>
        /// Gets the sort property.
        /// </summary>
        /// <value>The sort property.</value>
        /// <exception cref="T:System.NotSupportedException">The <see cref="T:System.ComponentModel.IBindingList" /> does not support sorting.</exception>
        public PropertyDescriptor SortProperty
        {
            get
            {
                throw new NotSupportedException();
            }
        }

        /// <summary>
        /// Gets the sort direction.
        /// </summary>
        /// <value></value>
        /// <exception cref="T:System.NotSupportedException">The <see cref="T:System.ComponentModel.IBindingList" /> does not support sorting.</exception>
        public ListSortDirection SortDirection
        {
            get
            {
                throw new NotSupportedException();
            }
        }

        /// <summary>
        /// Occurs when [list changed].
        /// </summary>
        public event ListChangedEventHandler ListChanged;

        /// <summary>
        /// Gets the name of the list.
        /// </summary>
        /// <param name="listAccessors">The list accessors.</param>
        /// <returns></returns>
        public string GetListName(PropertyDescriptor[] listAccessors)
        {
            return typeof(DataTableProxyRow).Name;
        }

        /// <summary>
        /// Gets the item properties.
        /// </summary>
        /// <param name="listAccessors">The list accessors.</param>
        /// <returns></returns>

        public PropertyDescriptorCollection GetItemProperties(PropertyDescriptor[] listAccessors)
        {
            // The cached set is reused until a PropertyDescriptor event clears it. listAccessors
            // is ignored, so every caller gets the same set.
            if (tableProperties != null)
            {
                return tableProperties;
            }

            List<PropertyDescriptor> columns = new List<PropertyDescriptor>();
            var items = theDocument.GetColumnNames();
            // Document column order is kept, and each descriptor is named by its ColumnName.
            foreach (IDataTableColumn c in items)
            {
                columns.Add(new DataProxyColumnPropertyDescriptor(c));
            }
            
            //Now add in the column ID's for the keyed/hashed probes
            for (int i = -12; i < 0; i++)
            {
                // Twelve extra columns follow the document's own. Their ids run from -12 through
                // -1, they are named "-12" to "-1", and they are typed as ProbeReadingClass.
                columns.Add(new DataProxyColumnPropertyDescriptor(i)); 
            }
            tableProperties = new PropertyDescriptorCollection(columns.ToArray());
            return tableProperties;
        }

        private PropertyDescriptorCollection tableProperties;

        /// <summary>
        /// Gets the probes which are in a particular state
        /// </summary>
        /// <param name="value">The state you are looking for <see cref="ProbeTypeClass" /></param>
        /// <returns>Zero or more probes which fit the state requested. Zero is returned if none of the probes meet
        /// the query</returns>
        public ReadOnlyCollection<int> GetProbesWhichAre(ProbeTypeClass value)
        {
            List<int> listOfProbes = new List<int>();
            var probes = theDocument.RequestListOfProbes();
            foreach (IProbeInformation probe in probes)
            {
                // The enum is compared by its integer value.
                if (probe.ProbeTypeClass == (int)value)
                {
                    listOfProbes.Add(probe.iProbeID);
                }
            }
            // Returns a snapshot, so later probe changes in the document are not reflected. The
            // collection is empty when no probe matches.
            return new ReadOnlyCollection<int>(listOfProbes);
        }

        /// <summary>
        /// Indexofs the specified item.
        /// </summary>
        /// <param name="item">The item.</param>
        /// <returns></returns>
        public int IndexOf(DataTableProxyRow item)
        {
            return IndexOf((object)item);
        }

        /// <summary>
        /// Inserts the specified index.
        /// </summary>
        /// <param name="index">The index.</param>
        /// <param name="item">The item.</param>
        /// <exception cref="T:System.NotSupportedException">The <see cref="T:System.Collections.Generic.IList`1"/> is read-only.</exception>
        public void Insert(int index, DataTableProxyRow item)
        {
            Insert(index, (object)item);
        }

        DataTableProxyRow IList<DataTableProxyRow>.this[int index]
        {
            get
            {
                // Uses the same cache as the object indexer. The cast holds because only
                // DataTableProxyRow values are stored there.
                return (DataTableProxyRow)this[index];
            }
            set
            {
                // Forwards to the object indexer, which throws NotSupportedException.
                this[index] = value;
            }
        }

        /// <summary>
        /// Adds the specified item.
        /// </summary>
        /// <param name="item">The item.</param>
        /// <exception cref="T:System.NotSupportedException">The <see cref="T:System.Collections.Generic.ICollection`1"/> is read-only.</exception>
        public void Add(DataTableProxyRow item)
        {
            Add((object)item);
        }


        /// <summary>
        /// Determines whether the specified item contains item.
        /// </summary>
        /// <param name="item">The item.</param>
        /// <returns>Always returns false</returns>
        public bool Contains(DataTableProxyRow item)
        {
            return Contains((object)item);
        }

        /// <summary>
        /// Removes the specified item.
        /// </summary>
        /// <param name="item">The item.</param>
        /// <returns></returns>
        /// <exception cref="T:System.NotSupportedException">The <see cref="T:System.Collections.Generic.ICollection`1"/> is read-only.</exception>
        public bool Remove(DataTableProxyRow item)
        {
            Remove((object)item);
            return true;
        }

        /// <summary>
        /// Returns an enumerator that iterates through the collection.
        /// </summary>
        /// <returns>A <see cref="T:System.Collections.Generic.IEnumerator`1"/> that can be used to iterate through the collection.</returns>
        IEnumerator<DataTableProxyRow> IEnumerable<DataTableProxyRow>.GetEnumerator()
        {
            // Same enumerator as the non-generic GetEnumerator.
            return new DataTableProxyEnumerator(this);
        }
    }



    /// <summary>
    /// A PropertyDescriptor for the column
    /// </summary>
    sealed internal class DataProxyColumnPropertyDescriptor : PropertyDescriptor
    {
        /// <summary>
        /// Stands in for a document column so the negative probe ids can be exposed as descriptors.
        /// Its name is the id in invariant culture, for example "-3".
        /// </summary>
        private class FakeDataTableColumn : IDataTableColumn
        {
            private int columnID;
            private string columnName;
            private Type columnType;

            internal FakeDataTableColumn(int value)
            {
                columnID = value;
                columnName = value.ToString(System.Globalization.CultureInfo.InvariantCulture);
                columnType = typeof(DataViewerPipelineCommon.ProbeReadingClass);
            }
            public int ColumnId
            {
                get
                {
                    return columnID;
                }
            }

            public string ColumnName
            {
                get
                {
                    return columnName ;
                }
            }

            public Type ColumnType
            {
                get
                {
                    return columnType;
                }
            }

        }

        /// <summary>
        /// Backing variable.  Used internally only
        /// </summary>
        private IDataTableColumn column;

        /// <summary>
        /// The readonly property Column.  Allows a generic consumer to get hold of extra 
        /// metatadata 
        /// </summary>
        internal IDataTableColumn Column
        {
            get
            {
                return this.column;
            }
        }
        /// <summary>
        /// Initializes a new instance of the <see cref="DataProxyColumnPropertyDescriptor" /> class.
        /// </summary>
        /// <param name="dataColumn">The data column.</param>
        internal DataProxyColumnPropertyDescriptor(IDataTableColumn dataColumn)
            : base(dataColumn.ColumnName, null)
        {
            column = dataColumn;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DataProxyColumnPropertyDescriptor" /> class.  Used internally ONLY
        /// </summary>
        /// <param name="itemID">The item ID.</param>
        internal DataProxyColumnPropertyDescriptor(int itemID)
            : base(itemID.ToString(System.Globalization.CultureInfo.InvariantCulture), null)
        {

            column = new FakeDataTableColumn(itemID);
        }

        /// <summary>
        /// When overridden in a derived class, returns whether resetting an object changes its value.
        /// </summary>
        /// <param name="component">The component to test for reset capability.</param>
        /// <returns>
        /// true if resetting the component changes its value; otherwise, false.
        /// </returns>
        public override bool CanResetValue(object component)
        {
            return false;
        }

        /// <summary>
        /// Indicates whether the value of this property needs to be persisted.
        /// </summary>
        /// <param name="component">The component with the property to be examined for persistence.</param>
        /// <returns>
        /// true if the property should be persisted; otherwise, false.
        /// </returns>
        public override bool ShouldSerializeValue(object component)
        {
            return false;
        }


        /// <summary>
        /// Compares to mainly used by the Interface of the EntityDataModel
        /// </summary>
        /// <param name="other">The other.</param>
        /// <returns></returns>
        public override bool Equals(object other)
        {
            DataProxyColumnPropertyDescriptor otherColumn = other as DataProxyColumnPropertyDescriptor;
            // Equality and hash use ColumnName only. A fake "-3" column therefore equals any
            // document column with that name, whatever its id.
            return otherColumn != null && otherColumn.column.ColumnName == this.column.ColumnName;

        }

        /// <summary>
        /// Gets the hash code.
        /// </summary>
        /// <returns></returns>
        public override int GetHashCode()
        {
            return column.ColumnName.GetHashCode();
        }

        /// <summary>
        /// When overridden in a derived class, gets the attributes for this property.
        /// Specifically the MVVM framework will create an entity element, rather than
        /// a list of elements
        /// </summary>
        /// <returns></returns>
        public override System.ComponentModel.AttributeCollection Attributes
        {
            get
            {
                // List-typed columns get ListBindable(false), so binders treat the value as a
                // single item rather than a child list. Base attributes are copied first, and the
                // new one goes into the extra last slot.
                if (typeof(IList).IsAssignableFrom(this.PropertyType))
                {
                    var list = new Attribute[base.Attributes.Count + 1];  // Extra space for the added attribute.
                    base.Attributes.CopyTo(list, 0);
                    list[list.Length - 1] = new ListBindableAttribute(false);
                    return new AttributeCollection(list);
                }

                return base.Attributes;
            }
        }


        /// <summary>
        /// When overridden in a derived class, returns the value of a component's property.
        /// </summary>
        /// <param name="component">The component with the property for which to retrieve the value.</param>
        /// <returns>
        /// The value of a property for a given component.
        /// </returns>
        public override object GetValue(object component)
        {

            // Handles DataTableProxyRow and RowDisplayWrapper, both indexed by ColumnId. Any other
            // component yields null.
            DataTableProxyRow row = component as DataTableProxyRow;
            if (row != null)
            {
                return row[column.ColumnId];
            }
            RowDisplayWrapper wrapper = component as RowDisplayWrapper;
            if (wrapper != null)
            {
                return wrapper[column.ColumnId];
            }
            return null;
        }

        /// <summary>
        /// Resets the value for this property of the component to the default value.
        /// </summary>
        /// <param name="component">The component with the property value that is to be reset to the default value.</param>
        public override void ResetValue(object component)
        {
            // Unlike GetValue, only DataTableProxyRow is accepted here. Any other component fails
            // the cast.
            DataTableProxyRow row = (DataTableProxyRow)component;
            row[column.ColumnId] = null;
        }

        /// <summary>
        /// Sets the value of the component to a different value.
        /// </summary>
        /// <param name="component">The component with the property value that is to be set.</param>
        /// <param name="value">The new value.</param>
        public override void SetValue(object component, object value)
        {
            DataTableProxyRow row = (DataTableProxyRow)component;
            row[column.ColumnId] = value;
        }

        /// <summary>
        /// When overridden in a derived class, gets the type of the component this property is bound to.
        /// </summary>
        /// <value></value>
        /// <returns>
        /// A <see cref="T:System.Type" /> that represents the type of component this property is bound to. When the <see cref="M:System.ComponentModel.PropertyDescriptor.GetValue(System.Object)" /> or <see cref="M:System.ComponentModel.PropertyDescriptor.SetValue(System.Object,System.Object)" /> methods are invoked, the object specified might be an instance of this type.
        /// </returns>
        public override Type ComponentType
        {
            get
            {
                return typeof(DataTableProxyRow);
            }
        }

        /// <summary>
        /// When overridden in a derived class, gets a value indicating whether this property is read-only.
        /// </summary>
        /// <value></value>
        /// <returns>
        /// true if the property is read-only; otherwise, false.
        /// </returns>
        public override bool IsReadOnly
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// When overridden in a derived class, gets the type of the property.
        /// </summary>
        /// <value></value>
        /// <returns>
        /// A <see cref="T:System.Type" /> that represents the type of the property.
        /// </returns>
        public override Type PropertyType
        {
            get
            {
                return column.ColumnType;
            }
        }

        /// <summary>
        /// When overridden in a derived class, gets a value indicating whether this property should
        /// be shown in a property browser.
        /// </summary>
        /// <value></value>
        /// <returns>
        /// true if the property should be browsable in a property browser; otherwise, false.
        /// </returns>
        public override bool IsBrowsable
        {
            get
            {
                return true;
            }
        }
    }
}
