/*
 * Exercises an XCP-on-Ethernet platform object through xUnit facts that each build a fresh
 * platform and drive it through its concrete properties, its automation interface, a WinForms
 * PropertyGrid or a wizard page. Many assertions read results back through the Device helper, so
 * they check both the typed setting and the raw device value it is stored as. The facts cover the
 * grid's category groups, adapter selection and local port binding, protocol change notifications,
 * ECU address and port checks, transport layer and general settings, automation calls from another
 * thread and the Platform events.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using torneTec.Common.HelpAccess;
using torneTec.Common.Wizard;
using torneTec.InterfaceDefinitions.PlatformManagement;
using torneTec.PlatformManagement.Automation;
using Xunit;

namespace torneTec.PlatformObjects.Tests
{
    public class JobTests
    {
        /// <summary>
        /// Reads a raw device property by name through the out-parameter getter, so assertions can
        /// compare against the stored device form rather than the typed property; the getter's
        /// return value is ignored.
        /// </summary>
        private static object Device(XcpOnEthernetPlatform p, string name)
        {
            object value;
            p.GetDevicePropertyValue(name, out value);
            return value;
        }

        [Fact]
        public void Start_PropertyGridShowsFiveGroupsWithResourceTexts()
        {
            XcpOnEthernetPlatform platform = new XcpOnEthernetPlatform();
            using (PropertyGrid grid = new PropertyGrid { SelectedObject = platform })
            {
                // The selected item sits somewhere below the root; climbing parents to the top
                // gives the node whose children are the category groups.
                GridItem root = grid.SelectedGridItem;
                while (root.Parent != null) root = root.Parent;
                string[] categories = root.GridItems.Cast<GridItem>().Select(i => i.Label).ToArray();
                // Contains is used rather than an exact match, so the grid may show further
                // categories without failing the test.
                foreach (string c in new[] { "Ethernet Settings", "Network Adapter Selection", "XCP on Ethernet Settings", "Transport Layer Settings", "General Settings" })
                    Assert.Contains(c, categories);
            }
            // Display names come from the type descriptor, so these checks cover the texts shown
            // in the grid rather than the property names.
            PropertyDescriptor protocol = TypeDescriptor.GetProperties(platform.EthernetSettings)["EthernetProtocol"];
            Assert.Equal("Protocol", protocol.DisplayName);
            Assert.Equal("Transport Layer Logging", TypeDescriptor.GetProperties(platform.XCPonEthernetTransportLayerSettings)["TransportLayerLogging"].DisplayName);
        }

        [Fact]
        public void NetworkAdapterSelection_ListsSelectsAndBindsLocalPort()
        {
            XcpOnEthernetPlatform platform = new XcpOnEthernetPlatform();
            IPmNetworkAdapterSelection selection = ((IPmXCPonEthernetPlatform)platform).NetworkAdapterSelection;
            IPmNetworkAdapters adapters = selection.AvailableNetworkAdapters;
            Assert.True(adapters.Count > 0);
            // The last adapter is used so the check does not rely on the default pick; with a
            // single adapter it is also the first.
            IPmNetworkAdapter last = adapters.Item(adapters.Count - 1);
            last.Select();
            Assert.Equal(last.IPAddress, selection.SelectedNetworkAdapter.IPAddress);
            selection.BindToLocalPort = true;
            selection.LocalPort = 4000;
            // Enabling local port binding is stored as the integer 1 under NameLocalSoc, and the
            // port as the plain number.
            Assert.Equal(1, Device(platform, "NameLocalSoc"));
            Assert.Equal(4000, Device(platform, "LocalPort"));
            // Through the automation interface an out-of-range port such as 70000 throws, while
            // the concrete property used by the grid clamps it to 65535, the top of the 16-bit
            // port range.
            Assert.Throws<ArgumentException>(() => selection.LocalPort = 70000);
            platform.NetworkAdapterSelection.LocalPort = 70000;
            Assert.Equal(65535, platform.NetworkAdapterSelection.LocalPort);
        }

        [Fact]
        public void AssignmentWizard_PutsAdapterPageFirstAndSelectsOnNext()
        {
            XcpOnEthernetPlatform platform = new XcpOnEthernetPlatform();
            // The assignment wizard is the validation page list plus one extra page, and that page
            // must come first.
            object[] pages = platform.ProvideWizardPages(WizardPurpose.Assignment, 0);
            object[] basePages = platform.ProvideWizardPages(WizardPurpose.Validation, 0);
            Assert.Equal(basePages.Length + 1, pages.Length);
            NetworkAdapterSelectionWizardPage page = Assert.IsType<NetworkAdapterSelectionWizardPage>(pages[0]);
            // Entering the pane must allow moving on and must already write the first available
            // adapter's IP address under XCPTLNetwAdapter, without the user picking an adapter.
            page.PaneEntered();
            Assert.True(page.IsSwitchToNextPageAllowed);
            Assert.Equal(platform.NetworkAdapterSelection.AvailableNetworkAdapters.Item(0).IPAddress, Device(platform, "XCPTLNetwAdapter"));
            // The page exposes its help ID through IHelpIDSupporter; the expected value is the
            // constant given here.
            Assert.Equal(0x0300F004, ((IHelpIDSupporter)page).HelpID);
        }

        [Fact]
        public void EthernetProtocol_ChangeIsRoutedToXcpAndTransportLayerSettings()
        {
            XcpOnEthernetPlatform platform = new XcpOnEthernetPlatform();
            List<string> changed = new List<string>();
            // The prefixes tell the two settings objects apart, since both report bare property
            // names.
            platform.XCPonEthernetSettings.PropertyChanged += (s, e) => changed.Add("XCP." + e.PropertyName);
            platform.XCPonEthernetTransportLayerSettings.PropertyChanged += (s, e) => changed.Add("TL." + e.PropertyName);
            // Changing the protocol must store the text TCP under EthProtocol and notify ECUPort
            // and MessageBufferSize on the other two settings objects, so views bound to them
            // refresh.
            platform.EthernetSettings.EthernetProtocol = EthernetProtocol.TCP;
            Assert.Equal(EthernetProtocol.TCP, platform.EthernetSettings.EthernetProtocol);
            Assert.Equal("TCP", Device(platform, "EthProtocol"));
            Assert.Contains("XCP.ECUPort", changed);
            Assert.Contains("TL.MessageBufferSize", changed);
        }

        [Fact]
        public void XcpOnEthernetSettings_AddressAndPortAreCheckedAndRemembered()
        {
            XcpOnEthernetPlatform platform = new XcpOnEthernetPlatform();
            XCPonEthernetSettings settings = platform.XCPonEthernetSettings;
            // Setting an address adds to the recent client list, so the list is saved here and put
            // back in finally to leave it as it was found.
            List<string> before = settings.RecentNetworkClients;
            try
            {
                // Surrounding spaces are trimmed, and the trimmed host goes to the front of the
                // recent list.
                settings.ECUIPAddress = " ecu-test.local ";
                Assert.Equal("ecu-test.local", settings.ECUIPAddress);
                Assert.Equal("ecu-test.local", settings.RecentNetworkClients[0]);
                // Through the interface, a host name containing a space and an exclamation mark is
                // refused with ArgumentException.
                Assert.Throws<ArgumentException>(() => ((IPmXCPonEthernetSettings)settings).ECUIPAddress = "bad host!");
                // On the concrete settings the ECU port is clamped to 65535 instead of throwing.
                settings.ECUPort = 70000;
                Assert.Equal(65535, settings.ECUPort);
            }
            finally
            {
                settings.RecentNetworkClients = before;
            }
        }

        [Fact]
        public void TransportLayerSettings_StoreValuesInDeviceForm()
        {
            XcpOnEthernetPlatform platform = new XcpOnEthernetPlatform();
            IPmXCPonEthernetTransportLayerSettings tl = ((IPmXCPonEthernetPlatform)platform).XCPonEthernetTransportLayerSettings;
            // Priority enum values are stored as thread priority names, here
            // THREAD_PRIORITY_HIGHEST.
            tl.CommunicationThreadPriority = XCPThreadPriority.XCP_TP_HIGHEST;
            Assert.Equal("THREAD_PRIORITY_HIGHEST", Device(platform, "XcpTLThreadPrio"));
            // Grid buffer sizes count units of 1024 bytes: 32 in the grid becomes 32768 bytes, and
            // 2048 bytes reads back as 2.
            platform.XCPonEthernetTransportLayerSettings.EthernetReceiveBufferSizeForGrid = 32;
            Assert.Equal(32768, tl.EthernetReceiveBufferSize);
            tl.EthernetSendBufferSize = 2048;
            Assert.Equal(2, platform.XCPonEthernetTransportLayerSettings.EthernetSendBufferSizeForGrid);
            // Booleans are stored as integers, 1 for true and 0 for false, as TLTimeStamps and
            // PacketCounterValidation show.
            tl.InterpolateTimeStampValues = true;
            Assert.Equal(1, Device(platform, "TLTimeStamps"));
            // A message buffer size of 10 is refused, while 1024 is kept and stored under
            // RingBufSiz.
            Assert.Throws<ArgumentException>(() => tl.MessageBufferSize = 10);
            tl.MessageBufferSize = 1024;
            Assert.Equal(1024, Device(platform, "RingBufSiz"));
            bool logChanged = false;
            // Logging is a nested object with its own PropertyChanged; the compound assignment
            // keeps the flag set even if other property names arrive after MaxFileSize.
            platform.XCPonEthernetTransportLayerSettings.TransportLayerLogging.PropertyChanged += (s, e) => logChanged |= e.PropertyName == "MaxFileSize";
            platform.XCPonEthernetTransportLayerSettings.TransportLayerLogging.MaxFileSize = 20;
            Assert.True(logChanged);
            tl.CounterSettings.PacketCounterValidation = false;
            Assert.Equal(0, Device(platform, "PacketCounterValidation"));
        }

        [Fact]
        public void GeneralSettings_BothFilesServeTheInterface()
        {
            XcpOnEthernetPlatform platform = new XcpOnEthernetPlatform();
            // The same general settings are reached through the interface and through the concrete
            // property, and writes through either must show through the other.
            IPmXCPonEthernetGeneralSettings general = ((IPmXCPonEthernetPlatform)platform).GeneralSettings;
            // Offline synchronisation is stored as the value 2 under SynchronisationTyp, not as a
            // boolean.
            platform.GeneralSettings.OfflineSynchronisation = true;
            Assert.Equal(2, Device(platform, "SynchronisationTyp"));
            general.StartUnplugged = true;
            Assert.Equal(1, Device(platform, "StartUnplugged"));
            general.InitialPage = InitialPageType.ReferencePage;
            general.ModelIsExecutedInRealTime = true;
            general.EnablePlatform = false;
            Assert.Equal(InitialPageType.ReferencePage, platform.GeneralSettings.InitialPage);
            Assert.True(platform.GeneralSettings.ModelIsExecutedInRealTime);
            Assert.False(platform.GeneralSettings.EnablePlatform);
            // Compare is rejected as a start behaviour but accepted as a resume behaviour.
            Assert.False(general.SupportsStartOnlineCalibrationBehavior(OnlineCalibrationBehavior.Compare));
            Assert.True(general.SupportsResumeOnlineCalibrationBehavior(OnlineCalibrationBehavior.Compare));
        }

        [Fact]
        public void Automation_CallsFromOtherThreadsRunOnTheOwnerThread()
        {
            XcpOnEthernetPlatform platform = new XcpOnEthernetPlatform();
            IPmXCPonEthernetPlatform automation = platform;
            // All automation calls run on a pool thread, not on the thread that created the
            // platform.
            Task<ConnectionState> call = Task.Run(() =>
            {
                automation.Connect();
                automation.StartMeasurement();
                // Once connected and measuring, a settings write is refused with
                // InvalidOperationException.
                Assert.Throws<InvalidOperationException>(() => automation.XCPonEthernetSettings.ECUPort = 1000);
                return automation.ConnectionState;
            });
            while (!call.IsCompleted) Application.DoEvents();
            Assert.Equal(ConnectionState.Connected, call.Result);
            Assert.Equal(MeasurementState.MeasurementRunning, automation.MeasurementState);
            Assert.Same(platform.EthernetSettings, automation.EthernetSettings);
            Assert.Equal(PlatformType.XcpOnEthernet, automation.Type);
            // Disconnecting also stops the running measurement.
            automation.Disconnect();
            Assert.Equal(MeasurementState.MeasurementStopped, automation.MeasurementState);
        }

        [Fact]
        public void Events_EachOnPlatformMethodRaisesItsEvent()
        {
            XcpOnEthernetPlatform platform = new XcpOnEthernetPlatform();
            List<string> raised = new List<string>();
            // Reflection subscribes to every public event whose name starts with Platform,
            // recording its name and checking that the sender is the platform itself.
            foreach (var e in typeof(XcpOnEthernetPlatform).GetEvents().Where(e => e.Name.StartsWith("Platform")))
            {
                string name = e.Name;
                e.AddEventHandler(platform, new EventHandler<EventArgs>((s, a) => { Assert.Same(platform, s); raised.Add(name); }));
            }
            ((IPmXCPonEthernetPlatform)platform).Connect();
            Assert.Equal(new[] { "PlatformConnected", "PlatformPlugged" }, raised);
            // Each public OnPlatform method is invoked without arguments, must return 0 and must
            // raise only the event named without the On prefix, so OnPlatformConnected raises
            // PlatformConnected.
            foreach (var m in typeof(XcpOnEthernetPlatform).GetMethods().Where(m => m.Name.StartsWith("OnPlatform")))
            {
                raised.Clear();
                Assert.Equal(0, m.Invoke(platform, null));
                Assert.Equal(new[] { m.Name.Substring(2) }, raised);
            }
        }
    }
}
