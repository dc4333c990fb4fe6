using System;
using System.AddIn;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using TORLANOR.ThermaDataStudio.AddInViews;

namespace MSDataViewer.AddInViews
{
    /// <summary>
    /// Base class for plug-ins. The host calls InitializeDataViewer, which hooks up button presses.
    /// Dispose unhooks them before the derived Dispose(bool) runs. T restricts AddButton to
    /// ButtonRequestObject subtypes that are also disposable.
    /// </summary>
    [CLSCompliant(false)]
    public abstract class AddInBase<T>: IAutoUpdate, IMSDataViewer where T : ButtonRequestObject, IDisposable

    {
        /// <summary>
        /// Add a button.  Preferred way to add a button
        /// </summary>
        /// <param name="buttonObject"></param>
        protected internal void AddButton(T buttonObject)
        {
            // Stored as IButtonRequestObject. When the host reports a press, only entries that are
            // ButtonRequestObject instances get OnClick calls.
            _listOfButtons.Add(buttonObject);
        }
        #region List of buttons
        private readonly List<IButtonRequestObject> _listOfButtons = new List<IButtonRequestObject>();

        /// <summary>
        /// Gets the list of buttons to show in the ribbon bar.
        /// </summary>
        /// <value>The list of buttons.</value>
        public IList<IButtonRequestObject> Buttons
        {
            // Returns the live list rather than a copy, so anyone holding it sees buttons added
            // later through AddButton or through this list.
            get { return _listOfButtons; }
        }
        #endregion
        #region name
        /// <summary>
        /// Gets the name of this add-in.
        /// </summary>
        /// <value>The name.</value>
        public string Name
        {
            get
            {
                // An AddInAttribute on the concrete plug-in type wins. Without one, the name comes
                // from the plug-in's assembly.
                var attribute = AddInAttribute;
                if (attribute != null)
                {
                    return attribute.Name;
                }
                return GetType().Assembly.GetName().Name;
            }
        }
        #endregion


        public abstract string UpdateCheckUrl { get; }

        /// <summary>
        /// The options ok button pressed
        /// </summary>
        public abstract void OptionsOkPressed();

        /// <summary>
        /// Adds an options page if we have one
        /// </summary>
        public List<IOptionsPage> ListOfOptionsPages = new List<IOptionsPage>();

        #region List of Options Pages
        /// <summary>
        /// Gets the list of options pages add in.
        /// </summary>
        /// <value>The the add in pages.</value>
        public IList<IOptionsPage> OptionsPages
        {
          get { return ListOfOptionsPages; }
        }
        #endregion

        /// <summary>
        /// Called when [button state change occurred].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="ButtonStateChangedEventArgs" /> instance containing the event data.</param>
        private void HostButtonStateChangeOccured(object sender, ButtonStateChangedEventArgs e)
        {
            // A press is forwarded to ButtonStateChanged only when neither the options id nor any
            // listed button claimed it.
            var handled = false;
            // Fixed id for the options OK press. It is checked before the button list, so a listed
            // button sharing this id would be clicked as well.
            if (e.ButtonId == new Guid("{5D708FE1-9C3D-43c5-A623-963D644A02DD}"))
            {
                handled = true;
                OptionsOkPressed();
            }
            // The loop does not stop at the first match, so every listed button with this Guid
            // gets the click.
            foreach (var button in _listOfButtons)
            {
                if (button.Guid == e.ButtonId)
                {
                    var clickedButton = button as ButtonRequestObject;
                    if (clickedButton != null)
                    {
                        handled = true;
                        clickedButton.OnClick(sender,e);
                    }
                }
            }
            if (!handled)
            {
                ButtonStateChanged?.Invoke(sender,e);
            }
            
        }

        /// <summary>
        /// Occurs when [button state changed].  Handler for buttons that are navigation frames
        /// </summary>
        public event EventHandler<ButtonStateChangedEventArgs> ButtonStateChanged;

        #region Version and Attributes
        
        /// <summary>
        /// Gets the current version.
        /// </summary>
        /// <value>The current version.</value>
        public Version CurrentVersion
        {
            get { return Version; }
        }
        #endregion

        /// <summary>
        /// The internal dispose
        /// </summary>
        private void InternalDispose(bool disposing)
        {
            if (disposing && _theHost != null)
            {
            // set stuff here up for disposal
                _theHost.ButtonStateChangeOccured -= this.HostButtonStateChangeOccured;
            }
        }


        /// <summary>
        /// Performs application-defined tasks associated with freeing, releasing, or resetting unmanaged resources.
        /// </summary>
        public void Dispose()
        {
            // Host routing is removed first, so no press reaches the plug-in while the derived
            // Dispose(bool) releases its resources. A plug-in that was never initialized has no
            // routing to remove.
            InternalDispose(true);
            Dispose(true);
            GC.SuppressFinalize(this);

        }

        /// <summary>
        /// Releases unmanaged and - optionally - managed resources
        /// </summary>
        /// <param name="disposing"><c>true</c> to release both managed and unmanaged resources; <c>false</c> to release only unmanaged resources.</param>
        protected abstract void Dispose(bool disposing);

        public abstract void InitializeDataViewer2(IMSDataViewersHost host);

        public void InitializeDataViewer(IMSDataViewersHost host)
        {
            if (host == null) throw new ArgumentNullException("host");
            // Subscribes before InitializeDataViewer2, so presses during derived setup are already
            // routed. The host is kept so Dispose can unsubscribe. Each call adds another
            // subscription.
            host.ButtonStateChangeOccured += HostButtonStateChangeOccured;
            _theHost = host;
            InitializeDataViewer2(host);

        }

        /// <summary>
        /// Called when [file added].
        /// </summary>
        /// <param name="theDocument">The document.</param>
        public abstract void DocumentAdded(IMSDocument theDocument);

        /// <summary>
        /// Called when [file removed].
        /// </summary>
        /// <param name="documentId">The document identifier.</param>
        public abstract void DocumentRemoved(Guid documentId);


        #region Version
        /// <summary>
        /// Gets this add-ins version.
        /// </summary>
        /// <value>The version.</value>
        public Version Version
        {
            get
            {
                var attribute = AddInAttribute;
                if (attribute != null && attribute.Version != null)
                {
                    return new Version(attribute.Version);
                }
                // The compiler keeps the assembly version in the plug-in assembly's name, not as
                // a custom attribute.
                var assemblyVersion = GetType().Assembly.GetName().Version;

                if (assemblyVersion != null)
                {
                    return assemblyVersion;
                }
                // Used when neither version is found.
                return new Version(0, 0, 0, 0);
            }
        }

        private AddInAttribute AddInAttribute
        {
            get
            {
                // GetType() gives the runtime plug-in type. Because inherit is false, an attribute
                // on an intermediate base class is not seen.
                var attributes = GetType().GetCustomAttributes(typeof(AddInAttribute), false);
                if (attributes.Count() > 0)
                {
                    return (AddInAttribute)attributes[0];
                }
                return null;
            }
        }
        #endregion

        #region _theHost

        private  IMSDataViewersHost _theHost;
        #endregion

    }
}
