using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using torneTec.PlatformManagement.Automation;
using torneTec.PlatformBase;
using torneTec.PlatformObjects.XCP;
using torneTec.PlatformObjects.XCP.Resources;
using torneTec.Visualization;
using torneTec.Visualization.PropertyGrid;
using DeviceInterfacesBase.Interfaces;
using torneTec.Common.InterfaceDefinitions.DeviceInterfacesLib.XCP;
using torneTec.Common.Automation;

namespace torneTec.PlatformObjects
{
	/// <summary>
	/// The COM-visible class exposes IPmXCPonEthernetTransportLayerSettings, whose explicit members
	/// wrap the public properties with STA marshalling and configuration-lock checks.
	/// </summary>
	[GuidAttribute("7A36578B-657C-4A4F-A1E9-5B5E690CD37F"), ComVisible(true), ComDefaultInterface(typeof(IPmXCPonEthernetTransportLayerSettings))]
	public class XCPonEthernetTLSettings : IPmXCPonEthernetTransportLayerSettings, INotifyPropertyChanged
	{
		XcpOnEthernetPlatform platform;
		TransportLayerLogging transportLayerLogging;
		XCPonEthernetCounterSettings counterSettings;

		#region Platform Manager Automation specific code

		STAInvoker m_STAInvoker = new STAInvoker();

		XCPThreadPriority IPmXCPonEthernetTransportLayerSettings.CommunicationThreadPriority
		{
			get {
				// COM clients may call from any thread, so the call is marshalled to the STA
				// thread and then re-enters this same property there.
				if (m_STAInvoker.InvokeRequired) {
					STAInvoker.STACallWrapper<XCPThreadPriority> getter = delegate() { return ((IPmXCPonEthernetTransportLayerSettings)this).CommunicationThreadPriority; };
					return m_STAInvoker.Call(getter);
				}

				// AutomationFlag marks the inner access as coming from automation for as long as
				// the using block lasts, which the platform can check through IsAutomated.
				using (new AutomationFlag(true))
				{
					return this.CommunicationThreadPriority;
				}
			}
			set {
				if (m_STAInvoker.InvokeRequired) {
					STAInvoker.STACallWrapperVoid<XCPThreadPriority> setter = delegate(XCPThreadPriority v) { ((IPmXCPonEthernetTransportLayerSettings)this).CommunicationThreadPriority = v; };
					m_STAInvoker.Call(setter, value);
				} else {
					using (new AutomationFlag(true)) {
						//This call can throw an exception if configuration is not allowed
						object[] configAllowedState = AppDomain.CurrentDomain.GetData("torneTec.PlatformManagement.Automation.ConfigurationAllowed") as object[];
						if (configAllowedState != null) {
							if (configAllowedState.Length == 2 && configAllowedState[0] is bool && !(bool)configAllowedState[0]) {
								// The write is refused only when the flag is false and a string
								// message is present; a false flag with no message still lets the
								// value through.
								if (configAllowedState[1] is string) { throw new System.InvalidOperationException((string)configAllowedState[1]); }
							}
						}

						this.CommunicationThreadPriority = value;
					}
				}
			}
		}

		IPmXCPonEthernetCounterSettings IPmXCPonEthernetTransportLayerSettings.CounterSettings
		{
			get {
				if (m_STAInvoker.InvokeRequired) {
					STAInvoker.STACallWrapper<IPmXCPonEthernetCounterSettings> getter = delegate() { return ((IPmXCPonEthernetTransportLayerSettings)this).CounterSettings; };
					return m_STAInvoker.Call(getter);
				}

				using (new AutomationFlag(true))
				{
					return this.CounterSettings;
				}
			} 
		}

		int IPmXCPonEthernetTransportLayerSettings.EthernetReceiveBufferSize
		{
			get {
				if (m_STAInvoker.InvokeRequired) {
					STAInvoker.STACallWrapper<int> getter = delegate() { return ((IPmXCPonEthernetTransportLayerSettings)this).EthernetReceiveBufferSize; };
					return m_STAInvoker.Call(getter);
				}

				using (new AutomationFlag(true))
				{
					return this.EthernetReceiveBufferSize;
				}
			}
			set {
				if (m_STAInvoker.InvokeRequired) {
					STAInvoker.STACallWrapperVoid<int> setter = delegate(int v) { ((IPmXCPonEthernetTransportLayerSettings)this).EthernetReceiveBufferSize = v; };
					m_STAInvoker.Call(setter, value);
				} else {
					using (new AutomationFlag(true)) {
						//This call can throw an exception if configuration is not allowed
						object[] configAllowedState = AppDomain.CurrentDomain.GetData("torneTec.PlatformManagement.Automation.ConfigurationAllowed") as object[];
						if (configAllowedState != null) {
							if (configAllowedState.Length == 2 && configAllowedState[0] is bool && !(bool)configAllowedState[0]) {
								if (configAllowedState[1] is string) { throw new System.InvalidOperationException((string)configAllowedState[1]); }
							}
						}

						this.EthernetReceiveBufferSize = value;
					}
				}
			}
		}

		int IPmXCPonEthernetTransportLayerSettings.EthernetSendBufferSize
		{
			get {
				if (m_STAInvoker.InvokeRequired) {
					STAInvoker.STACallWrapper<int> getter = delegate() { return ((IPmXCPonEthernetTransportLayerSettings)this).EthernetSendBufferSize; };
					return m_STAInvoker.Call(getter);
				}

				using (new AutomationFlag(true))
				{
					return this.EthernetSendBufferSize;
				}
			}
			set {
				if (m_STAInvoker.InvokeRequired) {
					STAInvoker.STACallWrapperVoid<int> setter = delegate(int v) { ((IPmXCPonEthernetTransportLayerSettings)this).EthernetSendBufferSize = v; };
					m_STAInvoker.Call(setter, value);
				} else {
					using (new AutomationFlag(true)) {
						//This call can throw an exception if configuration is not allowed
						object[] configAllowedState = AppDomain.CurrentDomain.GetData("torneTec.PlatformManagement.Automation.ConfigurationAllowed") as object[];
						if (configAllowedState != null) {
							if (configAllowedState.Length == 2 && configAllowedState[0] is bool && !(bool)configAllowedState[0]) {
								if (configAllowedState[1] is string) { throw new System.InvalidOperationException((string)configAllowedState[1]); }
							}
						}

						this.EthernetSendBufferSize = value;
					}
				}
			}
		}

		bool IPmXCPonEthernetTransportLayerSettings.InterpolateTimeStampValues
		{
			get {
				if (m_STAInvoker.InvokeRequired) {
					STAInvoker.STACallWrapper<bool> getter = delegate() { return ((IPmXCPonEthernetTransportLayerSettings)this).InterpolateTimeStampValues; };
					return m_STAInvoker.Call(getter);
				}

				using (new AutomationFlag(true))
				{
					return this.InterpolateTimeStampValues;
				}
			}
			set {
				if (m_STAInvoker.InvokeRequired) {
					STAInvoker.STACallWrapperVoid<bool> setter = delegate(bool v) { ((IPmXCPonEthernetTransportLayerSettings)this).InterpolateTimeStampValues = v; };
					m_STAInvoker.Call(setter, value);
				} else {
					using (new AutomationFlag(true)) {
						//This call can throw an exception if configuration is not allowed
						object[] configAllowedState = AppDomain.CurrentDomain.GetData("torneTec.PlatformManagement.Automation.ConfigurationAllowed") as object[];
						if (configAllowedState != null) {
							if (configAllowedState.Length == 2 && configAllowedState[0] is bool && !(bool)configAllowedState[0]) {
								if (configAllowedState[1] is string) { throw new System.InvalidOperationException((string)configAllowedState[1]); }
							}
						}

						this.InterpolateTimeStampValues = value;
					}
				}
			}
		}

		int IPmXCPonEthernetTransportLayerSettings.MessageBufferSize
		{
			get {
				if (m_STAInvoker.InvokeRequired) {
					STAInvoker.STACallWrapper<int> getter = delegate() { return ((IPmXCPonEthernetTransportLayerSettings)this).MessageBufferSize; };
					return m_STAInvoker.Call(getter);
				}

				using (new AutomationFlag(true))
				{
					return this.MessageBufferSize;
				}
			}
			set {
				if (m_STAInvoker.InvokeRequired) {
					STAInvoker.STACallWrapperVoid<int> setter = delegate(int v) { ((IPmXCPonEthernetTransportLayerSettings)this).MessageBufferSize = v; };
					m_STAInvoker.Call(setter, value);
				} else {
					using (new AutomationFlag(true)) {
						//This call can throw an exception if configuration is not allowed
						object[] configAllowedState = AppDomain.CurrentDomain.GetData("torneTec.PlatformManagement.Automation.ConfigurationAllowed") as object[];
						if (configAllowedState != null) {
							if (configAllowedState.Length == 2 && configAllowedState[0] is bool && !(bool)configAllowedState[0]) {
								if (configAllowedState[1] is string) { throw new System.InvalidOperationException((string)configAllowedState[1]); }
							}
						}

						this.MessageBufferSize = value;
					}
				}
			}
		}

		IPmCalibrationPlatformTransportLayerLogging IPmXCPonEthernetTransportLayerSettings.TransportLayerLogging
		{
			get {
				if (m_STAInvoker.InvokeRequired) {
					STAInvoker.STACallWrapper<IPmCalibrationPlatformTransportLayerLogging> getter = delegate() { return ((IPmXCPonEthernetTransportLayerSettings)this).TransportLayerLogging; };
					return m_STAInvoker.Call(getter);
				}

				using (new AutomationFlag(true))
				{
					return this.TransportLayerLogging;
				}
			} 
		}
		#endregion

		/// <summary>
		/// The logging and counter objects are created once per settings instance and share the
		/// same platform, so their getters always return the same instances.
		/// </summary>
		public XCPonEthernetTLSettings(XcpOnEthernetPlatform platform)
		{
			this.platform = platform;

			this.transportLayerLogging = new TransportLayerLogging(platform);
			counterSettings = new XCPonEthernetCounterSettings(platform);
		}

		#region Translate thread priority

		/// <summary>
		/// This maps device property strings to the enum. Any string outside the three known names
		/// throws ArgumentException, so a device value outside this set breaks the getter.
		/// </summary>
		XCPThreadPriority TranslatePriority(string threadPriority)
		{
			XCPThreadPriority xcpThreadPriority = XCPThreadPriority.Normal;
			switch (threadPriority)
			{
				case "THREAD_PRIORITY_NORMAL":
					xcpThreadPriority = XCPThreadPriority.Normal;
					break;
				case "THREAD_PRIORITY_ABOVE_NORMAL":
					xcpThreadPriority = XCPThreadPriority.AboveNormal;
					break;
				case "THREAD_PRIORITY_HIGHEST":
					xcpThreadPriority = XCPThreadPriority.Highest;
					break;
				default:
					throw new System.ArgumentException();
			}
			return xcpThreadPriority;
		}

		/// <summary>
		/// This is the inverse mapping used when writing to the device; an enum value other than
		/// these three throws.
		/// </summary>
		string TranslatePriority(XCPThreadPriority threadPriority)
		{
			string priority = "THREAD_PRIORITY_NORMAL";
			switch (threadPriority)
			{
				case XCPThreadPriority.Normal:
					priority = "THREAD_PRIORITY_NORMAL";
					break;
				case XCPThreadPriority.AboveNormal:
					priority = "THREAD_PRIORITY_ABOVE_NORMAL";
					break;
				case XCPThreadPriority.Highest:
					priority = "THREAD_PRIORITY_HIGHEST";
					break;
				default:
					throw new System.ArgumentException();
			}
			return priority;
		}

		#endregion


		[Browsable(false)]
		public ConnectionState ConnectionState
		{
			get
			{
				// Offline is returned while the platform cannot yet report a state, so the grid
				// treats the settings as editable until then.
				ConnectionState ret = ConnectionState.Offline;
				try
				{
					ret = platform.ConnectionState;
				}
				catch (System.Exception)
				{
					//happens until the value is initialized what will happen if the device is available
					//and will not happen otherwise
				}
				return ret;
			}
		}

		/// <summary>
		/// Device properties can change outside this object, so every grid-visible property is
		/// announced at once. The KB-facing names are raised instead of the raw byte properties
		/// because the grid binds to those. The return value is always 0.
		/// </summary>
		internal int OnSingleDevicePropertyChanged(string propertyName)
		{
			if (PropertyChanged != null)
			{
				PropertyChanged(this, new PropertyChangedEventArgs("CommunicationThreadPriority"));
				PropertyChanged(this, new PropertyChangedEventArgs("EthernetReceiveBufferSizeForGrid"));
				PropertyChanged(this, new PropertyChangedEventArgs("EthernetSendBufferSizeForGrid"));
				PropertyChanged(this, new PropertyChangedEventArgs("InterpolateTimeStampValues"));
				PropertyChanged(this, new PropertyChangedEventArgs("MessageBufferSize"));
			}
			return 0;
		}

		/// <summary>
        /// Defines the thread release priority of the internal XCP on Ethernet communication thread.
        /// </summary>
		[SortOrder(-24)]
		[LocalizableDisplayNameAttribute("COMMS_THREAD_PRIO_name", "torneTec.PlatformObjects.Properties.Resources", "torneTec.Platform.XcpOnEthernetDeviceExtension")]
        [LocalizableDescriptionAttribute("COMMS_THREAD_PRIO_descr", "torneTec.PlatformObjects.Properties.Resources", "torneTec.Platform.XcpOnEthernetDeviceExtension")]
		[DependencyInvokeBindingAttribute("ConnectionState", ConnectionState.Offline)]
		[HelpID(0x300F002)]
		public XCPThreadPriority CommunicationThreadPriority
		{
			get
			{
				object value;
				bool ret = platform.GetDevicePropertyValue("XcpTLThreadPrio", out value);
				platform.EvalBool(ret);
				// The device stores the priority as a string, so a non-string value fails the cast
				// here.
				return TranslatePriority((string)value);
			}
			set
			{
				// Every writable setting requires the device to be disconnected first; this is
				// expected to throw otherwise, before anything is written.
				platform.CheckDeviceStateDisconnected();

				object val = TranslatePriority(value);
				bool ret = platform.SetDevicePropertyValue("XcpTLThreadPrio", val);
				platform.EvalBool(ret);

				if (PropertyChanged != null)
				{
					PropertyChanged(this, new PropertyChangedEventArgs("CommunicationThreadPriority"));
				}
			}
		}

		/// <summary>
		/// Configures the size of the receive buffer of the TCP/IP socket while using the Ethernet interface for connecting.
		/// </summary>
		[SortOrder(-1)]
		[LocalizableDisplayNameAttribute("ETH_RX_BUF_SIZ_name", "torneTec.PlatformObjects.Properties.Resources", "torneTec.Platform.XcpOnEthernetDeviceExtension")]
		[LocalizableDescriptionAttribute("ETH_RX_BUF_SIZ_descr", "torneTec.PlatformObjects.Properties.Resources", "torneTec.Platform.XcpOnEthernetDeviceExtension")]
		[DependencyInvokeBindingAttribute("ConnectionState", ConnectionState.Offline)]
		[HelpID(0x300F00E)]
		[Unit("KB")]
		public int EthernetReceiveBufferSizeForGrid
		{
			get
			{
				// The device keeps the size in bytes and the grid shows kilobytes, so integer
				// division drops any remainder; for example 70000 bytes shows as 68 KB.
				return this.EthernetReceiveBufferSize / 1024;
			}
			set
			{
				// This converts KB back to bytes, so 64 becomes 65536. Any value above
				// int.MaxValue / 1024 (2097151) overflows when unchecked, before verification
				// runs.
				this.EthernetReceiveBufferSize = value * 1024;

				if (PropertyChanged != null)
				{
					PropertyChanged(this, new PropertyChangedEventArgs("EthernetReceiveBufferSizeForGrid"));
				}
			}
		}

		/// <summary>
		/// Configures the size of the receive buffer of the TCP/IP socket while using the Ethernet interface for connecting.
		/// </summary>
		[Browsable(false)]
		public int EthernetReceiveBufferSize
		{
			get {
				object value;
				bool ret = platform.GetDevicePropertyValue("RecvBufSiz", out value);
				platform.EvalBool(ret);
				// The getter assumes the device returns a boxed int; any other type fails this
				// unboxing cast.
				return (int)value;
			}

			set {
				platform.CheckDeviceStateDisconnected();

				object val = value;
				object returnValue = null;
				bool retIf = true;
				// Manual use (not automated) swallows a failed verification and leaves the stored
				// value unchanged; automated use rethrows it with the original stack trace. The
				// change event below is raised either way, so the grid rereads and shows the value
				// that was actually kept.
				try
				{
					((IXcpPlatformBase)platform.Device).VerifyPropertyValue((uint)XcpPlatformCommonPropertyID.ReceiveBufferSize, val, ref returnValue);
				}
				catch (System.Exception e)
				{
					if (platform.IsAutomated)
					{
						System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e).Throw();
					}
					else
					{
						retIf = false;
						//Ignore error!
					}
				}

				if (retIf)
				{
					// A non-null returnValue means VerifyPropertyValue replaced the requested
					// value, for example by clamping it to a permitted size. In manual use the
					// replacement is stored in place of the user's input.
					if (returnValue != null)
					{//if ConfigurationAllowed = true(manual) the actual value is returned by VerifyPropertyValue
						// Under automation a replaced value counts as a rejected input, so the
						// caller gets an exception rather than a silently changed setting.
						if (platform.IsAutomated)
						{//Should never be reached! Validation in VerifyPropertyValue was not successful
							throw new System.ArgumentException();
						}
						val = returnValue;
					}
					retIf = platform.SetDevicePropertyValue("RecvBufSiz", val);
					platform.EvalBool(retIf);
				}

				if (PropertyChanged != null)
				{
					PropertyChanged(this, new PropertyChangedEventArgs("EthernetReceiveBufferSizeForGrid"));
				}
			}
		}

		/// <summary>
		/// Configures the size of the send buffer of the TCP/IP socket while using the Ethernet interface for connecting.
		/// </summary>
		[SortOrder(-6)]
		[LocalizableDisplayNameAttribute("ETH_TX_BUF_SIZ_name", "torneTec.PlatformObjects.Properties.Resources", "torneTec.Platform.XcpOnEthernetDeviceExtension")]
		[LocalizableDescriptionAttribute("ETH_TX_BUF_SIZ_descr", "torneTec.PlatformObjects.Properties.Resources", "torneTec.Platform.XcpOnEthernetDeviceExtension")]
		[DependencyInvokeBindingAttribute("ConnectionState", ConnectionState.Offline)]
		[HelpID(0x300F00F)]
		[Unit("KB")]
		public int EthernetSendBufferSizeForGrid
		{
			get
			{
				// This is the same byte-to-KB truncation as the receive buffer, so 70000 bytes
				// shows as 68.
				return this.EthernetSendBufferSize / 1024;
			}
			set
			{
				// This is the same KB-to-byte conversion, so values above 2097151 overflow before
				// verification runs.
				this.EthernetSendBufferSize = value * 1024;

				if (PropertyChanged != null)
				{
					PropertyChanged(this, new PropertyChangedEventArgs("EthernetSendBufferSizeForGrid"));
				}
			}
		}

		/// <summary>
		/// Configures the size of the send buffer of the TCP/IP socket while using the Ethernet interface for connecting.
		/// </summary>
		[Browsable(false)]
		public int EthernetSendBufferSize
		{
			get {
				object value;
				bool ret = platform.GetDevicePropertyValue("SendBufSiz", out value);
				platform.EvalBool(ret);
				return (int)value;
			}
			set {
				platform.CheckDeviceStateDisconnected();

				object val = value;
				object returnValue = null;
				bool retIf = true;
				// This follows the same verify-then-store rule as the receive buffer: a failure is
				// rethrown under automation and ignored in manual use, and a returned replacement
				// value is stored only in manual use.
				try
				{
					((IXcpPlatformBase)platform.Device).VerifyPropertyValue((uint)XcpPlatformCommonPropertyID.SendBufferSize, val, ref returnValue);
				}
				catch (System.Exception e)
				{
					if (platform.IsAutomated)
					{
						System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e).Throw();
					}
					else
					{
						retIf = false;
						//Ignore error!
					}
				}

				if (retIf)
				{
					if (returnValue != null)
					{//if ConfigurationAllowed = true(manual) the actual value is returned by VerifyPropertyValue
						if (platform.IsAutomated)
						{//Should never be reached! Validation in VerifyPropertyValue was not successful
							throw new System.ArgumentException();
						}
						val = returnValue;
					}
					retIf = platform.SetDevicePropertyValue("SendBufSiz", val);
					platform.EvalBool(retIf);
				}

				if (PropertyChanged != null)
				{
					PropertyChanged(this, new PropertyChangedEventArgs("EthernetSendBufferSizeForGrid"));
				}
			}
		}

		/// <summary>
		///  If true, the device inteprolates the time stamp values of the acquired XCP DAQ data.
		/// </summary>
		[SortOrder(-18)]
		[LocalizableDisplayNameAttribute("INTERPOL_TIMESTAMPS_name", "torneTec.PlatformObjects.Properties.Resources", "torneTec.Platform.XcpOnEthernetDeviceExtension")]
		[LocalizableDescriptionAttribute("INTERPOL_TIMESTAMPS_descr", "torneTec.PlatformObjects.Properties.Resources", "torneTec.Platform.XcpOnEthernetDeviceExtension")]
		[DependencyInvokeBindingAttribute("ConnectionState", ConnectionState.Offline)]
		[HelpID(0x300F005)]
		public bool InterpolateTimeStampValues
		{
			get
			{
				object value;
				bool ret = platform.GetDevicePropertyValue("TLTimeStamps", out value);
				platform.EvalBool(ret);
				// The device stores the flag as an int, and any nonzero value reads as true.
				return ((int)value == 0) ? false : true;
			}
			set
			{
				platform.CheckDeviceStateDisconnected();

				// This is written back as 0 or 1 to match the integer storage read by the getter.
				int val = (value == true) ? 1 : 0;
				bool ret = platform.SetDevicePropertyValue("TLTimeStamps", val);
				platform.EvalBool(ret);

				if (PropertyChanged != null)
				{
					PropertyChanged(this, new PropertyChangedEventArgs("InterpolateTimeStampValues"));
				}
			}
		}

		/// <summary>
        /// Configures the default size in byte of the ring buffer for all sample objects of the device.
        /// </summary>
		[SortOrder(-12)]
		[LocalizableDisplayNameAttribute("ETH_MSG_BUF_SIZ_name", "torneTec.PlatformObjects.Properties.Resources", "torneTec.Platform.XcpOnEthernetDeviceExtension")]
		[LocalizableDescriptionAttribute("ETH_MSG_BUF_SIZ_descr", "torneTec.PlatformObjects.Properties.Resources", "torneTec.Platform.XcpOnEthernetDeviceExtension")]
		[DependencyInvokeBindingAttribute("ConnectionState", ConnectionState.Offline)]
		[HelpID(0x300F006)]
		public int MessageBufferSize
		{
			get
			{
				object value;
				bool ret = platform.GetDevicePropertyValue("RingBufSiz", out value);
				platform.EvalBool(ret);
				return (int)value;
			}
			set
			{
				platform.CheckDeviceStateDisconnected();
				object val = value;
				object returnValue = null;
				bool retIf = true;
				// This follows the same verify-then-store rule as the socket buffers, using the
				// ring buffer property ID. A replacement value from verification wins in manual
				// use and throws under automation.
				try
				{
					((IXcpPlatformBase)platform.Device).VerifyPropertyValue((uint)XcpPlatformCommonPropertyID.DefaultMessageBufferSize, val, ref returnValue);
				}
				catch (System.Exception e)
				{
					if (platform.IsAutomated)
					{
						System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e).Throw();
					}
					else
					{
						retIf = false;
						//Ignore error!
					}
				}

				if (retIf)
				{
					if (returnValue != null)
					{//if ConfigurationAllowed = true(manual) the actual value is returned by VerifyPropertyValue
						if (platform.IsAutomated)
						{//Should never be reached! Validation in VerifyPropertyValue was not successful
							throw new System.ArgumentException();
						}
						val = returnValue;
					}
					retIf = platform.SetDevicePropertyValue("RingBufSiz", val);
					platform.EvalBool(retIf);
				}

				if (PropertyChanged != null)
				{
					PropertyChanged(this, new PropertyChangedEventArgs("MessageBufferSize"));
				}
			}
		}

		/// <summary>
		/// Configures the transport layer logging / tracing.
		/// </summary>
		[TypeConverter(typeof(ExpandableObjectConverter))]
		[SortOrder(-60)]
		[LocalizableDisplayNameAttribute("IDS_DISPLAY_NAME_TL_LOGGING", "torneTec.PlatformObjects.XCP.Resources.XcpResource", "torneTec.PlatformBase")]
        [LocalizableDescriptionAttribute("IDS_DESCRIPTION_TL_LOGGING", "torneTec.PlatformObjects.XCP.Resources.XcpResource", "torneTec.PlatformBase")]
		[HelpID(0x300F00C)]
		public TransportLayerLogging TransportLayerLogging 
		{ 
			get { return transportLayerLogging; } 
		}

		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
        /// Defines the parameters of the XCP on Ethernet counters.
        /// </summary>
		[TypeConverter(typeof(ExpandableObjectConverter))]
		[SortOrder(-55)]
		[LocalizableDisplayNameAttribute("IDS_DISPLAY_NAME_COUNTER_SETTINGS", "torneTec.PlatformObjects.XCP.Resources.XcpResource", "torneTec.PlatformBase")]
        [LocalizableDescriptionAttribute("IDS_DESCRIPTION_COUNTER_SETTINGS", "torneTec.PlatformObjects.XCP.Resources.XcpResource", "torneTec.PlatformBase")]
		[HelpID(0x300F00D)]
		public XCPonEthernetCounterSettings CounterSettings 
		{ 
			get { return counterSettings; }
		}
	}
}
