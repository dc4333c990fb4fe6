using System;
using System.ComponentModel;
using System.Drawing.Imaging;
using System.IO;
using TORLANOR.ThermaDataStudio.AddInViews;
using Image=System.Drawing.Image;
using PropertyChangedEventArgs=TORLANOR.ThermaDataStudio.AddInViews.PropertyChangedEventArgs;

namespace MSDataViewer.AddInViews
{
    /// <summary>
    /// Class for passing back a button request
    /// </summary>
    public class ButtonRequestObject : IButtonRequestObject, INotifyPropertyChanged, IDisposable
    {
        /// <summary>
        /// Occurs when [click].  The run method
        /// </summary>
        public event EventHandler<ButtonStateChangedEventArgs> Click;

        /// <summary>
        /// Called when [click].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="ButtonStateChangedEventArgs" /> instance containing the event data.</param>
        public void OnClick(object sender, ButtonStateChangedEventArgs e)
        {
            // Does nothing when no handler is attached.
            Click?.Invoke(sender,e);
        }
        #region Properties

        // ReSharper disable MemberCanBePrivate.Global
        /// <summary>
        /// Gets the GUID.
        /// </summary>
        /// <value>The GUID.</value>
        ///         
        public Guid Guid { get { return guid; } }
        /// <summary>
        /// Gets the icon.
        /// </summary>
        /// <value>The icon.</value>
        /// 
        public MemoryStream Icon { get { return icon; } }
        /// <summary>
        /// Gets a value indicating whether this instance is checked.
        /// </summary>
        /// <value><c>true</c> if this instance is checked; otherwise, <c>false</c>.</value>
        /// 
        public bool IsChecked { 
            get { return _isChecked; }
            set
            {
                // Raises only on a real change. Visible, Enabled and ToolTipBodyImage raise on
                // every assignment, and ToolTipFooterImage never raises.
                if (_isChecked != value)
                {
                    _isChecked = value;
                    _PropertyChanged?.Notify(() => IsChecked);
                }
            }
        }
        /// <summary>
        /// Gets a value indicating whether [show string].
        /// </summary>
        /// <value><c>true</c> if [show string]; otherwise, <c>false</c>.</value>
        /// 
        public bool ShowString { get { return showString; } }
        /// <summary>
        /// Gets a value indicating whether [show icon].
        /// </summary>
        /// <value><c>true</c> if [show icon]; otherwise, <c>false</c>.</value>
        public bool ShowIcon { get { return showIcon; } }
        /// <summary>
        /// Gets the text.
        /// </summary>
        /// <value>The text.</value>
        /// 
        public string Text {
            get { return _text; }
            set
            {
                if (_text != value)
                {
                    _text = value;
                    _PropertyChanged?.Notify(() => Text);
                }
            }
        }

        /// <summary>
        /// Gets the category.
        /// </summary>
        /// <value>The category.</value>
        /// 
        public string Category { get { return category; } }

        /// <summary>
        /// Gets the visible.
        /// </summary>
        /// <value>The visible.</value>
        public bool Visible {
            get { return _visible; }
            set
            {
                _visible = value;
                // No equality check here, so assigning the current value still notifies.
                _PropertyChanged?.Notify(() => Visible);
            }
        }

        /// <summary>
        /// Gets a value indicating whether this <see cref="IButtonRequestObject" /> is enabled.
        /// </summary>
        /// <value><c>true</c> if enabled; otherwise, <c>false</c>.</value>
        /// 
        public bool Enabled {
            get { return _enabled; }
            set
            {
                _enabled = value;
                _PropertyChanged?.Notify(() => Enabled);
            }
        }
        

        /// <summary>
        /// Gets the tool tip body image.
        /// </summary>
        /// <value>The tool tip body image.</value>
        /// 
        public MemoryStream ToolTipBodyImage {
            get { return _tooltipBodyImage; }
            set
            {
                    _tooltipBodyImage = value;
                    _PropertyChanged?.Notify(() => ToolTipBodyImage);
            }
        }

        /// <summary>
        /// Gets the tool tip body text.
        /// </summary>
        /// <value>The tool tip body text.</value>
        /// 
        public string ToolTipBodyText
        {
            get { return _toolTipBodyText; }
            set
            {
                if (_toolTipBodyText != value)
                {
                    _toolTipBodyText = value;
                    _PropertyChanged?.Notify(() => ToolTipBodyText);
                }
            }
        }

        /// <summary>
        /// Gets the tool tip footer image.
        /// </summary>
        /// <value>The tool tip footer image.</value>
        /// 
        public MemoryStream ToolTipFooterImage { get; set; }
        /// <summary>
        /// Gets the tool tip footer text.
        /// </summary>
        /// <value>The tool tip footer text.</value>
        /// 
        public string ToolTipFooterText
        {
            get { return _toolTipFooterText; }
            set
            {
                if (_toolTipFooterText != value)
                {
                    _toolTipFooterText = value;
                    _PropertyChanged?.Notify(() => ToolTipFooterText);
                }
            }
        }
        /// <summary>
        /// Gets a value indicating whether [show tool tip footer].
        /// </summary>
        /// <value><c>true</c> if [show tool tip footer]; otherwise, <c>false</c>.</value>
        /// 
        public bool ToolTipFooterVisible
        {
            get { return _toolTipFooterVisible; }
            set
            {
                if (_toolTipFooterVisible != value)
                {
                    _toolTipFooterVisible = value;
                    _PropertyChanged?.Notify(() => ToolTipFooterVisible);
                }
            }
        
       }

        /// <summary>
        /// Gets the tool tip header text.
        /// </summary>
        /// <value>The tool tip header text.</value>
        /// 
        public string ToolTipHeaderText
        {
            get { return _toolTipHeaderText; }
            set
            {
                if (_toolTipHeaderText != value)
                {
                    _toolTipHeaderText = value;
                    _PropertyChanged?.Notify(() => ToolTipHeaderText);
                }
            }
        }
        /// <summary>
        /// Gets a value indicating whether [show tool tip header].
        /// </summary>
        public bool ToolTipHeaderVisible
        {
            get { return _toolTipHeaderVisible; }
            set
            {
                if (_toolTipHeaderVisible != value)
                {
                    _toolTipHeaderVisible = value;
                    _PropertyChanged?.Notify(() => ToolTipHeaderVisible);
                }
            }
        }

        // ReSharper restore MemberCanBePrivate.Global

        #endregion

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="ButtonRequestObject" /> class.
        /// </summary>
        /// <param name="buttonId">The button identifier.  Needs to be unique across all add ins</param>
        /// <param name="icon">The icon.</param>
        /// <param name="isChecked">if set to <c>true</c> [is checked].</param>
        /// <param name="showString">if set to <c>true</c> [show string].</param>
        /// <param name="showIcon">if set to <c>true</c> [show icon].</param>
        /// <param name="text">The text.</param>
        /// <param name="category">The category.</param>
        /// <param name="visible">if set to <c>true</c> [visible].</param>

        public ButtonRequestObject(Guid buttonId, Image icon, bool isChecked, bool showString, bool showIcon, string text, string category, bool visible)
        {
            // The icon is copied into a BMP stream, so the caller may dispose the Image
            // afterwards. After Save, the stream position sits at its end, so readers must seek or
            // copy the whole buffer.
            guid = buttonId;
            if (icon != null)
            {
                this.icon = new MemoryStream();
                icon.Save(this.icon, ImageFormat.Bmp);
            }
            _isChecked = isChecked;
            this.showString = showString;
            this.showIcon = showIcon;
            _text = text;
            this.category = category;
            _visible = visible;
            // Enabled always starts false, whatever the other arguments say. Set it afterwards for
            // an active button.
            _enabled =false;
            // Every _PropertyChanged notification is relayed to PropertyChanged, so the host and
            // WPF bindings both see it. This subscription lasts until Dispose.
            _PropertyChanged += ButtonRequestObject__PropertyChanged;
        }

        /// <summary>
        /// Handles the _PropertyChanged event of the ButtonRequestObject control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="TORLANOR.ThermaDataStudio.AddInViews.PropertyChangedEventArgs" /> instance containing the event data.</param>
        void ButtonRequestObject__PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only the property name crosses over. The contract args are rebuilt as
            // System.ComponentModel args, and the original sender is kept.
            PropertyChanged?.Invoke(sender, new System.ComponentModel.PropertyChangedEventArgs(e.PropertyName));
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ButtonRequestObject" /> class.
        /// </summary>
        /// <param name="icon">The icon.</param>
        /// <param name="buttonId">The button identifier.</param>
        /// <param name="name">The name.</param>
        /// <param name="category">The category.</param>
        public ButtonRequestObject(Image icon, Guid buttonId, string name, string category, bool visible) :
            this(buttonId, icon, false, true, true, name, category, visible) { }



        /// <summary>
        /// Switches to tab this button is on.
        /// </summary>
        public void SwitchToTabThisButtonIsOn()
        {
             // This name is a request signal, not a property value change. Through the relay it
             // also reaches PropertyChanged listeners.
             _PropertyChanged(this, new PropertyChangedEventArgs("SwitchToTabThisButtonIsOn"));
        }
        #endregion
        #region Internal backing fields

        private readonly Guid guid;
        /// <summary>
        /// Stays null when the constructor got no image.
        /// </summary>
        private readonly MemoryStream icon = null;
        private bool _isChecked;
        private readonly bool showString;
        private readonly bool showIcon;
        private string _text;
        private readonly string category;
        private bool _visible;
        private bool _enabled;
        private MemoryStream _tooltipBodyImage;
        private string _toolTipBodyText;
        private string _toolTipFooterText;
        private bool _toolTipFooterVisible;
        private string _toolTipHeaderText;
        private bool _toolTipHeaderVisible;
        #endregion

        #region Interface methods

        /// <summary>
        /// Occurs when [_ property changed].  Preferred way of Notifying a property change to the host
        /// </summary>
        public event EventHandler<PropertyChangedEventArgs> _PropertyChanged;

        #endregion

        #region Dispose N.I.H method
        /// <summary>
        /// Performs application-defined tasks associated with freeing, releasing, or resetting unmanaged resources.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// The finalizer passes false, so only the relay subscription is detached.
        /// </summary>
        ~ButtonRequestObject()
        {
            Dispose(false);
        }

        /// <summary>
        /// Releases unmanaged and - optionally - managed resources
        /// </summary>
        /// <param name="disposing"><c>true</c> to release both managed and unmanaged resources; <c>false</c> to release only unmanaged resources.</param>
        protected virtual void Dispose(bool disposing)
        {
            // Only the icon stream, which this object created, is disposed here. Tooltip image
            // streams are left to the caller.
            if (disposing)
            {
                if (icon != null)
                {
                    icon.Dispose();
                }
            }
            // Runs on both the Dispose and finalizer paths, detaching the relay set up in the
            // constructor.
            _PropertyChanged -= ButtonRequestObject__PropertyChanged;
        }
        #endregion
        /// <summary>
        /// Occurs when a property value changes.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
    }
}
