using System;
using System.Windows;
using System.Windows.Data;

namespace Manager.Extensions {
    /// <summary>
    ///     This class allows delegate to be registered for a dependency property
    ///     even if the <see cref="DependencyObject" /> instance does not (itself)
    ///     define the dependency property. It does this by dynamically attaching
    ///     a dependency property (of <see cref="object" /> type) in this class, that
    ///     is then bound to the target property.
    /// </summary>
    internal sealed class PropertyChangeNotifier : DependencyObject, IDisposable {
        #region Fields

        /// <summary>
        /// Read through IsAlive/Target so PropertySource yields null once the source has been
        /// collected.
        /// </summary>
        private readonly WeakReference _propertySource;

        /// <summary>
        /// Private carrier property: the binding targets it, and its change callback turns each
        /// change of the bound value into a ValueChanged event.
        /// </summary>
        public static readonly DependencyProperty ValueProperty
            = DependencyProperty.Register("Value",
                typeof(object),
                typeof(PropertyChangeNotifier),
                new FrameworkPropertyMetadata(OnPropertyChanged)
            );

        #endregion

        #region Constructors

        /// <summary>
        ///     Initializes a new instance of the <see cref="Manager.Extensions.PropertyChangeNotifier" /> class.
        /// </summary>
        /// <param name="propertySource">The property source.</param>
        /// <param name="path">The property path to monitor.</param>
        /// <exception cref="ArgumentNullException">propertySource</exception>
        public PropertyChangeNotifier(DependencyObject propertySource, string path) : this(propertySource, new PropertyPath(path)) {
        }

        /// <summary>
        ///     Initializes a new instance of the <see cref="Manager.Extensions.PropertyChangeNotifier" /> class.
        /// </summary>
        /// <param name="propertySource">The property source.</param>
        /// <param name="property">The dependency property to monitor.</param>
        /// <exception cref="ArgumentNullException">propertySource</exception>
        public PropertyChangeNotifier(DependencyObject propertySource, DependencyProperty property) : this(propertySource, new PropertyPath(property)) {
        }

        /// <summary>
        ///     Initializes a new instance of the <see cref="Manager.Extensions.PropertyChangeNotifier" /> class.
        /// </summary>
        /// <param name="propertySource">The property source.</param>
        /// <param name="property">The property path to monitor.</param>
        /// <exception cref="ArgumentNullException">propertySource</exception>
        public PropertyChangeNotifier(DependencyObject propertySource, PropertyPath property) {
            if (propertySource == null) {
                throw new ArgumentNullException("propertySource");
            }

            // A null PropertyPath is rejected here, before the binding is built.
            if (property == null) {
                throw new ArgumentNullException("property");
            }

            _propertySource = new WeakReference(propertySource);

            // OneWay so values flow only from the source into Value and nothing is written back to
            // the monitored property.
            var binding = new Binding {
                                          Path = property, Mode = BindingMode.OneWay, Source = propertySource
                                      };
            // The binding evaluates at once and may fire the change callback, but no handler can
            // be attached yet, so subscribers never see the initial value as a change.
            BindingOperations.SetBinding(this, ValueProperty, binding);
        }

        #endregion

        #region Properties

        /// <summary>
        ///     Gets the property source being monitored.
        /// </summary>
        public DependencyObject PropertySource {
            get {
                try {
                    // A collected source gives null instead of a stale reference; any exception on
                    // access also yields null.
                    return _propertySource.IsAlive ? _propertySource.Target as DependencyObject : null;
                }
                catch {
                    return null;
                }
            }
        }

        #endregion

        #region Events

        /// <summary>
        ///     Called when the property has a new value.
        /// </summary>
        public event EventHandler ValueChanged;

        /// <summary>
        /// WPF calls this only when the effective value of Value differs from the previous one, so
        /// assigning an equal value raises nothing.
        /// </summary>
        private static void OnPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e) {
            // The cast always holds because the callback is registered only in this type's
            // metadata.
            var notifier = (PropertyChangeNotifier) d;
            if (notifier.ValueChanged != null) {
                notifier.ValueChanged(notifier, EventArgs.Empty);
            }
        }

        #endregion

        /// <summary>
        ///     Gets or sets the value of the monitored property.
        /// </summary>
        /// <remarks>
        ///     Do not use this property to attach to the monitored property
        ///     as use <see cref="ValueChanged" /> event handler instead.
        /// </remarks>
        [System.ComponentModel.Description("Returns/sets the value of the property"), System.ComponentModel.Category("Behavior"), System.ComponentModel.Bindable(true)]
        public object Value {
            get { return GetValue(ValueProperty); }
            // Setting a local value on a OneWay-bound property removes the binding, after which
            // source changes stop arriving.
            set { SetValue(ValueProperty, value); }
        }

        #region IDisposable Member

        public void Dispose() {
            // After this, Value keeps its last value and ValueChanged no longer fires for source
            // changes.
            BindingOperations.ClearBinding(this, ValueProperty);
        }

        #endregion
    }
}
