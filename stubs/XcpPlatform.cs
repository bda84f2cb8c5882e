// Stand-in for the host framework's XCP platform base (torneTec.PlatformObjects.XCP), its device
// interfaces (torneTec.Common.InterfaceDefinitions.DeviceInterfacesLib.XCP) and a stand-in XCP on
// Ethernet device: the device keeps its properties in memory, verifies sizes and ports, lists this
// machine's IPv4 network adapters, and talks to no ECU. Connect, measurement and online calibration
// only change the platform's states and raise the platform's events.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Windows.Forms;
using torneTec.Common.Automation;
using torneTec.Common.InterfaceDefinitions.DeviceInterfacesLib;
using torneTec.Common.InterfaceDefinitions.DeviceInterfacesLib.XCP;
using torneTec.InterfaceDefinitions.PlatformManagement;
using torneTec.PlatformManagement.Automation;

namespace torneTec.Common.InterfaceDefinitions.DeviceInterfacesLib.XCP
{
    public interface IXcpPlatformBase
    {
        /// <summary>Throws for a value of the wrong type; sets correctedValue for one out of range.</summary>
        void VerifyPropertyValue(int propertyId, object value, ref object correctedValue);
    }

    public interface IXcpEthernetPlatformBase
    {
        void UpdateNetAdapterList();
        int Count();
        void Description(int index, ref object value);
        void IPAddress(int index, ref object value);
        void MACAddr(int index, ref object value);
    }

    /// <summary>The stand-in device behind an XCP on Ethernet platform.</summary>
    public class XcpOnEthernetDevice : IXcpPlatformBase, IXcpEthernetPlatformBase
    {
        private readonly Dictionary<string, object> m_Properties = new Dictionary<string, object>
        {
            { "ECUIPAddress", "127.0.0.1" }, { "ECUPort", 5555 }, { "EthProtocol", "UDP" },
            { "XCPTLNetwAdapter", "" }, { "NameLocalSoc", 0 }, { "LocalPort", 0 },
            { "XcpTLThreadPrio", "THREAD_PRIORITY_NORMAL" }, { "RecvBufSiz", 65536 }, { "SendBufSiz", 65536 },
            { "RingBufSiz", 4096 }, { "TLTimeStamps", 0 }, { "SynchronisationTyp", 1 }, { "StartUnplugged", 0 },
            { "LogFileDir", "" }, { "MaxFileSize", 10 }, { "PacketCounterValidation", 1 }
        };

        // Allowed ranges of the verified properties, by property id.
        private static readonly Dictionary<int, int[]> s_Ranges = new Dictionary<int, int[]>
        {
            { 33554433, new[] { 256, 65536 } },
            { 33554434, new[] { 1024, 16777216 } },
            { 33554435, new[] { 1024, 16777216 } },
            { (int)torneTec.PlatformManagement.PlatformPropID.PP_XCP_PORT_NUMBER, new[] { 0, 65535 } }
        };

        private List<string[]> m_Adapters = new List<string[]>();

        public bool TryGetValue(string name, out object value)
        {
            return m_Properties.TryGetValue(name, out value);
        }

        /// <summary>Stores a known property; returns whether it existed and whether it changed.</summary>
        public bool TrySetValue(string name, object value, out bool changed)
        {
            object old;
            changed = false;
            if (!m_Properties.TryGetValue(name, out old))
            {
                return false;
            }
            changed = !Equals(old, value);
            m_Properties[name] = value;
            return true;
        }

        public void VerifyPropertyValue(int propertyId, object value, ref object correctedValue)
        {
            int[] range;
            if (!s_Ranges.TryGetValue(propertyId, out range) || !(value is int))
            {
                throw new ArgumentException("Invalid value for device property " + propertyId);
            }
            int number = (int)value;
            if (number < range[0] || number > range[1])
            {
                correctedValue = Math.Min(Math.Max(number, range[0]), range[1]);
            }
        }

        public void UpdateNetAdapterList()
        {
            m_Adapters = (from nic in NetworkInterface.GetAllNetworkInterfaces()
                          from address in nic.GetIPProperties().UnicastAddresses
                          where address.Address.AddressFamily == AddressFamily.InterNetwork
                          select new[] { nic.Description, address.Address.ToString(),
                              string.Join("-", nic.GetPhysicalAddress().GetAddressBytes().Select(b => b.ToString("X2"))) }).ToList();
        }

        public int Count()
        {
            return m_Adapters.Count;
        }

        public void Description(int index, ref object value)
        {
            value = m_Adapters[index][0];
        }

        public void IPAddress(int index, ref object value)
        {
            value = m_Adapters[index][1];
        }

        public void MACAddr(int index, ref object value)
        {
            value = m_Adapters[index][2];
        }
    }
}

namespace torneTec.PlatformObjects.XCP
{
    /// <summary>Base of the XCP platforms: device property access, states and their transitions.</summary>
    public abstract class XcpBasePlatform : DeviceExtensionBase
    {
        private readonly XcpOnEthernetDevice m_Device = new XcpOnEthernetDevice();
        private string m_Name;

        [Browsable(false)]
        public object Device { get { return m_Device; } }

        public abstract PlatformType ProvidedPlatformType { get; }

        protected abstract Guid GetDeviceGuid();

        protected abstract int GetSubModuleNumber();

        public string Name
        {
            get { return m_Name ?? ProvidedPlatformType.ToString(); }
            set { m_Name = value; }
        }

        [Browsable(false)] public string DisplayName { get { return Name; } }
        [Browsable(false)] public string UniqueName { get { return GetDeviceGuid() + "/" + GetSubModuleNumber() + "/" + Name; } }
        [Browsable(false)] public PlatformType Type { get { return ProvidedPlatformType; } }
        [Browsable(false)] public bool IsAutomated { get { return AutomationFlag.IsAutomated; } }
        [Browsable(false)] public bool IsAssignable { get { return ConnectionState == ConnectionState.Disconnected; } }
        [Browsable(false)] public Capabilities Capabilities { get { return Capabilities.Measurement | Capabilities.Calibration; } }
        [Browsable(false)] public ConnectionState ConnectionState { get; private set; } = ConnectionState.Disconnected;
        [Browsable(false)] public PlugState PlugState { get; private set; }
        [Browsable(false)] public MeasurementState MeasurementState { get; private set; }
        [Browsable(false)] public PlatformCalibrationState CalibrationState { get; private set; }
        [Browsable(false)] public PlatformProposedCalibrationState ProposedCalibrationState { get; private set; }
        [Browsable(false)] public PageConcept PageConcept { get { return PageConcept.WorkingAndReferencePage; } }

        // The ECU, its image, A2L and XCP slave are not part of this stand-in.
        [Browsable(false)] public string ECUImageFullPath { get { return ""; } }
        [Browsable(false)] public string EPK_ECU { get { return ""; } }
        [Browsable(false)] public string EPK_Image { get { return ""; } }
        [Browsable(false)] public string EPK_A2L { get { return ""; } }
        [Browsable(false)] public string TransportLayerVersion { get { return ""; } }
        [Browsable(false)] public string ProtocolLayerVersion { get { return ""; } }
        [Browsable(false)] public object VariableDescriptions { get { return null; } }
        [Browsable(false)] public object ActiveVariableDescription { get { return null; } }
        [Browsable(false)] public IPmXCPSettings XCPSettings { get { return null; } }
        [Browsable(false)] public IPmMemorySegments MemorySegments { get { return null; } }
        [Browsable(false)] public IPmXCPSlaveIdentifications SlaveIdentification { get { return null; } }
        [Browsable(false)] public IPmXCPSessionStates SessionStates { get { return null; } }
        [Browsable(false)] public IPmXCPResourceProtectionStates ResourceProtectionStates { get { return null; } }
        [Browsable(false)] public IPmXCPResources Resources { get { return null; } }

        public bool GetDevicePropertyValue(string name, out object value)
        {
            return m_Device.TryGetValue(name, out value);
        }

        /// <summary>Writes a device property; a changed value is reported to OnSingleDevicePropertyChanged.</summary>
        public bool SetDevicePropertyValue(string name, object value)
        {
            bool changed;
            bool ok = m_Device.TrySetValue(name, value, out changed);
            if (changed)
            {
                OnSingleDevicePropertyChanged(name);
            }
            return ok;
        }

        public void EvalBool(bool result)
        {
            if (!result)
            {
                throw new InvalidOperationException("The device refused the property access.");
            }
        }

        public void CheckDeviceStateDisconnected()
        {
            if (ConnectionState != ConnectionState.Disconnected)
            {
                throw new InvalidOperationException("The platform must be disconnected to change this setting.");
            }
        }

        /// <summary>The base wizard pages: one page that names the platform.</summary>
        public virtual object[] ProvideWizardPages(WizardPurpose purpose, int commandID)
        {
            return new object[] { new PlatformNameWizardPage(this) };
        }

        /// <summary>Raises a platform event; returns S_OK.</summary>
        protected int FireEvent(EventHandler<EventArgs> handler)
        {
            handler?.Invoke(this, EventArgs.Empty);
            return 0;
        }

        public void Connect()
        {
            if (ConnectionState == ConnectionState.Connected)
            {
                return;
            }
            ConnectionState = ConnectionState.Connected;
            (this as IConnectionDeviceEvents)?.OnPlatformConnected();
            object unplugged;
            GetDevicePropertyValue("StartUnplugged", out unplugged);
            if ((int)unplugged == 0)
            {
                PlugState = PlugState.Plugged;
                (this as IConnectionDeviceEvents)?.OnPlatformPlugged();
            }
        }

        public void Disconnect()
        {
            if (ConnectionState == ConnectionState.Disconnected)
            {
                return;
            }
            StopMeasurement();
            StopOnlineCalibration();
            if (PlugState == PlugState.Plugged)
            {
                PlugState = PlugState.Unplugged;
                (this as IConnectionDeviceEvents)?.OnPlatformUnplugged();
            }
            ConnectionState = ConnectionState.Disconnected;
            (this as IConnectionDeviceEvents)?.OnPlatformDisconnected();
        }

        public bool CanStartMeasurement()
        {
            return ConnectionState == ConnectionState.Connected && MeasurementState == MeasurementState.MeasurementStopped;
        }

        public bool CanStopMeasurement()
        {
            return MeasurementState == MeasurementState.MeasurementRunning;
        }

        public void StartMeasurement()
        {
            IMeasurementDeviceEvents events = this as IMeasurementDeviceEvents;
            if (!CanStartMeasurement())
            {
                events?.OnPlatformMeasurementStartingFailed();
                throw new InvalidOperationException("The measurement cannot be started.");
            }
            MeasurementState = MeasurementState.StartingMeasurement;
            events?.OnPlatformMeasurementStarting();
            MeasurementState = MeasurementState.MeasurementRunning;
            events?.OnPlatformMeasurementStarted();
        }

        public void StopMeasurement()
        {
            if (CanStopMeasurement())
            {
                MeasurementState = MeasurementState.MeasurementStopped;
                (this as IMeasurementDeviceEvents)?.OnPlatformMeasurementStopped();
            }
        }

        public bool CanStartOnlineCalibration()
        {
            return ConnectionState == ConnectionState.Connected
                && CalibrationState == PlatformCalibrationState.ConnectionWithECUStopped;
        }

        public bool CanStopOnlineCalibration()
        {
            return CalibrationState == PlatformCalibrationState.ConnectionWithECUEstablished;
        }

        public void StartOnlineCalibration()
        {
            ICalibrationDeviceEvents events = this as ICalibrationDeviceEvents;
            if (!CanStartOnlineCalibration())
            {
                events?.OnPlatformOnlineCalibrationStartingFailed();
                throw new InvalidOperationException("The online calibration cannot be started.");
            }
            CalibrationState = PlatformCalibrationState.StartingConnectionToECU;
            events?.OnPlatformOnlineCalibrationStarting();
            CalibrationState = PlatformCalibrationState.ConnectionWithECUEstablished;
            ProposedCalibrationState = PlatformProposedCalibrationState.Online;
            events?.OnPlatformOnlineCalibrationStarted();
        }

        public void StopOnlineCalibration()
        {
            if (CanStopOnlineCalibration())
            {
                CalibrationState = PlatformCalibrationState.ConnectionWithECUStopped;
                ProposedCalibrationState = PlatformProposedCalibrationState.Offline;
                (this as ICalibrationDeviceEvents)?.OnPlatformOnlineCalibrationStopped();
            }
        }

        // Page and quick start commands go to the ECU, which this stand-in does not have: they are
        // accepted while the online calibration runs.
        public void ActivateDataPageFreezing() { CheckOnline(); }
        public void PrepareECUForQuickStart() { CheckOnline(); }
        public void ClearQuickStartConfiguration() { CheckOnline(); }
        public void CopyWorkingPageToReferencePage() { CheckOnline(); }
        public void CopyReferencePageToWorkingPage() { CheckOnline(); }

        private void CheckOnline()
        {
            if (!CanStopOnlineCalibration())
            {
                throw new InvalidOperationException("The online calibration is not running.");
            }
        }
    }

    /// <summary>The base wizard page: edits the platform's name.</summary>
    public class PlatformNameWizardPage : UserControl
    {
        public PlatformNameWizardPage(XcpBasePlatform platform)
        {
            TextBox name = new TextBox { Dock = DockStyle.Top, Text = platform.Name };
            name.TextChanged += (sender, e) => platform.Name = name.Text;
            Controls.Add(name);
        }

        public override string ToString()
        {
            return "Platform Name";
        }
    }

    /// <summary>Logging of the transport layer: directory of the log files and their maximum size.</summary>
    public class TransportLayerLogging : IPmCalibrationPlatformTransportLayerLogging, INotifyPropertyChanged
    {
        private readonly XcpBasePlatform m_Platform;

        public TransportLayerLogging(DeviceExtensionBase platform)
        {
            m_Platform = (XcpBasePlatform)platform;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public string LogFileDir
        {
            get { return (string)Get("LogFileDir"); }
            set { Set("LogFileDir", value); }
        }

        [torneTec.Visualization.PropertyGrid.Unit("MB")]
        public int MaxFileSize
        {
            get { return (int)Get("MaxFileSize"); }
            set { Set("MaxFileSize", value); }
        }

        public int OnSingleDevicePropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
            return 0;
        }

        private object Get(string name)
        {
            object value;
            m_Platform.EvalBool(m_Platform.GetDevicePropertyValue(name, out value));
            return value;
        }

        private void Set(string name, object value)
        {
            m_Platform.CheckDeviceStateDisconnected();
            m_Platform.EvalBool(m_Platform.SetDevicePropertyValue(name, value));
        }
    }

    /// <summary>Counter settings of the XCP transport layer.</summary>
    public class XCPCounterSettingsInternal : INotifyPropertyChanged
    {
        private readonly XcpBasePlatform m_Platform;

        public XCPCounterSettingsInternal(DeviceExtensionBase platform)
        {
            m_Platform = (XcpBasePlatform)platform;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public bool PacketCounterValidation
        {
            get
            {
                object value;
                m_Platform.EvalBool(m_Platform.GetDevicePropertyValue("PacketCounterValidation", out value));
                return (int)value != 0;
            }
            set
            {
                m_Platform.CheckDeviceStateDisconnected();
                m_Platform.EvalBool(m_Platform.SetDevicePropertyValue("PacketCounterValidation", value ? 1 : 0));
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("PacketCounterValidation"));
            }
        }
    }
}
