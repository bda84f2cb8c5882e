// Stand-in for the host framework's automation interfaces and enums (torneTec.PlatformManagement.Automation):
// only the members that the device extension implements or reads.
using System;
using System.Collections;
using System.ComponentModel;

namespace torneTec.PlatformManagement
{
    /// <summary>Ids of the device properties that the device verifies.</summary>
    public enum PlatformPropID
    {
        PP_XCP_PORT_NUMBER = 33554437
    }
}

namespace torneTec.PlatformManagement.Automation
{
    public enum PlatformType { XcpOnEthernet }

    /// <summary>One state under the several names the extension uses: the disconnected ones are 1.</summary>
    public enum ConnectionState
    {
        Disconnected = 1,
        ConnectionState_Disconnected = 1,
        OFFLINE_DISCONNECTED = 1,
        Connected = 2
    }

    [Flags]
    public enum Capabilities { None = 0, Measurement = 1, Calibration = 2 }

    public enum PlatformCalibrationState { ConnectionWithECUStopped, StartingConnectionToECU, ConnectionWithECUEstablished }

    public enum PlatformProposedCalibrationState { Offline, Online }

    public enum PlugState { Unplugged, Plugged }

    public enum MeasurementState { MeasurementStopped, StartingMeasurement, MeasurementRunning }

    public enum PageConcept { NoPages, WorkingAndReferencePage }

    public enum OnlineCalibrationBehavior { DownloadToECU, UploadFromECU, Compare }

    public enum AutomaticReconnectBehavior { Off, On }

    public enum InitialPageType { WorkingPage, ReferencePage }

    public enum XCPThreadPriority { XCP_TP_NORMAL, XCP_TP_ABOVE_NORMAL, XCP_TP_HIGHEST }

    public enum EthernetProtocol { TCP, UDP }

    public interface IPmXCPSettings { }
    public interface IPmMemorySegments { }
    public interface IPmXCPSlaveIdentifications { }
    public interface IPmXCPSessionStates { }
    public interface IPmXCPResourceProtectionStates { }
    public interface IPmXCPResources { }
    public interface IPmCalibrationPlatformTransportLayerLogging { }

    public interface IPmNetworkAdapter
    {
        string Description { get; }
        string IPAddress { get; }
        void Select();
    }

    public interface IPmNetworkAdapters
    {
        int Count { get; }
        IEnumerator GetEnumerator();
        IPmNetworkAdapter Item(object Index);
    }

    public interface IPmNetworkAdapterSelection
    {
        IPmNetworkAdapters AvailableNetworkAdapters { get; }
        IPmNetworkAdapter SelectedNetworkAdapter { get; }
        bool BindToLocalPort { get; set; }
        int LocalPort { get; set; }
    }

    public interface IPmEthernetSettings
    {
        EthernetProtocol EthernetProtocol { get; set; }
    }

    public interface IPmXCPonEthernetSettings
    {
        string ECUIPAddress { get; set; }
        int ECUPort { get; set; }
    }

    public interface IPmXCPonEthernetCounterSettings
    {
        bool PacketCounterValidation { get; set; }
    }

    public interface IPmXCPonEthernetTransportLayerSettings
    {
        XCPThreadPriority CommunicationThreadPriority { get; set; }
        int EthernetReceiveBufferSize { get; set; }
        int EthernetSendBufferSize { get; set; }
        int MessageBufferSize { get; set; }
        bool InterpolateTimeStampValues { get; set; }
        IPmXCPonEthernetCounterSettings CounterSettings { get; }
        IPmCalibrationPlatformTransportLayerLogging TransportLayerLogging { get; }
    }

    public interface IPmXCPonEthernetGeneralSettings
    {
        bool ConfirmAutomaticPageSwitch { get; set; }
        bool VerifyPageConsistency { get; set; }
        InitialPageType InitialPage { get; set; }
        bool CrossRead { get; set; }
        OnlineCalibrationBehavior StartOnlineCalibrationBehavior { get; set; }
        OnlineCalibrationBehavior ResumeOnlineCalibrationBehavior { get; set; }
        AutomaticReconnectBehavior AutomaticReconnectBehavior { get; set; }
        bool DisplayStatusInformation { get; set; }
        bool EnablePlatform { get; set; }
        bool EnableResynchronizePlatform { get; set; }
        bool ModelIsExecutedInRealTime { get; set; }
        bool StartUnplugged { get; set; }
        bool SupportsStartOnlineCalibrationBehavior(OnlineCalibrationBehavior behavior);
        bool SupportsResumeOnlineCalibrationBehavior(OnlineCalibrationBehavior behavior);
    }

    public interface IPmXCPonEthernetPlatform
    {
        IPmNetworkAdapterSelection NetworkAdapterSelection { get; }
        IPmEthernetSettings EthernetSettings { get; }
        IPmXCPonEthernetSettings XCPonEthernetSettings { get; }
        IPmXCPSettings XCPSettings { get; }
        IPmXCPonEthernetTransportLayerSettings XCPonEthernetTransportLayerSettings { get; }
        IPmXCPonEthernetGeneralSettings GeneralSettings { get; }
        string ECUImageFullPath { get; }
        string Name { get; }
        string DisplayName { get; }
        string UniqueName { get; }
        bool IsAssignable { get; }
        ConnectionState ConnectionState { get; }
        Capabilities Capabilities { get; }
        PlatformType Type { get; }
        PlatformCalibrationState CalibrationState { get; }
        PlatformProposedCalibrationState ProposedCalibrationState { get; }
        PlugState PlugState { get; }
        MeasurementState MeasurementState { get; }
        IPmMemorySegments MemorySegments { get; }
        object VariableDescriptions { get; }
        object ActiveVariableDescription { get; }
        string EPK_ECU { get; }
        PageConcept PageConcept { get; }
        IPmXCPSlaveIdentifications SlaveIdentification { get; }
        string TransportLayerVersion { get; }
        string ProtocolLayerVersion { get; }
        IPmXCPSessionStates SessionStates { get; }
        IPmXCPResourceProtectionStates ResourceProtectionStates { get; }
        IPmXCPResources Resources { get; }
        string EPK_Image { get; }
        string EPK_A2L { get; }
        void StopOnlineCalibration();
        void ActivateDataPageFreezing();
        void PrepareECUForQuickStart();
        void ClearQuickStartConfiguration();
        void CopyWorkingPageToReferencePage();
        void CopyReferencePageToWorkingPage();
        bool CanStartMeasurement();
        bool CanStopMeasurement();
        void StartMeasurement();
        void StopMeasurement();
        void Connect();
        void Disconnect();
        bool CanStartOnlineCalibration();
        bool CanStopOnlineCalibration();
        void StartOnlineCalibration();
    }

    /// <summary>Base of every device extension that the host loads.</summary>
    public abstract class DeviceExtensionBase : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>Raises PropertyChanged for a changed device property; 0 is S_OK.</summary>
        public virtual int OnSingleDevicePropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
            return 0;
        }

        /// <summary>The host's help viewer is not rebuilt: the topic is written to standard output.</summary>
        public void DisplayHelpMessage(string helpFile, int helpId, IntPtr owner)
        {
            Console.WriteLine("Help topic " + helpId + " " + helpFile);
        }
    }
}
