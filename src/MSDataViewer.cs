namespace MSDataViewer.AddInViews
{
    using System;
    using System.AddIn.Pipeline;
    using System.AddIn.Contract;
    using System.AddIn.Hosting;
    using System.Collections;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using DataViewerPipelineCommon;
    using System.Collections.ObjectModel;
    using System.Collections.Concurrent;
    using System.Windows;
    using System.Windows.Controls;
    using TORLANOR.ThermaDataStudio.AddInViews;
    using System.Linq.Expressions;

    /// <summary>
    /// Class containing the imported methods that the host -MSDataViewerWindow- calls.
    /// </summary>
    [CLSCompliant(false)]
    [AddInBase()]
    [SuppressMessage("Microsoft.Design", "CA1040:AvoidEmptyInterfaces", Justification = "Yeah - well that doesn't really work with CA1005. Spooky eh? Do you really want an interface and a stoopid marker (attribute) on that thing?")]
    public interface IMSDataViewer
    {
        /// <summary>
        /// Releases the resources held by the data viewer.
        /// </summary>
        void Dispose();

        /// <summary>
        /// Initializes the data viewer.
        /// </summary>
        /// <param name="host">The host providing the services.</param>
        void InitializeDataViewer(IMSDataViewersHost host);

        /// <summary>
        /// Gets the name of the data viewer.
        /// </summary>
        /// <value>The name.</value>
        string Name { get; }

        /// <summary>
        /// Gets the version of the data viewer.
        /// </summary>
        /// <value>The version.</value>
        Version Version { get; }

        /// <summary>
        /// Collection of buttons that are added to the data viewer item in the ribbon.
        /// </summary>
        IList<IButtonRequestObject> Buttons { get; }

        /// <summary>
        /// Collection the options tabsructure for this document.
        /// </summary>
        IList<IOptionsPage> OptionsPages { get; }

        /// <summary>
        /// Called when a document is added.
        /// </summary>
        /// <param name="theDocument">The document that has been added.</param>
        void DocumentAdded(IMSDocument theDocument);

        /// <summary>
        /// Called when a document is removed.
        /// </summary>
        /// <param name="documentId">The unique identifier for the document.</param>
        void DocumentRemoved(Guid documentId);
    }

    // -------------------------------------------------------------------

    // This interface contains the methods that the application provides.
    /// <summary>
    /// A representation of a row in a data table.
    /// </summary>
    public interface IDataTableRow
    {
        /// <summary>
        /// Unique identifier for a row.
        /// </summary>
        /// <returns></returns>
        int RowId { get; }

        /// <summary>
        /// Allow an individual item to be read.
        /// </summary>
        /// <param name="columnNo">the column id of the required column</param>
        IDataTableRowValue this[int columnNo] { get; set; }

        /// <summary>
        /// Access via indexers or properties
        /// </summary>
        /// <param name="name">The name of the column that is required.</param>
        /// <returns>Access individual columns by name.</returns>
        IDataTableRowValue this[string name] { get; set; }

        /// <summary>
        /// Gets the reading of the given probe in this row.
        /// </summary>
        /// <remarks>
        /// 	<para>Created 21/10/2008 7:27:07 PM</para>
        /// </remarks>
        /// <param name="p"></param>
        /// <returns></returns>
        Nullable<Decimal> GetReadingForProbe(int p);

        /// <summary>
        /// Convenience function to pick out the DateTime part of the row.
        /// </summary>
        /// <returns>The date-time stamp for the row as a
        /// <see cref="IDataTableRowValue"/></returns>
        /// <seealso cref="IDataTableRowValue"/>
        IDataTableRowValue GetDateTime();

        /// <summary>
        /// Rows raise this when a value changes so that bound wrappers can refresh. Because the
        /// handler type is EventHandler&lt;T&gt;, NotifyExtensions.Notify can raise it from a
        /// property expression such as () =&gt; this.Value. Each handler then receives the row as
        /// sender and the property name in the arguments.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1033:InterfaceMethodsShouldBeCallableByChildTypes", Justification = "Explicit implementation ensures that this only the listItemPropertyChanged, with extended arguments)")]
        event EventHandler<PropertyChangedEventArgs> PropertyChanged;
    }

    /// <summary>
    /// A representation of an individual item in a data row.
    /// </summary>
    public interface IDataTableRowValue
    {
        /// <summary>
        /// A string representation of the value.
        /// </summary>
        /// <remarks>To convert a string to a valid .NET object (such as an <see cref="Int32"/>
        /// or <see cref="DateTime"/>, look up what .NET type this object represents, and then use 
        /// the <see cref="ItemType"/> to create an instance of the object.
        /// Then call the Parse Method to convert the string to an object.
        /// This is easier to do in .NET 4.0 where you can use dynamic variables.
        /// </remarks>
        string ItemValue { get; set; }

        /// <summary>
        /// Allows you to determine that the underlying type of the object. so that you can 
        /// reinstantiate the object and convert the string held in StringValue back to what
        /// it originally started life as.
        /// </summary>
        /// <remarks>
        /// The <see cref="DBNull"/> type represents a null object.
        /// </remarks>
        Type ItemType { get; }
    }

    // -------------------------------------------------------------------

    /// <summary>
    /// Interface for an individual column on a data table
    /// </summary>
    public interface IDataTableColumn
    {

        /// <summary>
        /// The number of the column in the list of columns
        /// </summary>
        /// <returns></returns>
        int ColumnId { get; }
        /// <summary>
        /// The name of the column
        /// </summary>
        /// <returns></returns>
        string ColumnName { get; }
        /// <summary>
        /// The type of data that is stored in the column.
        /// </summary>
        /// <returns></returns>
        /// <remarks>
        /// 	<para>Created 22/09/2008 6:39:36 PM</para>
        /// </remarks>
        Type ColumnType { get; }
    }

    // -------------------------------------------------------------------

}
