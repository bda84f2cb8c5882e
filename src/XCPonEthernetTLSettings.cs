/*
 * Exposes transport-layer device properties as a settings object. Each public property reads or
 * writes a named device property through the platform's GetDevicePropertyValue and
 * SetDevicePropertyValue, converting between the device's form (a string for thread priority, ints
 * for the flag and the sizes) and the typed value shown in the grid. The three size setters first
 * ask the device, through IXcpPlatformBase, to verify the proposed value; when it returns a
 * corrected value, they reject it under automation or write the corrected value otherwise. The
 * explicit interface members at the end serve COM automation: they marshal calls onto the STA
 * thread, run the public property inside an AutomationFlag scope and refuse writes when the app
 * domain's ConfigurationAllowed data forbids them.
 */
using System;

using System.Windows.Forms;
using System.Xml.Schema;

using System.Runtime.InteropServices;

using System.ComponentModel;

using torneTec.Common.InterfaceDefinitions.DeviceInterfacesLib.XCP;

using torneTec.Visualization;
using torneTec.Visualization.PropertyGrid;


using torneTec.PlatformObjects.XCP;

using DSPlatformMan = torneTec.PlatformManagement.Automation;
using torneTec.Common.Automation;

using torneTec.PlatformManagement;

namespace torneTec.PlatformObjects
{
	#region XCP on Ethernet transport layer settings

	// Note:
	//	ClassInterfaceAttribute: a public automation interface will be generated 
	//	by the MIDE wizards.

	/// <summary>
	/// TransportLayerSettings controlling the XCP transport layer specific values.  
	/// <para></para>
	/// </summary>
	[ClassInterface( ClassInterfaceType.AutoDispatch )]
	[ComDefaultInterface(typeof(torneTec.PlatformManagement.Automation.IPmXCPonEthernetTransportLayerSettings))]
	[ComVisible(true)]
	[Guid("7A36578B-657C-4A4F-A1E9-5B5E690CD37F")]
	public class XCPonEthernetTLSettings : DSPlatformMan.IPmXCPonEthernetTransportLayerSettings, INotifyPropertyChanged
	{
        #region Private Fields
		/// <summary>
		/// Platform that owns the device; every read, write, state check and verification in this
		/// class goes through it, and both sub-containers are built on the same instance.
		/// </summary>
		private XcpOnEthernetPlatform m_platform;
		/// <summary>
		/// Logging and counter containers are created once in the constructor, so their getters
		/// return the same instances for the object's whole lifetime.
		/// </summary>
		private TransportLayerLogging m_TLLogging;
        private XCPonEthernetCounterSettings m_CounterSettings;        

        //for automation
        private STAInvoker m_STAInvoker = new STAInvoker();
        #endregion

        #region Contructor
		/// <summary>
		/// The platform must already exist, because both sub-containers receive it here. No null
		/// check is made, so a null platform only fails later, on first property access.
		/// </summary>
		public XCPonEthernetTLSettings(XcpOnEthernetPlatform platform)
		{
			m_platform = platform;
			m_TLLogging = new TransportLayerLogging(platform);
            m_CounterSettings = new XCPonEthernetCounterSettings(platform);
		}
        #endregion

        #region Private Methods
        //to translate between ViPP-thread priority values and SL values
        private DSPlatformMan.XCPThreadPriority TranslatePriority(string threadPriority)
        {
            // Maps the device's string form of the thread priority to the automation enum. NORMAL
            // is the starting value, but every recognised string overwrites it and any other
            // string throws, so that starting value is never returned unchanged.
            DSPlatformMan.XCPThreadPriority result = DSPlatformMan.XCPThreadPriority.XCP_TP_NORMAL;

            // A null string also falls to default, so a missing device value surfaces as
            // ArgumentException rather than as NORMAL.
            switch (threadPriority)
            {
                case "THREAD_PRIORITY_NORMAL":
                    result = DSPlatformMan.XCPThreadPriority.XCP_TP_NORMAL;
                    break;
                case "THREAD_PRIORITY_ABOVE_NORMAL":
                    result = DSPlatformMan.XCPThreadPriority.XCP_TP_ABOVE_NORMAL;
                    break;
                case "THREAD_PRIORITY_HIGHEST":
                    result = DSPlatformMan.XCPThreadPriority.XCP_TP_HIGHEST;
                    break;
                default: //should not happen
                    throw new System.ArgumentException();
            }
            return result;
        }
        //to translate between ViPP-thread priority values and SL values
        private string TranslatePriority(DSPlatformMan.XCPThreadPriority threadPriority)
        {
            // Inverse of the string overload: each of the three enum members maps to exactly one
            // device string. Any other enum value throws, so the empty starting string is never
            // written to the device.
            string result = "";

            switch (threadPriority)
            {
                case DSPlatformMan.XCPThreadPriority.XCP_TP_NORMAL:
                    result = "THREAD_PRIORITY_NORMAL";
                    break;
                case DSPlatformMan.XCPThreadPriority.XCP_TP_ABOVE_NORMAL:
                    result = "THREAD_PRIORITY_ABOVE_NORMAL";
                    break;
                case DSPlatformMan.XCPThreadPriority.XCP_TP_HIGHEST:
                    result = "THREAD_PRIORITY_HIGHEST";
                    break;
                default: //should not happen
                    throw new System.ArgumentException();
            }
            return result;
        }
        #endregion

        #region Public Properties

        /// <summary>
        /// Hidden from the grid, yet named by every DependencyInvokeBinding attribute below
        /// together with the Disconnected value.
        /// </summary>
        [Browsable(false)]
        public DSPlatformMan.ConnectionState ConnectionState
        {
            get
            {
                DSPlatformMan.ConnectionState state = DSPlatformMan.ConnectionState.ConnectionState_Disconnected;
                // Any exception from the platform is swallowed, so callers read Disconnected
                // whenever the real state cannot be obtained.
                try
                {
                    state = this.m_platform.ConnectionState;
                }
                catch (Exception)
                {
                    //do nothing
                }
                return state;
            }
        }

        // This method is called by the platform object on property changes.
        internal int OnSingleDevicePropertyChanged(string propertyName)
		{
			// propertyName is not inspected: each call raises change events for all five
			// grid-facing properties, so the grid re-reads every value. The KB names are raised
			// rather than the byte-sized properties, which are not browsable.
			if (PropertyChanged != null)
			{
				PropertyChanged(this, new PropertyChangedEventArgs("CommunicationThreadPriority"));
                PropertyChanged(this, new PropertyChangedEventArgs("EthernetReceiveBufferSizeForGrid"));
                PropertyChanged(this, new PropertyChangedEventArgs("EthernetSendBufferSizeForGrid"));
                PropertyChanged(this, new PropertyChangedEventArgs("InterpolateTimeStampValues"));
                PropertyChanged(this, new PropertyChangedEventArgs("MessageBufferSize"));
			}
			// Always returns 0, even when no handler is attached.
			return 0; //OK
		}

		#region Property: transport layer thread priority

		/// <summary>
		/// Specifies the thread priority for the XCP on Ethernet communication.
		/// <para></para>
		/// Possible values: 
		/// Normal, Above normal, Highest
		/// </summary>
		[SortOrder(-24)]
		[DependencyInvokeBinding("ConnectionState"/*DependencyProperty*/, DSPlatformMan.ConnectionState.ConnectionState_Disconnected/*DependencyValue*/)]
        [HelpID(50393090)]

        [LocalizableDisplayName(StringResourceName = "COMMS_THREAD_PRIO_name", StringResourceClass = "torneTec.PlatformObjects.Properties.Resources", StringResourceAssemblyName = "torneTec.Platform.XcpOnEthernetDeviceExtension")]
        [LocalizableDescription(StringResourceName = "COMMS_THREAD_PRIO_descr", StringResourceClass = "torneTec.PlatformObjects.Properties.Resources", StringResourceAssemblyName = "torneTec.Platform.XcpOnEthernetDeviceExtension")]

        public DSPlatformMan.XCPThreadPriority CommunicationThreadPriority
		{
			// The device stores the priority as a string, for example "THREAD_PRIORITY_HIGHEST",
			// which TranslatePriority turns into XCP_TP_HIGHEST. The cast to string fails with
			// InvalidCastException if the device returns another type.
			get
			{
				object val; //the string value is expected in val

				// Don't use this.m_platform.Device directly.
				bool res = m_platform.GetDevicePropertyValue("XcpTLThreadPrio" , out val);
				// The success flag is handed to the platform's EvalBool before val is used.
				m_platform.EvalBool(res);

                //translate string value to enum value
                return this.TranslatePriority((string)val);
			}
			set
			{
                // The disconnected-state check runs before the enum is translated or anything is
                // written to the device.
                this.m_platform.CheckDeviceStateDisconnected();
                // An enum value outside the three known members throws ArgumentException here,
                // before the device is touched.
                object val = this.TranslatePriority(value);
				// Don't use this.m_platform.Device directly.
				bool res = m_platform.SetDevicePropertyValue("XcpTLThreadPrio" , val);
				m_platform.EvalBool(res);

				// Raised after the write, so handlers that re-read the property see the new device
				// value.
				if (PropertyChanged != null)
				{
					PropertyChanged(this, new PropertyChangedEventArgs("CommunicationThreadPriority"));
				}
			}
		}

		#endregion

		#region Property: transport layer receive buffer size

		/// <summary>
		/// Specifies the size for the Ethernet receive buffer. The grid uses KB as 
		/// unit.
		/// </summary>
        [HelpID(50393102)]
        [LocalizableDisplayName(StringResourceName = "ETH_RX_BUF_SIZ_name", StringResourceClass = "torneTec.PlatformObjects.Properties.Resources", StringResourceAssemblyName = "torneTec.Platform.XcpOnEthernetDeviceExtension")]
        [LocalizableDescription(StringResourceName = "ETH_RX_BUF_SIZ_descr", StringResourceClass = "torneTec.PlatformObjects.Properties.Resources", StringResourceAssemblyName = "torneTec.Platform.XcpOnEthernetDeviceExtension")]
        [DependencyInvokeBinding("ConnectionState"/*DependencyProperty*/, DSPlatformMan.ConnectionState.ConnectionState_Disconnected/*DependencyValue*/)]
		[SortOrder(-1)]
		[Unit("KB")]
		public int EthernetReceiveBufferSizeForGrid
		{
            // Integer division truncates toward zero: a device value of 65535 bytes is shown as 63
            // KB, and 65536 as 64.
            get { return this.EthernetReceiveBufferSize / 1024; }
			set 
            { 
				// Converts KB to bytes, so 64 becomes 65536. The int product exceeds int range for
				// inputs above 2097151. The inner setter already raises this same event name, so
				// handlers receive it twice per grid edit.
				this.EthernetReceiveBufferSize = value * 1024;
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs("EthernetReceiveBufferSizeForGrid"));
                }
			}
		}
		[Browsable(false)]
		public int EthernetReceiveBufferSize
		{
			// Returns the raw device value, which the grid wrapper treats as bytes. The unboxing
			// cast requires the device to return a boxed int.
			get
			{
				object val; //the int value is expected in val

				// Don't use this.m_platform.Device directly.
				bool res = m_platform.GetDevicePropertyValue("RecvBufSiz" , out val);
				m_platform.EvalBool(res);

				return (int)val;
			}
			set 
            {
                // Order matters: the state check runs first, then device verification, then the
                // write. A failure at any stage prevents the later stages from running.
                this.m_platform.CheckDeviceStateDisconnected();
                IXcpPlatformBase XCP;
                object proposedValue = value;
                object fixedValue = null; // The XCP platform will set this parameter.
                bool bAllowSetting = true;

                // The device object is cast to IXcpPlatformBase for verification only; the write
                // itself goes through the platform's SetDevicePropertyValue.
                try
                {
                    XCP = (IXcpPlatformBase)this.m_platform.Device;
                    // The numeric identifier selects the property being verified. The device may
                    // fill fixedValue with a corrected value; null means the proposed value was
                    // accepted as is.
                    XCP.VerifyPropertyValue(33554434, proposedValue, ref fixedValue);
                }
                catch (Exception ex)
                {
                    // Abort if called by automation.
                    if (this.m_platform.IsAutomated)
                    {
                        throw ex;
                    }

                    // Abort silently otherwise.
                    bAllowSetting = false;
                }
                // bAllowSetting stays true only when verification ran without throwing. In the
                // interactive case where verification threw, nothing is written, yet the change
                // event below still fires, so the grid re-reads the unchanged device value.
                if (bAllowSetting)
                {
                    // A non-null fixedValue means the device rejected the proposal. Automation
                    // gets an ArgumentException, while the grid silently writes the device's
                    // corrected value instead of the typed one.
                    if (fixedValue != null)
                    {
                        // Abort if called by automation.
                        if (this.m_platform.IsAutomated)
                        {
                            throw new System.ArgumentException();
                        }

                        proposedValue = fixedValue;
                    }

                    // Don't use this.m_platform.Device directly.
                    bool res = m_platform.SetDevicePropertyValue("RecvBufSiz", proposedValue);
                    m_platform.EvalBool(res);
                }
                
				// Announces the KB name, because this byte property is hidden from the grid and
				// the grid only shows EthernetReceiveBufferSizeForGrid.
				if (PropertyChanged != null)
				{
                    PropertyChanged(this, new PropertyChangedEventArgs("EthernetReceiveBufferSizeForGrid"));
				}
			}
		}

		#endregion

        #region Property: transport layer send buffer size

		/// <summary>
		/// Specifies the size for the Ethernet send buffer. The grid uses KB as 
		/// unit.
		/// </summary>
        [HelpID(50393103)]
        [LocalizableDisplayName(StringResourceName = "ETH_TX_BUF_SIZ_name", StringResourceClass = "torneTec.PlatformObjects.Properties.Resources", StringResourceAssemblyName = "torneTec.Platform.XcpOnEthernetDeviceExtension")]
        [LocalizableDescription(StringResourceName = "ETH_TX_BUF_SIZ_descr", StringResourceClass = "torneTec.PlatformObjects.Properties.Resources", StringResourceAssemblyName = "torneTec.Platform.XcpOnEthernetDeviceExtension")]
		[SortOrder(-6)]
		[Unit("KB")]
		[DependencyInvokeBinding("ConnectionState"/*DependencyProperty*/, DSPlatformMan.ConnectionState.ConnectionState_Disconnected/*DependencyValue*/)]
		public int EthernetSendBufferSizeForGrid
		{
            // Same byte-to-KB truncation as the receive buffer: 8191 bytes shows as 7 KB.
            get { return this.EthernetSendBufferSize / 1024; }
            set 
            { 
				// KB to bytes, so 32 becomes 32768. As with the receive buffer, the change event
				// reaches handlers twice per grid edit.
				this.EthernetSendBufferSize = value * 1024;

                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs("EthernetSendBufferSizeForGrid"));
                }
			}
		}
		[Browsable(false)]
		public int EthernetSendBufferSize
		{
			get
			{
				// The device value is returned in bytes and unboxed as int.
				object val; //the int value is expected in val

				// Don't use this.m_platform.Device directly.
				bool res = m_platform.GetDevicePropertyValue("SendBufSiz" , out val);
				m_platform.EvalBool(res);

				return (int)val;
			}
			set
			{
                // Follows the same check, verify, then write sequence as the receive buffer
                // setter, with its own property identifier and device name "SendBufSiz".
                this.m_platform.CheckDeviceStateDisconnected();

                IXcpPlatformBase XCP;
                object proposedValue = value;
                object fixedValue = null; // The XCP platform will set this parameter.
                bool bAllowSetting = true;

                try
                {
                    XCP = (IXcpPlatformBase)this.m_platform.Device;
                    // Verification uses a separate numeric identifier from the receive and message
                    // buffers; fixedValue stays null when the proposal is accepted.
                    XCP.VerifyPropertyValue(33554435, proposedValue, ref fixedValue);
                }
                catch (Exception ex)
                {
                    // Abort if called by automation.
                    if (this.m_platform.IsAutomated)
                    {
                        throw ex;
                    }

                    // Abort silently otherwise.
                    bAllowSetting = false;
                }
                // The value is written only when verification completed. A non-null correction
                // either aborts automation or replaces the typed value.
                if (bAllowSetting)
                {
                    if (fixedValue != null)
                    {
                        // Abort if called by automation.
                        if (this.m_platform.IsAutomated)
                        {
                            throw new System.ArgumentException();
                        }

                        proposedValue = fixedValue;
                    }
				// Don't use this.m_platform.Device directly.
                    bool res = m_platform.SetDevicePropertyValue("SendBufSiz", proposedValue);
				m_platform.EvalBool(res);
                }

				// Raised even when nothing was written, so the grid refreshes from the device in
				// every case.
				if (PropertyChanged != null)
				{
                    PropertyChanged(this, new PropertyChangedEventArgs("EthernetSendBufferSizeForGrid"));
				}
			}
		}

		#endregion

		#region Property: transport layer interpolate time stamp values

		/// <summary>
		/// Enables interpolation of time stamp values.
		/// <para></para>
		/// Possible values: 
		/// yes, no
		/// </summary>
		[SortOrder(-18)]
		[DependencyInvokeBinding("ConnectionState"/*DependencyProperty*/, DSPlatformMan.ConnectionState.ConnectionState_Disconnected/*DependencyValue*/)]
		[LocalizableDisplayName(StringResourceName = "INTERPOL_TIMESTAMPS_name", StringResourceClass = "torneTec.PlatformObjects.Properties.Resources", StringResourceAssemblyName = "torneTec.Platform.XcpOnEthernetDeviceExtension")]
		[LocalizableDescription(StringResourceName = "INTERPOL_TIMESTAMPS_descr", StringResourceClass = "torneTec.PlatformObjects.Properties.Resources", StringResourceAssemblyName = "torneTec.Platform.XcpOnEthernetDeviceExtension")]

        [HelpID(50393093)]
        public bool InterpolateTimeStampValues
		{
			get
			{
				object val; //the int value is expected in val

				// Don't use this.m_platform.Device directly.
				bool res = m_platform.GetDevicePropertyValue("TLTimeStamps" , out val);
				m_platform.EvalBool(res);

				// The device stores an int: 0 reads as false and any non-zero value reads as true,
				// so a stored 2 also reports true.
				if ((int)val == 0)
				{
					return false;
				}
				else
				{
					return true;
				}
			}
			set
			{
                this.m_platform.CheckDeviceStateDisconnected();
				// Only 0 and 1 are ever written, so a true read back after this setter always
				// stems from a stored 1.
				int val; //translate the boolean value into an int

				if (value == false)
				{
					val = 0;
				}
				else
				{
					val = 1;
				}
				// Don't use this.m_platform.Device directly.
				bool res = m_platform.SetDevicePropertyValue("TLTimeStamps" , val);
				m_platform.EvalBool(res);

				if (PropertyChanged != null)
				{
					PropertyChanged(this, new PropertyChangedEventArgs("InterpolateTimeStampValues"));
				}
			}
		}

		#endregion

		#region Property: internal message buffer size

		/// <summary>
		/// Defines the size of the internal command buffer.
		/// </summary>
        [HelpID(50393094)]

        [LocalizableDisplayName(StringResourceName = "ETH_MSG_BUF_SIZ_name", StringResourceClass = "torneTec.PlatformObjects.Properties.Resources", StringResourceAssemblyName = "torneTec.Platform.XcpOnEthernetDeviceExtension")]
        [LocalizableDescription(StringResourceName = "ETH_MSG_BUF_SIZ_descr", StringResourceClass = "torneTec.PlatformObjects.Properties.Resources", StringResourceAssemblyName = "torneTec.Platform.XcpOnEthernetDeviceExtension")]

		[SortOrder(-12)]
		[DependencyInvokeBinding("ConnectionState"/*DependencyProperty*/, DSPlatformMan.ConnectionState.ConnectionState_Disconnected/*DependencyValue*/  )]
        public int MessageBufferSize 
		{
			// Unlike the two Ethernet buffers, this size has no KB wrapper; the device value is
			// shown and written unchanged.
			get
			{
				object val;

				// Don't use this.m_platform.Device directly.
				bool res = m_platform.GetDevicePropertyValue("RingBufSiz" , out val);
				m_platform.EvalBool(res);

				return (int)val;
			}
			set
			{
                // Same check, verify, then write sequence as the buffer setters, targeting the
                // device name "RingBufSiz".
                this.m_platform.CheckDeviceStateDisconnected();
                IXcpPlatformBase XCP;
                object proposedValue = value;
                object fixedValue = null; // The XCP platform will set this parameter.
                bool bAllowSetting = true;

                try
                {
                    XCP = (IXcpPlatformBase)this.m_platform.Device;
                    // A third numeric identifier selects this property for verification; a
                    // non-null fixedValue signals a corrected value.
                    XCP.VerifyPropertyValue(33554433, proposedValue, ref fixedValue);
                }
                catch (Exception ex)
                {
                    // Abort if called by automation.
                    if (this.m_platform.IsAutomated)
                    {
                        throw ex;
                    }

                    // Abort silently otherwise.
                    bAllowSetting = false;
                }
                // Writing happens only after verification returned normally. In the grid, a
                // verification exception leaves the device value as it was.
                if (bAllowSetting)
                {
                    if (fixedValue != null)
                    {
                        // Abort if called by automation.
                        if (this.m_platform.IsAutomated)
                        {
                            throw new System.ArgumentException();
                        }

                        proposedValue = fixedValue;
                    }

                    // Don't use this.m_platform.Device directly.
                    bool res = m_platform.SetDevicePropertyValue("RingBufSiz", proposedValue);
                    m_platform.EvalBool(res);
                }

				// The public name is raised directly here, because this property has no separate
				// grid wrapper.
				if (PropertyChanged != null)
				{
					PropertyChanged(this, new PropertyChangedEventArgs("MessageBufferSize"));
				}
			}
		}

		#endregion

		#region Property: TransportLayerLogging

		/// <summary>
		/// Container for XCP on Ethenet transport layer specific settings for packet logging.
		/// </summary>
        [HelpID(50393100)]
        
        [LocalizableDescription(StringResourceName = "IDS_DESCRIPTION_TL_LOGGING", StringResourceClass = "torneTec.PlatformObjects.XCP.Resources.XcpResources", StringResourceAssemblyName = "torneTec.PlatformBase")]
        [TypeConverter(typeof(ExpandableObjectConverter))]
        [SortOrder(-60)]
		[LocalizableDisplayName(StringResourceName = "IDS_DISPLAY_NAME_TL_LOGGING", StringResourceClass = "torneTec.PlatformObjects.XCP.Resources.XcpResources", StringResourceAssemblyName = "torneTec.PlatformBase")]
        public TransportLayerLogging TransportLayerLogging
		{
			// Read-only: the container was fixed in the constructor, and the grid expands it
			// through ExpandableObjectConverter.
			get 
            {
                return this.m_TLLogging; 
            }
		}

		#endregion


		#endregion

		#region events

        #region event: PropertyChanged

        /// <summary>
        /// <para></para>
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        #endregion

		/// <summary>
		/// Container for XCP on Ethenet transport layer specific settings for performance counter.
		/// </summary>
        [LocalizableDescription(StringResourceName = "IDS_DESCRIPTION_COUNTER_SETTINGS", StringResourceClass = "torneTec.PlatformObjects.XCP.Resources.XcpResources", StringResourceAssemblyName = "torneTec.PlatformBase")]
        [TypeConverter(typeof(ExpandableObjectConverter))]
        [SortOrder(-55)]
        [HelpID(50393101)]
        [LocalizableDisplayName(StringResourceName = "IDS_DISPLAY_NAME_COUNTER_SETTINGS", StringResourceClass = "torneTec.PlatformObjects.XCP.Resources.XcpResources", StringResourceAssemblyName = "torneTec.PlatformBase")]
        public XCPonEthernetCounterSettings CounterSettings
        {
            // Returns the counter container created in the constructor; it shares m_platform with
            // this object.
            get
            {
                return this.m_CounterSettings;
            }
        }

		#endregion

        #region IPmXCPonEthernetTransportLayerSettings Members

        /// <summary>
        /// Automation view of the receive buffer in bytes, not KB, since it forwards to
        /// EthernetReceiveBufferSize rather than the grid wrapper.
        /// </summary>
        int DSPlatformMan.IPmXCPonEthernetTransportLayerSettings.EthernetReceiveBufferSize
        {
            get
            {
                // When the caller is not on the STA thread, the same accessor is re-entered
                // through STAInvoker, and that second call takes the direct path below.
                if (this.m_STAInvoker.InvokeRequired)
                {
                    // The delegate is bound by the explicit interface accessor's full method name,
                    // so renaming the interface or its namespace breaks this lookup at run time.
                    STAInvoker.STACallWrapper<int> staCallWrapper = (STAInvoker.STACallWrapper<int>)Delegate.CreateDelegate(typeof(STAInvoker.STACallWrapper<int>), this, "torneTec.PlatformManagement.Automation.IPmXCPonEthernetTransportLayerSettings.get_EthernetReceiveBufferSize");
                    return this.m_STAInvoker.Call(staCallWrapper);
                }
                // The public property is read inside an AutomationFlag scope, which the using
                // statement disposes afterwards, even when the read throws.
                using (new AutomationFlag(true))
                {
                    return EthernetReceiveBufferSize;
                }
            }
            set
            {
                if (this.m_STAInvoker.InvokeRequired)
                {
                    STAInvoker.STACallWrapperVoid<int> staCallWrapper = (STAInvoker.STACallWrapperVoid<int>)Delegate.CreateDelegate(typeof(STAInvoker.STACallWrapperVoid<int>), this, "torneTec.PlatformManagement.Automation.IPmXCPonEthernetTransportLayerSettings.set_EthernetReceiveBufferSize");
                    this.m_STAInvoker.Call(staCallWrapper, value);
                    return;
                }
                using (new AutomationFlag(true))
                {
                    // The app domain slot is expected to hold object[] { bool allowed, string
                    // reason }; any other shape, or no data at all, lets the write proceed.
                    object[] parameters = System.AppDomain.CurrentDomain.GetData("torneTec.PlatformManagement.Automation.ConfigurationAllowed") as object[];
                    // Writes are refused only when the flag is false and a string reason is
                    // present. For example, { false, "busy" } throws with message "busy", while {
                    // false, null } still writes.
                    if (parameters != null && parameters.Length == 2 && parameters[0] is Boolean && !(Boolean)parameters[0])
                    {
                        string reason = parameters[1] as string;
                        if (reason != null)
                        {
                            throw new System.InvalidOperationException(reason);
                        }
                    }
                    // The public setter runs inside the automation scope, so verification failures
                    // and corrected values surface as exceptions here instead of being absorbed as
                    // in the grid.
                    EthernetReceiveBufferSize = value;
                }
            }
        }

        /// <summary>
        /// Automation view of the send buffer in bytes, following the same STA marshalling and
        /// ConfigurationAllowed gate as the receive buffer.
        /// </summary>
        int DSPlatformMan.IPmXCPonEthernetTransportLayerSettings.EthernetSendBufferSize
        {
            get
            {
                if (this.m_STAInvoker.InvokeRequired)
                {
                    STAInvoker.STACallWrapper<int> staCallWrapper = (STAInvoker.STACallWrapper<int>)Delegate.CreateDelegate(typeof(STAInvoker.STACallWrapper<int>), this, "torneTec.PlatformManagement.Automation.IPmXCPonEthernetTransportLayerSettings.get_EthernetSendBufferSize");
                    return this.m_STAInvoker.Call(staCallWrapper);
                }
                using (new AutomationFlag(true))
                {
                    return EthernetSendBufferSize;
                }
            }
            set
            {
                if (this.m_STAInvoker.InvokeRequired)
                {
                    STAInvoker.STACallWrapperVoid<int> staCallWrapper = (STAInvoker.STACallWrapperVoid<int>)Delegate.CreateDelegate(typeof(STAInvoker.STACallWrapperVoid<int>), this, "torneTec.PlatformManagement.Automation.IPmXCPonEthernetTransportLayerSettings.set_EthernetSendBufferSize");
                    this.m_STAInvoker.Call(staCallWrapper, value);
                    return;
                }
                using (new AutomationFlag(true))
                {
                    object[] parameters = System.AppDomain.CurrentDomain.GetData("torneTec.PlatformManagement.Automation.ConfigurationAllowed") as object[];
                    // Same gate as the other setters: only a false flag paired with a string
                    // reason throws.
                    if (parameters != null && parameters.Length == 2 && parameters[0] is Boolean && !(Boolean)parameters[0])
                    {
                        string reason = parameters[1] as string;
                        if (reason != null)
                        {
                            throw new System.InvalidOperationException(reason);
                        }
                    }
                    EthernetSendBufferSize = value;
                }
            }
        }

        /// <summary>
        /// Automation view of the message buffer, using the same marshalling, automation scope and
        /// configuration gate as the two buffer sizes.
        /// </summary>
        int DSPlatformMan.IPmXCPonEthernetTransportLayerSettings.MessageBufferSize
        {
            get
            {
                if (this.m_STAInvoker.InvokeRequired)
                {
                    STAInvoker.STACallWrapper<int> staCallWrapper = (STAInvoker.STACallWrapper<int>)Delegate.CreateDelegate(typeof(STAInvoker.STACallWrapper<int>), this, "torneTec.PlatformManagement.Automation.IPmXCPonEthernetTransportLayerSettings.get_MessageBufferSize");
                    return this.m_STAInvoker.Call(staCallWrapper);
                }
                using (new AutomationFlag(true))
                {
                    return MessageBufferSize;
                }
            }
            set
            {
                if (this.m_STAInvoker.InvokeRequired)
                {
                    STAInvoker.STACallWrapperVoid<int> staCallWrapper = (STAInvoker.STACallWrapperVoid<int>)Delegate.CreateDelegate(typeof(STAInvoker.STACallWrapperVoid<int>), this, "torneTec.PlatformManagement.Automation.IPmXCPonEthernetTransportLayerSettings.set_MessageBufferSize");
                    this.m_STAInvoker.Call(staCallWrapper, value);
                    return;
                }
                using (new AutomationFlag(true))
                {
                    object[] parameters = System.AppDomain.CurrentDomain.GetData("torneTec.PlatformManagement.Automation.ConfigurationAllowed") as object[];
                    if (parameters != null && parameters.Length == 2 && parameters[0] is Boolean && !(Boolean)parameters[0])
                    {
                        string reason = parameters[1] as string;
                        if (reason != null)
                        {
                            throw new System.InvalidOperationException(reason);
                        }
                    }
                    MessageBufferSize = value;
                }
            }
        }

        /// <summary>
        /// Exposes the enum directly. The public getter throws ArgumentException if the device
        /// holds a string outside the three known priorities.
        /// </summary>
        torneTec.PlatformManagement.Automation.XCPThreadPriority DSPlatformMan.IPmXCPonEthernetTransportLayerSettings.CommunicationThreadPriority
        {
            get
            {
                if (this.m_STAInvoker.InvokeRequired)
                {
                    STAInvoker.STACallWrapper<torneTec.PlatformManagement.Automation.XCPThreadPriority> staCallWrapper = (STAInvoker.STACallWrapper<torneTec.PlatformManagement.Automation.XCPThreadPriority>)Delegate.CreateDelegate(typeof(STAInvoker.STACallWrapper<torneTec.PlatformManagement.Automation.XCPThreadPriority>), this, "torneTec.PlatformManagement.Automation.IPmXCPonEthernetTransportLayerSettings.get_CommunicationThreadPriority");
                    return this.m_STAInvoker.Call(staCallWrapper);
                }
                using (new AutomationFlag(true))
                {
                    return CommunicationThreadPriority;
                }
            }
            set
            {
                if (this.m_STAInvoker.InvokeRequired)
                {
                    // DSPlatformMan is an alias for the same Automation namespace, so this
                    // delegate type matches the fully qualified one used by the getter.
                    STAInvoker.STACallWrapperVoid<DSPlatformMan.XCPThreadPriority> staCallWrapper = (STAInvoker.STACallWrapperVoid<DSPlatformMan.XCPThreadPriority>)Delegate.CreateDelegate(typeof(STAInvoker.STACallWrapperVoid<DSPlatformMan.XCPThreadPriority>), this, "torneTec.PlatformManagement.Automation.IPmXCPonEthernetTransportLayerSettings.set_CommunicationThreadPriority");
                    this.m_STAInvoker.Call(staCallWrapper, value);
                    return;
                }
                using (new AutomationFlag(true))
                {
                    object[] parameters = System.AppDomain.CurrentDomain.GetData("torneTec.PlatformManagement.Automation.ConfigurationAllowed") as object[];
                    if (parameters != null && parameters.Length == 2 && parameters[0] is Boolean && !(Boolean)parameters[0])
                    {
                        string reason = parameters[1] as string;
                        if (reason != null)
                        {
                            throw new System.InvalidOperationException(reason);
                        }
                    }
                    CommunicationThreadPriority = value;
                }
            }
        }

        /// <summary>
        /// Read-only in automation as well; returns the counter container, cast to its automation
        /// interface.
        /// </summary>
        torneTec.PlatformManagement.Automation.IPmXCPonEthernetCounterSettings DSPlatformMan.IPmXCPonEthernetTransportLayerSettings.CounterSettings
        {
            get
            {
                if (this.m_STAInvoker.InvokeRequired)
                {
                    STAInvoker.STACallWrapper<torneTec.PlatformManagement.Automation.IPmXCPonEthernetCounterSettings> staCallWrapper = (STAInvoker.STACallWrapper<torneTec.PlatformManagement.Automation.IPmXCPonEthernetCounterSettings>)Delegate.CreateDelegate(typeof(STAInvoker.STACallWrapper<torneTec.PlatformManagement.Automation.IPmXCPonEthernetCounterSettings>), this, "torneTec.PlatformManagement.Automation.IPmXCPonEthernetTransportLayerSettings.get_CounterSettings");
                    return this.m_STAInvoker.Call(staCallWrapper);
                }
                using (new AutomationFlag(true))
                {
                    return CounterSettings;
                }
            }
        }

        /// <summary>
        /// The bool maps to the device's 0 and 1 through the public property, and writes go through
        /// the same configuration gate as the other setters.
        /// </summary>
        bool DSPlatformMan.IPmXCPonEthernetTransportLayerSettings.InterpolateTimeStampValues
        {
            get
            {
                if (this.m_STAInvoker.InvokeRequired)
                {
                    STAInvoker.STACallWrapper<bool> staCallWrapper = (STAInvoker.STACallWrapper<bool>)Delegate.CreateDelegate(typeof(STAInvoker.STACallWrapper<bool>), this, "torneTec.PlatformManagement.Automation.IPmXCPonEthernetTransportLayerSettings.get_InterpolateTimeStampValues");
                    return this.m_STAInvoker.Call(staCallWrapper);
                }
                using (new AutomationFlag(true))
                {
                    return InterpolateTimeStampValues;
                }
            }
            set
            {
                if (this.m_STAInvoker.InvokeRequired)
                {
                    STAInvoker.STACallWrapperVoid<bool> staCallWrapper = (STAInvoker.STACallWrapperVoid<bool>)Delegate.CreateDelegate(typeof(STAInvoker.STACallWrapperVoid<bool>), this, "torneTec.PlatformManagement.Automation.IPmXCPonEthernetTransportLayerSettings.set_InterpolateTimeStampValues");
                    this.m_STAInvoker.Call(staCallWrapper, value);
                    return;
                }
                using (new AutomationFlag(true))
                {
                    object[] parameters = System.AppDomain.CurrentDomain.GetData("torneTec.PlatformManagement.Automation.ConfigurationAllowed") as object[];
                    if (parameters != null && parameters.Length == 2 && parameters[0] is Boolean && !(Boolean)parameters[0])
                    {
                        string reason = parameters[1] as string;
                        if (reason != null)
                        {
                            throw new System.InvalidOperationException(reason);
                        }
                    }
                    InterpolateTimeStampValues = value;
                }
            }
        }

        /// <summary>
        /// Read-only. It returns the logging container created in the constructor, cast to the
        /// calibration-platform logging interface.
        /// </summary>
        DSPlatformMan.IPmCalibrationPlatformTransportLayerLogging DSPlatformMan.IPmXCPonEthernetTransportLayerSettings.TransportLayerLogging
        {
            get
            {
                if (this.m_STAInvoker.InvokeRequired)
                {
                    STAInvoker.STACallWrapper<torneTec.PlatformManagement.Automation.IPmCalibrationPlatformTransportLayerLogging> staCallWrapper = (STAInvoker.STACallWrapper<torneTec.PlatformManagement.Automation.IPmCalibrationPlatformTransportLayerLogging>)Delegate.CreateDelegate(typeof(STAInvoker.STACallWrapper<torneTec.PlatformManagement.Automation.IPmCalibrationPlatformTransportLayerLogging>), this, "torneTec.PlatformManagement.Automation.IPmXCPonEthernetTransportLayerSettings.get_TransportLayerLogging");
                    return this.m_STAInvoker.Call(staCallWrapper);
                }
                using (new AutomationFlag(true))
                {
                    // The container is read inside the automation scope for consistency with the
                    // other getters, though the public getter only returns a field.
                    return TransportLayerLogging;
                }
            }
        }

        #endregion
    }
	#endregion
}
