/*
 * Implements the platform object for one XCP-on-Ethernet device. It owns five settings objects
 * created in its constructor and shows them as expandable property-grid entries. It routes
 * property-change notifications by name to the settings objects that depend on them. For
 * assignment it puts a network adapter page in front of the wizard pages the base class supplies.
 * The On... methods each pass one event delegate to the inherited FireEvent. Every member of the
 * automation interface is implemented explicitly: it first asks a shared STAInvoker whether an
 * invoke is required and, if so, re-issues itself through it; otherwise it runs the member inside
 * an AutomationFlag scope.
 */
using System;
using System.ComponentModel;

using torneTec.InterfaceDefinitions.PlatformManagement;
using torneTec.Common.Automation;
using torneTec.Common.InterfaceDefinitions.DeviceInterfacesLib;
using torneTec.Visualization;
using torneTec.Visualization.PropertyGrid;
using torneTec.PlatformObjects.XCP;

using IPmXCPonEthernetPlatform = torneTec.PlatformManagement.Automation.IPmXCPonEthernetPlatform;


namespace torneTec.PlatformObjects
{
    /// <summary>
    /// The basic device extension for XCP on Ethernet
    /// </summary>
    /// <remarks>
    /// <para>Provides the main device extension for XCP on Ethernet.</para>
    /// <para>Inherits from the basic <see cref="DeviceExtensionBase"/>.</para>
    /// </remarks>
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.AutoDispatch)]
    [System.Runtime.InteropServices.ComDefaultInterface(typeof(torneTec.PlatformManagement.Automation.IPmXCPonEthernetPlatform))]
    [System.Runtime.InteropServices.ComVisible(true)]
    public class XcpOnEthernetPlatform : XcpBasePlatform, torneTec.PlatformManagement.Automation.IPmXCPonEthernetPlatform,
        INotifyPropertyChanged, IConnectionEvents, ICalibrationEvents, IMeasurementEvents,
        IConnectionDeviceEvents, ICalibrationDeviceEvents, IMeasurementDeviceEvents
    {
        #region Resources

        /// <summary>
        /// Name of namespace with resource file
        /// </summary>
        public const string RESOURCES_NAMESPACE = "torneTec.PlatformObjects.Properties.Resources";
        /// <summary>
        /// Name of assembly, realizing this namespace
        /// </summary>
        public const string RESOURCES_ASSEMBLY = "torneTec.Platform.XcpOnEthernetDeviceExtension";
        /// <summary>
        /// Name of the XCP on Ethernet category
        /// </summary>
        public const string CATEGORY_XCPETH_SETTINGS = "Cat_XcpOnEthernetSettings";
        /// <summary>
        /// Name of the Ethernet category
        /// </summary>
        public const string CATEGORY_ETH_SETTINGS = "Cat_EthernetSettings";
        /// <summary>
        /// Name of the transport layer category
        /// </summary>
        public const string CATEGORY_TL_SETTINGS = "Cat_TranportLayerSettings";
        /// <summary>
        /// Name of the transport layer logging category
        /// </summary>
        public const string CATEGORY_TL_LOGGING = "Cat_TLLogging";
        /// <summary>
        /// Name of the network adapter category
        /// </summary>
        public const string CATEGORY_NETWORK_ADAPTER = "Cat_NetworkAdapterSelection";

        #endregion

        #region Properties

        /// <summary>
        /// Holds the XCP-on-Ethernet settings. Only the constructor assigns it in this class, so
        /// the public getter, the explicit interface member and OnSingleDevicePropertyChanged
        /// always work on the same instance.
        /// </summary>
        private XCPonEthernetSettings m_XCPonEthernetSettings;
        /// <summary>
        /// Ethernet settings object returned by both the public EthernetSettings property and its
        /// explicit IPmEthernetSettings counterpart. Nothing in this class reassigns it after
        /// construction.
        /// </summary>
        private XcpEthernetSettings m_EthernetSettings;
        /// <summary>
        /// Transport-layer settings. OnSingleDevicePropertyChanged forwards EthProtocol to this
        /// object and the two logging names to its TransportLayerLogging child, so renaming those
        /// properties also requires changing the name checks there.
        /// </summary>
        private XCPonEthernetTLSettings m_XcponEthernetTLSettings;
        /// <summary>
        /// Adapter selection shared by the property grid and the assignment wizard.
        /// ProvideWizardPages reads its AvailableNetworkAdaptersForPropertyGrid list each time it
        /// builds the adapter page.
        /// </summary>
        private NetworkAdapterSelection m_SelectNetworkAdapter;
        /// <summary>
        /// General settings. Unlike the other groups, its property-grid category comes from shared
        /// platform resources rather than the resource constants declared at the top of this class.
        /// </summary>
        private XCPonEthernetGeneralSettings m_GeneralSettings;

        #endregion

        #region Konstruktor

        /// <summary>
        /// Constructor of the device extension.
        /// </summary>
        public XcpOnEthernetPlatform()
        {
            // Each settings object gets this platform as its constructor argument, so all five
            // share one owner. m_STAInvoker needs no setup here: its field initializer runs before
            // any constructor body, so it already exists while these objects are built.
            m_XCPonEthernetSettings = new XCPonEthernetSettings(this);
            m_EthernetSettings = new XcpEthernetSettings(this);
            m_XcponEthernetTLSettings = new XCPonEthernetTLSettings(this);
            // The adapter selection must exist before any wizard request, because
            // ProvideWizardPages reads it without a null check.
            m_SelectNetworkAdapter = new NetworkAdapterSelection(this);
            m_GeneralSettings = new XCPonEthernetGeneralSettings(this);
        }

        #endregion

        #region Public methods

        #region BasePlatform override methods

        /// <summary>
        /// Gets the DeviceGUID of a platform
        /// </summary>
        /// <returns>the DeviceGUID</returns>
        /// <remarks>
        /// This GUID uniquely identifies the type of the device. Every platform extension must provide its own unique GUID.
        /// </remarks>
        protected override Guid GetDeviceGuid()
        {
            // Builds the GUID from the same fixed hyphenated string on every call, so repeated
            // calls return equal values. A Guid is a value type, so each caller receives its own
            // copy of the result.
            return new Guid("C6F3A2AC-3D85-4ECB-BF26-2798682B8F9D");
        }
        /// <summary>
        /// Gets the provided Platform Type identifier.
        /// </summary>
        /// <value>The platform type.</value>
        /// <remarks>This enumeration value defines the platform type.</remarks>
        [Browsable(false)]
        public override torneTec.PlatformManagement.Automation.PlatformType ProvidedPlatformType
        {
            // Browsable(false) keeps this property out of the property grid. The getter returns a
            // constant and reads no settings state.
            get
            {
                // The explicit Type member further down reads base.Type. It does not read this
                // override directly.
                return torneTec.PlatformManagement.Automation.PlatformType.XcpOnEthernet;
            }
        }
        /// <summary>
        /// Gets the Sub Module Number for description in the environment of PlatformBase
        /// </summary>
        /// <returns>The sub module number</returns>
        /// <remarks>Beginning with 260 the extensions make it available</remarks>
        protected override int GetSubModuleNumber()
        {
            // Returns the same constant on every call. It does not depend on the settings objects
            // or on the connection state.
            return 260;
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Gets the Ethernet settings.
        /// </summary>
        /// <value>The <see cref="XcpEthernetSettings"/>.</value>
        [HelpID(112)]
        [TypeConverter(typeof(ExpandableObjectConverter))]
        [LocalizableCategory(CATEGORY_ETH_SETTINGS, RESOURCES_NAMESPACE, RESOURCES_ASSEMBLY, 27000)]
        public XcpEthernetSettings EthernetSettings
        {
            // ExpandableObjectConverter makes the property grid show this object as an expandable
            // node listing its own members. There is only a getter, so the grid and automation
            // clients can change members of the object but cannot swap the object itself.
            get
            {
                // Returns the field set in the constructor; it is never null once construction has
                // finished.
                return m_EthernetSettings;
            }
        }
        /// <summary>
        /// Gets the NetworkAdapterSelection settings.
        /// </summary>
        /// <value>The <see cref="NetworkAdapterSelection"/>.</value>
        [LocalizableCategory(CATEGORY_NETWORK_ADAPTER, RESOURCES_NAMESPACE, RESOURCES_ASSEMBLY, 28000)]
        [HelpID(112)]
        [TypeConverter(typeof(ExpandableObjectConverter))]
        public NetworkAdapterSelection NetworkAdapterSelection
        {
            // Same instance whose adapter list ProvideWizardPages hands to the wizard page, so the
            // grid and the assignment wizard both draw on one selection object.
            get
            {
                // The explicit IPmNetworkAdapterSelection member returns this same value, so grid
                // users and automation clients see identical adapter settings.
                return m_SelectNetworkAdapter;
            }
        }
        /// <summary>
        /// Gets the XCP on Ethernet settings.
        /// </summary>
        /// <value>The <see cref="XCPonEthernetSettings"/>.</value>
        /// <seealso cref="torneTec.PlatformManagement.Automation.IPmXCPSettings"/>
        [TypeConverter(typeof(ExpandableObjectConverter))]
        [LocalizableCategory(CATEGORY_XCPETH_SETTINGS, RESOURCES_NAMESPACE, RESOURCES_ASSEMBLY, 26500)]
        [HelpID(112)]
        public XCPonEthernetSettings XCPonEthernetSettings
        {
            // The explicit IPmXCPonEthernetSettings member returns this value unchanged. That
            // compiles only because XCPonEthernetSettings converts to that interface, so changing
            // this type's interface list breaks the explicit member.
            get
            {
                return m_XCPonEthernetSettings;
            }
        }
        /// <summary>
        /// Gets the transport layer settings (see <see cref="torneTec.PlatformManagement.Automation.IPmXCPonEthernetTransportLayerSettings"/>).
        /// </summary>
        /// <value>The <see cref="XCPonEthernetTLSettings"/>.</value>
        /// <remarks>To activate the transport layer settings set <see cref="XCPonEthernetSettings.EnableTLSettings"/> to <b>true</b>.</remarks>
        [TypeConverter(typeof(ExpandableObjectConverter))]
        [LocalizableCategory(CATEGORY_TL_SETTINGS, RESOURCES_NAMESPACE, RESOURCES_ASSEMBLY, 25000)]
        [HelpID(112)]
        public XCPonEthernetTLSettings XCPonEthernetTransportLayerSettings
        {
            // OnSingleDevicePropertyChanged forwards EthProtocol to this object, and LogFileDir
            // and MaxFileSize to its TransportLayerLogging child.
            get
            {
                return m_XcponEthernetTLSettings;
            }
        }
        /// <summary>
        /// Gets the general settings of the platform.
        /// </summary>
        /// <returns>The general settings.</returns>
        [TypeConverter(typeof(ExpandableObjectConverter))]
        [LocalizableCategory("IDS_CATEGORY_GENERAL_SETTINGS", "torneTec.PlatformObjects.Common.Resources.CommonResources", "torneTec.PlatformBase", -10000)]
        [HelpID(1323)]
        public XCPonEthernetGeneralSettings GeneralSettings
        {
            // Its category name, resource namespace and resource assembly are given as literals
            // here, unlike the other groups, which use the class constants.
            get
            {
                return m_GeneralSettings;
            }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Provides the wizard pages during the assignment of a platform to a resource
        /// </summary>
        /// <param name="purpose">Determines, if the wizard pages are used for assignment, validation or reassignment</param>
        /// <param name="commandID">The numeric command ID, that was passed to the connection manager</param>
        /// <returns>An array of IWizardPage objects</returns>
        public override object[] ProvideWizardPages(WizardPurpose purpose,
            int commandID)
        {
            // Both branches assign ret, so the null here is never returned as such. On the
            // non-Assignment path the caller receives exactly what the base returns.
            object[] ret = null;

            // Only the Assignment purpose adds the adapter page. Validation, reassignment and any
            // other purpose value get the base pages unchanged.
            if (purpose == WizardPurpose.Assignment)
            {
                // Create the array for wizard pages
                object[] basePages = base.ProvideWizardPages(purpose, commandID);
                // The array has one extra slot, at the front, for the adapter page. Example: if
                // the base supplies 3 pages, ret has length 4; ret[0] holds the adapter page and
                // ret[1] to ret[3] hold base pages 0 to 2 in their original order.
                ret = new object[basePages.Length + 1];

                // NetworkAdapter is the first page
                NetworkAdapterSelectionWizardPage naPage
                    = new NetworkAdapterSelectionWizardPage(m_SelectNetworkAdapter.AvailableNetworkAdaptersForPropertyGrid);
                // The adapter list argument was read from m_SelectNetworkAdapter just before, when
                // this page was constructed. Slot 0 puts this page ahead of every base page.
                ret[0] = naPage;

                // Put base pages into array
                for (int i = 1; i < ret.Length; ++i)
                {
                    // Each page shifts by one: ret index i takes base index i - 1. For example, i
                    // = 1 copies basePages[0], and the last pass (i = ret.Length - 1) copies
                    // basePages[basePages.Length - 1], so the loop copies every base page and
                    // never reads past the end.
                    ret[i] = basePages[i - 1];
                }
            }
            else
            {
                // Non-Assignment purposes go straight to the base with the same purpose and
                // command ID. No adapter page is built on this path.
                ret = base.ProvideWizardPages(purpose, commandID);
            }

            // On the Assignment path this is a new array built above, and the base array is only
            // read from. Otherwise it is the base's own result.
            return ret;
        }
        /// <summary>
        /// Called when any platform property has been changed
        /// </summary>
        /// <param name="propertyName">the changed property as name</param>
        /// <returns>HResult value</returns>
        /// <remarks>
        /// The platform can override this function, if it wants to get informed about changed platform properties.<br></br>
        /// This is mainly relevant for properties, which will appear on the platform property grid dynamically on runtime. <br></br>
        /// By overriding the function, it is possible, that a property can check its dependencies from other properties, for example.
        /// <br></br>
        /// It is necessary to implement a mechanism to prevent from firing not wanted events.
        /// </remarks>
        public override int OnSingleDevicePropertyChanged(string propertyName)
        {
            // The names are compared with string.Equals, which is ordinal and case-sensitive, so
            // "logfiledir" would not match. A null propertyName throws here before the base is
            // reached. The two logging names are sent only to the logging child of the
            // transport-layer settings, not to the transport-layer object itself.
            if (propertyName.Equals("LogFileDir") || propertyName.Equals("MaxFileSize"))
            {
                m_XcponEthernetTLSettings.TransportLayerLogging.OnSingleDevicePropertyChanged(propertyName);
            }
            else if (propertyName.Equals("EthProtocol"))
            {
                // EthProtocol concerns two objects. The XCP settings are notified first and the
                // transport-layer settings second, and both calls finish before the base hears of
                // the change.
                m_XCPonEthernetSettings.OnSingleDevicePropertyChanged(propertyName);
                m_XcponEthernetTLSettings.OnSingleDevicePropertyChanged(propertyName);
            }

            // Runs for every name, matched or not, after any forwarding above. Any result from the
            // child notifications is not used, so the HResult returned is the base's alone.
            return base.OnSingleDevicePropertyChanged(propertyName);
        }

        #endregion

        #region events of IPmXCPonEthernetPlatform

        /// <summary>
        /// Occurs if a platform was connected
        /// </summary>
        /// <remarks>
        /// The connection state of the platform provides the value ConnectionState.Connected
        /// </remarks>
        public event EventHandler<EventArgs> PlatformConnected;
        /// <summary>
        /// Occurs if a platform was disconnected
        /// </summary>
        /// <remarks>
        /// The connection state of the platform provides the value ConnectionState.Disconnected
        /// </remarks>
        public event EventHandler<EventArgs> PlatformDisconnected;
        /// <summary>
        /// Occurs if a platform was plugged to a hardware
        /// </summary>
        /// <remarks>
        /// The plug state of the platform provides the value PlugState.Plugged
        /// </remarks>
        public event EventHandler<EventArgs> PlatformPlugged;
        /// <summary>
        /// Occurs if a platform is no longer plugged to a hardware
        /// </summary>
        /// <remarks>
        /// The plug state of the platform provides the value PlugState.Unplugged
        /// </remarks>
        public event EventHandler<EventArgs> PlatformUnplugged;
        /// <summary>
        /// Occurs if OnlineCalibration has been started on platform
        /// </summary>
        /// <remarks>
        /// The calibration state of the platform provides the value PlatformCalibrationState.ConnectionWithECUEstablished
        /// </remarks>
        public event EventHandler<EventArgs> PlatformOnlineCalibrationStarted;
        /// <summary>
        /// Occurs while OnlineCalibration is being started on platform
        /// </summary>
        /// <remarks>
        /// The calibration state of the platform provides the value PlatformCalibrationState.StartingConnectionToECU
        /// </remarks>
        public event EventHandler<EventArgs> PlatformOnlineCalibrationStarting;
        /// <summary>
        /// Occurs when start of OnlineCalibration failed on platform
        /// </summary>
        /// <remarks>
        /// The calibration state of the platform provides either the value PlatformCalibrationState.StartingConnectionToECUFailed or PlatformCalibrationState.StartingConnectionToECUAborted
        /// </remarks>
        public event EventHandler<EventArgs> PlatformOnlineCalibrationStartingFailed;
        /// <summary>
        /// Occurs if OnlineCalibration has been stopped on platform
        /// </summary>
        /// <remarks>
        /// The calibration state of the platform provides the value PlatformCalibrationState.ConnectionWithECUStopped
        /// </remarks>
        public event EventHandler<EventArgs> PlatformOnlineCalibrationStopped;

        #region Measurement

        /// <summary>
        /// Occurs when measurement data transfer aborted on platform, measured data were lost
        /// </summary>
        /// <remarks>
        /// The measurement state of the platform provides the value MeasurementState.MeasurementDataLost
        /// </remarks>
        public event EventHandler<EventArgs> PlatformMeasurementDataLost;
        /// <summary>
        /// Occurs if Measurement has been started on platform
        /// </summary>
        /// <remarks>
        /// The calibration state of the platform provides the value MeasurementState.MeasurementRunning
        /// </remarks>
        public event EventHandler<EventArgs> PlatformMeasurementStarted;
        /// <summary>
        /// Occurs while Measurement is being started on platform
        /// </summary>
        /// <remarks>
        /// The calibration state of the platform provides the value MeasurementState.StartingMeasurement
        /// </remarks>
        public event EventHandler<EventArgs> PlatformMeasurementStarting;
        /// <summary>
        /// Occurs if Measurement start has been failed on platform
        /// </summary>
        /// <remarks>
        /// The calibration state of the platform provides either the value MeasurementState.StartingMeasurementFailed or MeasurementState.StartingMeasurementAborted
        /// </remarks>
        public event EventHandler<EventArgs> PlatformMeasurementStartingFailed;
        /// <summary>
        /// Occurs if Measurement has been stopped on platform
        /// </summary>
        /// <remarks>
        /// The calibration state of the platform provides the value MeasurementState.MeasurementStopped
        /// </remarks>
        public event EventHandler<EventArgs> PlatformMeasurementStopped;

        #endregion

        #region FireEvents

        /// <summary>
        /// Fires the platform connected event
        /// </summary>
        /// <returns>a HResult value</returns>
        public int OnPlatformConnected()
        {
            // Passes the current value of the event's delegate field to the inherited FireEvent.
            // Delegates are immutable, so handlers added or removed after this read do not affect
            // this call. With no subscribers the value passed is null, and FireEvent decides the
            // result in that case.
            return FireEvent(PlatformConnected);
        }

        /// <summary>
        /// Fires the platform disconnected event
        /// </summary>
        /// <returns>a HResult value</returns>
        public int OnPlatformDisconnected()
        {
            // Same pattern as OnPlatformConnected. The HResult is whatever FireEvent returns,
            // passed back unchanged.
            return FireEvent(PlatformDisconnected);
        }

        /// <summary>
        /// Fires the platform plugged event
        /// </summary>
        /// <returns>a HResult value</returns>
        public int OnPlatformPlugged()
        {
            // Plug and connection notifications are separate events. Raising PlatformPlugged here
            // does not raise PlatformConnected or any other event.
            return FireEvent(PlatformPlugged);
        }

        /// <summary>
        /// Fires the platform unplugged event
        /// </summary>
        /// <returns>a HResult value</returns>
        public int OnPlatformUnplugged()
        {
            // Unplugged is raised only when this method is called. Nothing in this class fires it
            // from a change in the connection state.
            return FireEvent(PlatformUnplugged);
        }

        /// <summary>
        /// Fires the platform online calibration started event
        /// </summary>
        /// <returns>a HResult value</returns>
        public int OnPlatformOnlineCalibrationStarted()
        {
            // Starting, Started, StartingFailed and Stopped are four independent events. This
            // class enforces no order among them, so subscribers see them in whatever order
            // callers invoke these methods.
            return FireEvent(PlatformOnlineCalibrationStarted);
        }

        /// <summary>
        /// Fires the platform online calibration starting event
        /// </summary>
        /// <returns>a HResult value</returns>
        public int OnPlatformOnlineCalibrationStarting()
        {
            // Raised only through this method. It does not wait for or trigger
            // PlatformOnlineCalibrationStarted.
            return FireEvent(PlatformOnlineCalibrationStarting);
        }

        /// <summary>
        /// Fires the platform online calibration starting failed event
        /// </summary>
        /// <returns>a HResult value</returns>
        public int OnPlatformOnlineCalibrationStartingFailed()
        {
            // The remarks name two calibration states for this event, but only one event exists,
            // so subscribers have to read the calibration state to tell a failure from an abort.
            return FireEvent(PlatformOnlineCalibrationStartingFailed);
        }

        /// <summary>
        /// Fires the platform online calibration stopped event
        /// </summary>
        /// <returns>a HResult value</returns>
        public int OnPlatformOnlineCalibrationStopped()
        {
            // Raised only through this method. The HResult comes from FireEvent without any
            // change.
            return FireEvent(PlatformOnlineCalibrationStopped);
        }

        /// <summary>
        /// Fires the platform measurement data lost event
        /// </summary>
        /// <returns>a HResult value</returns>
        public int OnPlatformMeasurementDataLost()
        {
            // Data lost is raised separately from PlatformMeasurementStopped. Neither method fires
            // the other, so a caller that wants both must call both.
            return FireEvent(PlatformMeasurementDataLost);
        }

        /// <summary>
        /// Fires the platform measurement started event
        /// </summary>
        /// <returns>a HResult value</returns>
        public int OnPlatformMeasurementStarted()
        {
            // Measurement events follow the same single-delegate pattern as the calibration events
            // above.
            return FireEvent(PlatformMeasurementStarted);
        }

        /// <summary>
        /// Fires the platform measurement starting event
        /// </summary>
        /// <returns>a HResult value</returns>
        public int OnPlatformMeasurementStarting()
        {
            // Starting is its own event. Calling this does not later raise Started or
            // StartingFailed on its own.
            return FireEvent(PlatformMeasurementStarting);
        }

        /// <summary>
        /// Fires the platform measurement starting failed event
        /// </summary>
        /// <returns>a HResult value</returns>
        public int OnPlatformMeasurementStartingFailed()
        {
            // As with calibration, failure and abort share this one event, and subscribers tell
            // them apart by reading MeasurementState.
            return FireEvent(PlatformMeasurementStartingFailed);
        }

        /// <summary>
        /// Fires the platform measurement stopped event
        /// </summary>
        /// <returns>a HResult value</returns>
        public int OnPlatformMeasurementStopped()
        {
            // Last of the fire methods. Each returns FireEvent's result, so a caller can check the
            // HResult of every notification separately.
            return FireEvent(PlatformMeasurementStopped);
        }

        #endregion

        #endregion
        #endregion

        #region Implementation of interface IPmXCPonEthernetPlatform
        /// <summary>
        /// Explicit implementation: it can be reached only through an IPmXCPonEthernetPlatform
        /// reference, which the class attributes also make the COM default interface. It returns
        /// the same object as the public NetworkAdapterSelection property.
        /// </summary>
        torneTec.PlatformManagement.Automation.IPmNetworkAdapterSelection torneTec.PlatformManagement.Automation.IPmXCPonEthernetPlatform.NetworkAdapterSelection
        {
            get
            {
                // When the invoker says an invoke is required, the read is handed to
                // m_STAInvoker.Call rather than done on this thread. The lambda casts this to the
                // interface because an explicit member cannot be named through the class type. It
                // re-enters this same getter, which checks InvokeRequired again wherever Call runs
                // it.
                if (m_STAInvoker.InvokeRequired)
                {
                    return m_STAInvoker.Call<torneTec.PlatformManagement.Automation.IPmNetworkAdapterSelection>(() => ((IPmXCPonEthernetPlatform)this).NetworkAdapterSelection);
                }
                // The using block disposes the AutomationFlag when the getter exits, including
                // when the read throws, so the flag's scope covers exactly this one read.
                using (new AutomationFlag(true))
                {
                    return NetworkAdapterSelection;
                }
            }
        }

        /// <summary>
        /// Same forward-or-run pattern. The concrete XcpEthernetSettings is returned as
        /// IPmEthernetSettings, so that conversion must exist for this to compile.
        /// </summary>
        torneTec.PlatformManagement.Automation.IPmEthernetSettings torneTec.PlatformManagement.Automation.IPmXCPonEthernetPlatform.EthernetSettings
        {
            get
            {
                // The forwarded lambda names the interface member, not the public property. That
                // keeps the second pass going through the invoker check and the AutomationFlag
                // scope.
                if (m_STAInvoker.InvokeRequired)
                {
                    return m_STAInvoker.Call<torneTec.PlatformManagement.Automation.IPmEthernetSettings>(() => ((IPmXCPonEthernetPlatform)this).EthernetSettings);
                }
                using (new AutomationFlag(true))
                {
                    return EthernetSettings;
                }
            }
        }

        torneTec.PlatformManagement.Automation.IPmXCPonEthernetSettings torneTec.PlatformManagement.Automation.IPmXCPonEthernetPlatform.XCPonEthernetSettings
        {
            get
            {
                if (m_STAInvoker.InvokeRequired)
                {
                    return m_STAInvoker.Call<torneTec.PlatformManagement.Automation.IPmXCPonEthernetSettings>(() => ((IPmXCPonEthernetPlatform)this).XCPonEthernetSettings);
                }
                using (new AutomationFlag(true))
                {
                    // this.XCPonEthernetSettings resolves to the public class property, not to
                    // this explicit member, so the getter does not call itself again.
                    return this.XCPonEthernetSettings;
                }
            }
        }

        /// <summary>
        /// Exposes the XCP settings object inherited from XcpBasePlatform. This class keeps no
        /// field of its own for it.
        /// </summary>
        torneTec.PlatformManagement.Automation.IPmXCPSettings torneTec.PlatformManagement.Automation.IPmXCPonEthernetPlatform.XCPSettings
        {
            get
            {
                if (m_STAInvoker.InvokeRequired)
                {
                    return m_STAInvoker.Call<torneTec.PlatformManagement.Automation.IPmXCPSettings>(() => ((IPmXCPonEthernetPlatform)this).XCPSettings);
                }
                using (new AutomationFlag(true))
                {
                    // base.XCPSettings calls the XcpBasePlatform implementation directly and skips
                    // any override further down the hierarchy.
                    return base.XCPSettings;
                }
            }
        }

        /// <summary>
        /// Returns the same transport-layer object that the property grid and the EthProtocol
        /// forwarding use.
        /// </summary>
        torneTec.PlatformManagement.Automation.IPmXCPonEthernetTransportLayerSettings torneTec.PlatformManagement.Automation.IPmXCPonEthernetPlatform.XCPonEthernetTransportLayerSettings
        {
            get
            {
                if (m_STAInvoker.InvokeRequired)
                {
                    return m_STAInvoker.Call<torneTec.PlatformManagement.Automation.IPmXCPonEthernetTransportLayerSettings>(() => ((IPmXCPonEthernetPlatform)this).XCPonEthernetTransportLayerSettings);
                }
                using (new AutomationFlag(true))
                {
                    // Resolves to the public property, so there is no recursion into this explicit
                    // member.
                    return XCPonEthernetTransportLayerSettings;
                }
            }
        }

        /// <summary>
        /// General settings reach automation clients as IPmXCPonEthernetGeneralSettings, but it is
        /// the same instance the grid edits.
        /// </summary>
        torneTec.PlatformManagement.Automation.IPmXCPonEthernetGeneralSettings torneTec.PlatformManagement.Automation.IPmXCPonEthernetPlatform.GeneralSettings
        {
            get
            {
                if (m_STAInvoker.InvokeRequired)
                {
                    return m_STAInvoker.Call<torneTec.PlatformManagement.Automation.IPmXCPonEthernetGeneralSettings>(() => ((IPmXCPonEthernetPlatform)this).GeneralSettings);
                }
                using (new AutomationFlag(true))
                {
                    // Reads through the public property, which returns the constructor-created
                    // field.
                    return GeneralSettings;
                }
            }
        }

        /// <summary>
        /// Passes the image path through unchanged. It is never touched by the settings routing in
        /// OnSingleDevicePropertyChanged.
        /// </summary>
        string torneTec.PlatformManagement.Automation.IPmXCPonEthernetPlatform.ECUImageFullPath
        {
            get
            {
                if (m_STAInvoker.InvokeRequired)
                {
                    return m_STAInvoker.Call<string>(() => ((IPmXCPonEthernetPlatform)this).ECUImageFullPath);
                }
                using (new AutomationFlag(true))
                {
                    // this.ECUImageFullPath uses normal member lookup and virtual dispatch, unlike
                    // the base.-prefixed reads nearby, which always take the XcpBasePlatform
                    // implementation.
                    return this.ECUImageFullPath;
                }
            }
        }

        string torneTec.PlatformManagement.Automation.IPmXCPonEthernetPlatform.Name
        {
            get
            {
                if (m_STAInvoker.InvokeRequired)
                {
                    return m_STAInvoker.Call<string>(() => ((IPmXCPonEthernetPlatform)this).Name);
                }
                using (new AutomationFlag(true))
                {
                    // Name reads through base., while DisplayName and UniqueName read through
                    // this. For a virtual member, only the this. form would reach an override.
                    return base.Name;
                }
            }
        }

        /// <summary>
        /// When the read is forwarded, Call&lt;string&gt; returns the string produced on the second
        /// pass.
        /// </summary>
        string torneTec.PlatformManagement.Automation.IPmXCPonEthernetPlatform.DisplayName
        {
            get
            {
                if (m_STAInvoker.InvokeRequired)
                {
                    return m_STAInvoker.Call<string>(() => ((IPmXCPonEthernetPlatform)this).DisplayName);
                }
                using (new AutomationFlag(true))
                {
                    return this.DisplayName;
                }
            }
        }

        /// <summary>
        /// Same pattern as DisplayName. The value comes from ordinary member lookup on this
        /// instance.
        /// </summary>
        string torneTec.PlatformManagement.Automation.IPmXCPonEthernetPlatform.UniqueName
        {
            get
            {
                if (m_STAInvoker.InvokeRequired)
                {
                    return m_STAInvoker.Call<string>(() => ((IPmXCPonEthernetPlatform)this).UniqueName);
                }
                using (new AutomationFlag(true))
                {
                    return this.UniqueName;
                }
            }
        }

        /// <summary>
        /// When the read is forwarded, the bool comes back from Call&lt;bool&gt;. On the direct
        /// path it is the base value.
        /// </summary>
        bool torneTec.PlatformManagement.Automation.IPmXCPonEthernetPlatform.IsAssignable
        {
            get
            {
                if (m_STAInvoker.InvokeRequired)
                {
                    return m_STAInvoker.Call<bool>(() => ((IPmXCPonEthernetPlatform)this).IsAssignable);
                }
                using (new AutomationFlag(true))
                {
                    // Reads the XcpBasePlatform member directly. This class adds nothing to the
                    // assignability decision.
                    return base.IsAssignable;
                }
            }
        }

        /// <summary>
        /// Gives automation clients the connection state through the invoker, just as for the
        /// settings objects.
        /// </summary>
        torneTec.PlatformManagement.Automation.ConnectionState torneTec.PlatformManagement.Automation.IPmXCPonEthernetPlatform.ConnectionState
        {
            get
            {
                if (m_STAInvoker.InvokeRequired)
                {
                    return m_STAInvoker.Call<torneTec.PlatformManagement.Automation.ConnectionState>(() => ((IPmXCPonEthernetPlatform)this).ConnectionState);
                }
                using (new AutomationFlag(true))
                {
                    // The base supplies the state. The Connected and Disconnected events declared
                    // above are raised separately through their On... methods.
                    return base.ConnectionState;
                }
            }
        }

        /// <summary>
        /// Capabilities come straight from the base class on both paths.
        /// </summary>
        torneTec.PlatformManagement.Automation.Capabilities torneTec.PlatformManagement.Automation.IPmXCPonEthernetPlatform.Capabilities
        {
            get
            {
                if (m_STAInvoker.InvokeRequired)
                {
                    return m_STAInvoker.Call<torneTec.PlatformManagement.Automation.Capabilities>(() => ((IPmXCPonEthernetPlatform)this).Capabilities);
                }
                using (new AutomationFlag(true))
                {
                    return base.Capabilities;
                }
            }
        }

        /// <summary>
        /// Reads base.Type. It does not read the ProvidedPlatformType override declared above
        /// directly.
        /// </summary>
        torneTec.PlatformManagement.Automation.PlatformType torneTec.PlatformManagement.Automation.IPmXCPonEthernetPlatform.Type
        {
            get
            {
                if (m_STAInvoker.InvokeRequired)
                {
                    return m_STAInvoker.Call<torneTec.PlatformManagement.Automation.PlatformType>(() => ((IPmXCPonEthernetPlatform)this).Type);
                }
                using (new AutomationFlag(true))
                {
                    return base.Type;
                }
            }
        }

        /// <summary>
        /// CalibrationState reads through this while ProposedCalibrationState, below, reads through
        /// base, so only the former takes part in virtual dispatch.
        /// </summary>
        torneTec.PlatformManagement.Automation.PlatformCalibrationState torneTec.PlatformManagement.Automation.IPmXCPonEthernetPlatform.CalibrationState
        {
            get
            {
                if (m_STAInvoker.InvokeRequired)
                {
                    return m_STAInvoker.Call<torneTec.PlatformManagement.Automation.PlatformCalibrationState>(() => ((IPmXCPonEthernetPlatform)this).CalibrationState);
                }
                using (new AutomationFlag(true))
                {
                    // Evaluated inside the AutomationFlag scope like every other direct read in
                    // this section.
                    return this.CalibrationState;
                }
            }
        }

        /// <summary>
        /// The proposed calibration state is exposed next to the current one. They are separate
        /// reads, so a client can get them at different moments.
        /// </summary>
        torneTec.PlatformManagement.Automation.PlatformProposedCalibrationState torneTec.PlatformManagement.Automation.IPmXCPonEthernetPlatform.ProposedCalibrationState
        {
            get
            {
                if (m_STAInvoker.InvokeRequired)
                {
                    return m_STAInvoker.Call<torneTec.PlatformManagement.Automation.PlatformProposedCalibrationState>(() => ((IPmXCPonEthernetPlatform)this).ProposedCalibrationState);
                }
                using (new AutomationFlag(true))
                {
                    // Reads the XcpBasePlatform member directly on the non-forwarded path.
                    return base.ProposedCalibrationState;
                }
            }
        }

        /// <summary>
        /// Plug state comes from the base. The PlatformPlugged and PlatformUnplugged events are
        /// separate and raised only through their fire methods.
        /// </summary>
        torneTec.PlatformManagement.Automation.PlugState torneTec.PlatformManagement.Automation.IPmXCPonEthernetPlatform.PlugState
        {
            get
            {
                if (m_STAInvoker.InvokeRequired)
                {
                    return m_STAInvoker.Call<torneTec.PlatformManagement.Automation.PlugState>(() => ((IPmXCPonEthernetPlatform)this).PlugState);
                }
                using (new AutomationFlag(true))
                {
                    // Reads the base member directly.
                    return base.PlugState;
                }
            }
        }

        /// <summary>
        /// Measurement state is forwarded like the other state reads. Pairing it with the
        /// measurement events is left to the caller.
        /// </summary>
        torneTec.PlatformManagement.Automation.MeasurementState torneTec.PlatformManagement.Automation.IPmXCPonEthernetPlatform.MeasurementState
        {
            get
            {
                if (m_STAInvoker.InvokeRequired)
                {
                    return m_STAInvoker.Call<torneTec.PlatformManagement.Automation.MeasurementState>(() => ((IPmXCPonEthernetPlatform)this).MeasurementState);
                }
                using (new AutomationFlag(true))
                {
                    // Base value on the direct path.
                    return base.MeasurementState;
                }
            }
        }

        /// <summary>
        /// Memory segments come from the base. This class returns the interface reference as it is.
        /// </summary>
        torneTec.PlatformManagement.Automation.IPmMemorySegments torneTec.PlatformManagement.Automation.IPmXCPonEthernetPlatform.MemorySegments
        {
            get
            {
                if (m_STAInvoker.InvokeRequired)
                {
                    return m_STAInvoker.Call<torneTec.PlatformManagement.Automation.IPmMemorySegments>(() => ((IPmXCPonEthernetPlatform)this).MemorySegments);
                }
                using (new AutomationFlag(true))
                {
                    return base.MemorySegments;
                }
            }
        }

        /// <summary>
        /// Typed as object in the interface, so automation clients receive it without a specific
        /// interface type.
        /// </summary>
        object torneTec.PlatformManagement.Automation.IPmXCPonEthernetPlatform.VariableDescriptions
        {
            get
            {
                if (m_STAInvoker.InvokeRequired)
                {
                    return m_STAInvoker.Call<object>(() => ((IPmXCPonEthernetPlatform)this).VariableDescriptions);
                }
                using (new AutomationFlag(true))
                {
                    // this. lookup, as with ActiveVariableDescription below.
                    return this.VariableDescriptions;
                }
            }
        }

        /// <summary>
        /// Also typed as object. On both paths it is read separately from VariableDescriptions.
        /// </summary>
        object torneTec.PlatformManagement.Automation.IPmXCPonEthernetPlatform.ActiveVariableDescription
        {
            get
            {
                if (m_STAInvoker.InvokeRequired)
                {
                    return m_STAInvoker.Call<object>(() => ((IPmXCPonEthernetPlatform)this).ActiveVariableDescription);
                }
                using (new AutomationFlag(true))
                {
                    return this.ActiveVariableDescription;
                }
            }
        }

        /// <summary>
        /// The ECU-side EPK string. EPK_Image and EPK_A2L further down are separate members read
        /// the same way.
        /// </summary>
        string torneTec.PlatformManagement.Automation.IPmXCPonEthernetPlatform.EPK_ECU
        {
            get
            {
                if (m_STAInvoker.InvokeRequired)
                {
                    return m_STAInvoker.Call<string>(() => ((IPmXCPonEthernetPlatform)this).EPK_ECU);
                }
                using (new AutomationFlag(true))
                {
                    return this.EPK_ECU;
                }
            }
        }

        /// <summary>
        /// The page concept value is forwarded through the invoker like every other read.
        /// </summary>
        torneTec.PlatformManagement.Automation.PageConcept torneTec.PlatformManagement.Automation.IPmXCPonEthernetPlatform.PageConcept
        {
            get
            {
                if (m_STAInvoker.InvokeRequired)
                {
                    return m_STAInvoker.Call<torneTec.PlatformManagement.Automation.PageConcept>(() => ((IPmXCPonEthernetPlatform)this).PageConcept);
                }
                using (new AutomationFlag(true))
                {
                    return this.PageConcept;
                }
            }
        }

        /// <summary>
        /// Slave identification comes from the base through a direct base. read.
        /// </summary>
        torneTec.PlatformManagement.Automation.IPmXCPSlaveIdentifications torneTec.PlatformManagement.Automation.IPmXCPonEthernetPlatform.SlaveIdentification
        {
            get
            {
                if (m_STAInvoker.InvokeRequired)
                {
                    return m_STAInvoker.Call<torneTec.PlatformManagement.Automation.IPmXCPSlaveIdentifications>(() => ((IPmXCPonEthernetPlatform)this).SlaveIdentification);
                }
                using (new AutomationFlag(true))
                {
                    return base.SlaveIdentification;
                }
            }
        }

        /// <summary>
        /// Transport-layer version string from the base, returned unchanged.
        /// </summary>
        string torneTec.PlatformManagement.Automation.IPmXCPonEthernetPlatform.TransportLayerVersion
        {
            get
            {
                if (m_STAInvoker.InvokeRequired)
                {
                    return m_STAInvoker.Call<string>(() => ((IPmXCPonEthernetPlatform)this).TransportLayerVersion);
                }
                using (new AutomationFlag(true))
                {
                    return base.TransportLayerVersion;
                }
            }
        }

        /// <summary>
        /// Protocol-layer version string from the base. It is a separate read from
        /// TransportLayerVersion.
        /// </summary>
        string torneTec.PlatformManagement.Automation.IPmXCPonEthernetPlatform.ProtocolLayerVersion
        {
            get
            {
                if (m_STAInvoker.InvokeRequired)
                {
                    return m_STAInvoker.Call<string>(() => ((IPmXCPonEthernetPlatform)this).ProtocolLayerVersion);
                }
                using (new AutomationFlag(true))
                {
                    return base.ProtocolLayerVersion;
                }
            }
        }

        /// <summary>
        /// Session states from the base, passed through as the interface reference.
        /// </summary>
        torneTec.PlatformManagement.Automation.IPmXCPSessionStates torneTec.PlatformManagement.Automation.IPmXCPonEthernetPlatform.SessionStates
        {
            get
            {
                if (m_STAInvoker.InvokeRequired)
                {
                    return m_STAInvoker.Call<torneTec.PlatformManagement.Automation.IPmXCPSessionStates>(() => ((IPmXCPonEthernetPlatform)this).SessionStates);
                }
                using (new AutomationFlag(true))
                {
                    return base.SessionStates;
                }
            }
        }

        /// <summary>
        /// Resource protection states from the base, forwarded through the invoker when needed.
        /// </summary>
        torneTec.PlatformManagement.Automation.IPmXCPResourceProtectionStates torneTec.PlatformManagement.Automation.IPmXCPonEthernetPlatform.ResourceProtectionStates
        {
            get
            {
                if (m_STAInvoker.InvokeRequired)
                {
                    return m_STAInvoker.Call<torneTec.PlatformManagement.Automation.IPmXCPResourceProtectionStates>(() => ((IPmXCPonEthernetPlatform)this).ResourceProtectionStates);
                }
                using (new AutomationFlag(true))
                {
                    return base.ResourceProtectionStates;
                }
            }
        }

        /// <summary>
        /// Resources from the base. The name refers to XCP resources, not to the resource constants
        /// at the top of this class.
        /// </summary>
        torneTec.PlatformManagement.Automation.IPmXCPResources torneTec.PlatformManagement.Automation.IPmXCPonEthernetPlatform.Resources
        {
            get
            {
                if (m_STAInvoker.InvokeRequired)
                {
                    return m_STAInvoker.Call<torneTec.PlatformManagement.Automation.IPmXCPResources>(() => ((IPmXCPonEthernetPlatform)this).Resources);
                }
                using (new AutomationFlag(true))
                {
                    return base.Resources;
                }
            }
        }

        /// <summary>
        /// Image-side EPK string, read through this.
        /// </summary>
        string torneTec.PlatformManagement.Automation.IPmXCPonEthernetPlatform.EPK_Image
        {
            get
            {
                if (m_STAInvoker.InvokeRequired)
                {
                    return m_STAInvoker.Call<string>(() => ((IPmXCPonEthernetPlatform)this).EPK_Image);
                }
                using (new AutomationFlag(true))
                {
                    return this.EPK_Image;
                }
            }
        }

        /// <summary>
        /// A2L-side EPK string, read the same way as EPK_Image.
        /// </summary>
        string torneTec.PlatformManagement.Automation.IPmXCPonEthernetPlatform.EPK_A2L
        {
            get
            {
                if (m_STAInvoker.InvokeRequired)
                {
                    return m_STAInvoker.Call<string>(() => ((IPmXCPonEthernetPlatform)this).EPK_A2L);
                }
                using (new AutomationFlag(true))
                {
                    return this.EPK_A2L;
                }
            }
        }

        /// <summary>
        /// Void members forward through an STACallWrapperVoid built from this same interface
        /// method, so the forwarded call re-enters here and runs the check again.
        /// </summary>
        void torneTec.PlatformManagement.Automation.IPmXCPonEthernetPlatform.StopOnlineCalibration()
        {
            if (m_STAInvoker.InvokeRequired)
            {
                // The return right after Call matters: without it the calling thread would fall
                // through and run base.StopOnlineCalibration a second time.
                m_STAInvoker.Call(new STAInvoker.STACallWrapperVoid(((IPmXCPonEthernetPlatform)this).StopOnlineCalibration));
                return;
            }
            using (new AutomationFlag(true))
            {
                // The flag scope encloses the whole base call, so anything the base runs
                // synchronously during it also runs inside that scope.
                base.StopOnlineCalibration();
            }
        }

        /// <summary>
        /// Same forward-then-return pattern as StopOnlineCalibration.
        /// </summary>
        void torneTec.PlatformManagement.Automation.IPmXCPonEthernetPlatform.ActivateDataPageFreezing()
        {
            if (m_STAInvoker.InvokeRequired)
            {
                m_STAInvoker.Call(new STAInvoker.STACallWrapperVoid(((IPmXCPonEthernetPlatform)this).ActivateDataPageFreezing));
                return;
            }
            using (new AutomationFlag(true))
            {
                base.ActivateDataPageFreezing();
            }
        }

        /// <summary>
        /// Quick-start preparation is forwarded and run exactly like the other void calls.
        /// </summary>
        void torneTec.PlatformManagement.Automation.IPmXCPonEthernetPlatform.PrepareECUForQuickStart()
        {
            if (m_STAInvoker.InvokeRequired)
            {
                m_STAInvoker.Call(new STAInvoker.STACallWrapperVoid(((IPmXCPonEthernetPlatform)this).PrepareECUForQuickStart));
                return;
            }
            using (new AutomationFlag(true))
            {
                base.PrepareECUForQuickStart();
            }
        }

        /// <summary>
        /// Clearing the quick-start configuration is a separate call, not linked to
        /// PrepareECUForQuickStart in this class.
        /// </summary>
        void torneTec.PlatformManagement.Automation.IPmXCPonEthernetPlatform.ClearQuickStartConfiguration()
        {
            if (m_STAInvoker.InvokeRequired)
            {
                m_STAInvoker.Call(new STAInvoker.STACallWrapperVoid(((IPmXCPonEthernetPlatform)this).ClearQuickStartConfiguration));
                return;
            }
            using (new AutomationFlag(true))
            {
                base.ClearQuickStartConfiguration();
            }
        }

        /// <summary>
        /// CopyWorkingPageToReferencePage and CopyReferencePageToWorkingPage are separate base
        /// calls. Which direction is copied depends only on which method a client calls.
        /// </summary>
        void torneTec.PlatformManagement.Automation.IPmXCPonEthernetPlatform.CopyWorkingPageToReferencePage()
        {
            if (m_STAInvoker.InvokeRequired)
            {
                m_STAInvoker.Call(new STAInvoker.STACallWrapperVoid(((IPmXCPonEthernetPlatform)this).CopyWorkingPageToReferencePage));
                return;
            }
            using (new AutomationFlag(true))
            {
                base.CopyWorkingPageToReferencePage();
            }
        }

        /// <summary>
        /// The reverse copy uses the same forward-then-return pattern.
        /// </summary>
        void torneTec.PlatformManagement.Automation.IPmXCPonEthernetPlatform.CopyReferencePageToWorkingPage()
        {
            if (m_STAInvoker.InvokeRequired)
            {
                m_STAInvoker.Call(new STAInvoker.STACallWrapperVoid(((IPmXCPonEthernetPlatform)this).CopyReferencePageToWorkingPage));
                return;
            }
            using (new AutomationFlag(true))
            {
                base.CopyReferencePageToWorkingPage();
            }
        }

        /// <summary>
        /// Members with a result use STACallWrapper&lt;bool&gt; rather than a lambda.
        /// Call&lt;bool&gt; returns the value from the forwarded run, so the caller gets the base
        /// result.
        /// </summary>
        bool torneTec.PlatformManagement.Automation.IPmXCPonEthernetPlatform.CanStartMeasurement()
        {
            if (m_STAInvoker.InvokeRequired)
            {
                // There is no separate return after this line because the return statement itself
                // ends the method.
                return m_STAInvoker.Call<bool>(new STAInvoker.STACallWrapper<bool>(((IPmXCPonEthernetPlatform)this).CanStartMeasurement));
            }
            using (new AutomationFlag(true))
            {
                return base.CanStartMeasurement();
            }
        }

        /// <summary>
        /// Same pattern as CanStartMeasurement.
        /// </summary>
        bool torneTec.PlatformManagement.Automation.IPmXCPonEthernetPlatform.CanStopMeasurement()
        {
            if (m_STAInvoker.InvokeRequired)
            {
                return m_STAInvoker.Call<bool>(new STAInvoker.STACallWrapper<bool>(((IPmXCPonEthernetPlatform)this).CanStopMeasurement));
            }
            using (new AutomationFlag(true))
            {
                return base.CanStopMeasurement();
            }
        }

        /// <summary>
        /// StartMeasurement does not call CanStartMeasurement first here. The two are independent
        /// calls into the base.
        /// </summary>
        void torneTec.PlatformManagement.Automation.IPmXCPonEthernetPlatform.StartMeasurement()
        {
            if (m_STAInvoker.InvokeRequired)
            {
                m_STAInvoker.Call(new STAInvoker.STACallWrapperVoid(((IPmXCPonEthernetPlatform)this).StartMeasurement));
                return;
            }
            using (new AutomationFlag(true))
            {
                base.StartMeasurement();
            }
        }

        /// <summary>
        /// Stopping follows the void pattern. It does not raise PlatformMeasurementStopped itself.
        /// </summary>
        void torneTec.PlatformManagement.Automation.IPmXCPonEthernetPlatform.StopMeasurement()
        {
            if (m_STAInvoker.InvokeRequired)
            {
                m_STAInvoker.Call(new STAInvoker.STACallWrapperVoid(((IPmXCPonEthernetPlatform)this).StopMeasurement));
                return;
            }
            using (new AutomationFlag(true))
            {
                base.StopMeasurement();
            }
        }

        /// <summary>
        /// Connect goes through the invoker and then to the base inside the flag scope. This class
        /// raises PlatformConnected only through OnPlatformConnected.
        /// </summary>
        void torneTec.PlatformManagement.Automation.IPmXCPonEthernetPlatform.Connect()
        {
            if (m_STAInvoker.InvokeRequired)
            {
                m_STAInvoker.Call(new STAInvoker.STACallWrapperVoid(((IPmXCPonEthernetPlatform)this).Connect));
                return;
            }
            using (new AutomationFlag(true))
            {
                base.Connect();
            }
        }

        /// <summary>
        /// Disconnect mirrors Connect.
        /// </summary>
        void torneTec.PlatformManagement.Automation.IPmXCPonEthernetPlatform.Disconnect()
        {
            if (m_STAInvoker.InvokeRequired)
            {
                m_STAInvoker.Call(new STAInvoker.STACallWrapperVoid(((IPmXCPonEthernetPlatform)this).Disconnect));
                return;
            }
            using (new AutomationFlag(true))
            {
                base.Disconnect();
            }
        }

        /// <summary>
        /// A bool check forwarded through STACallWrapper&lt;bool&gt;. It is independent of
        /// StartOnlineCalibration.
        /// </summary>
        bool torneTec.PlatformManagement.Automation.IPmXCPonEthernetPlatform.CanStartOnlineCalibration()
        {
            if (m_STAInvoker.InvokeRequired)
            {
                return m_STAInvoker.Call<bool>(new STAInvoker.STACallWrapper<bool>(((IPmXCPonEthernetPlatform)this).CanStartOnlineCalibration));
            }
            using (new AutomationFlag(true))
            {
                return base.CanStartOnlineCalibration();
            }
        }

        /// <summary>
        /// Same as CanStartOnlineCalibration, but for stopping.
        /// </summary>
        bool torneTec.PlatformManagement.Automation.IPmXCPonEthernetPlatform.CanStopOnlineCalibration()
        {
            if (m_STAInvoker.InvokeRequired)
            {
                return m_STAInvoker.Call<bool>(new STAInvoker.STACallWrapper<bool>(((IPmXCPonEthernetPlatform)this).CanStopOnlineCalibration));
            }
            using (new AutomationFlag(true))
            {
                return base.CanStopOnlineCalibration();
            }
        }

        /// <summary>
        /// The last forwarded void call. It does not consult CanStartOnlineCalibration in this
        /// class.
        /// </summary>
        void torneTec.PlatformManagement.Automation.IPmXCPonEthernetPlatform.StartOnlineCalibration()
        {
            if (m_STAInvoker.InvokeRequired)
            {
                m_STAInvoker.Call(new STAInvoker.STACallWrapperVoid(((IPmXCPonEthernetPlatform)this).StartOnlineCalibration));
                return;
            }
            using (new AutomationFlag(true))
            {
                base.StartOnlineCalibration();
            }
        }

        /// <summary>
        /// A field initializer creates the invoker before any constructor body runs, so it exists
        /// for every explicit member above. All of those members share this one instance and check
        /// its InvokeRequired before doing any work.
        /// </summary>
        private STAInvoker m_STAInvoker = new STAInvoker();
        #endregion
    }
}
