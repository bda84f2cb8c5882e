/*
 * Checks the platform's guarding rules: the adapter editor dialog's help and OK handling, fallback
 * and refusal in adapter lookup, settings locked while connected, automation writes refused under
 * an AppDomain lock entry, and how grid writes correct or drop bad values. The Context class
 * passes the platform to the editor inside an object array.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using torneTec.PlatformManagement.Automation;
using Xunit;

namespace torneTec.PlatformObjects.Tests
{
    public class RuleTests
    {
        /// <summary>
        /// Supplies only an Instance; every other member returns null, true or nothing, so the
        /// editor gets no container, descriptor or services.
        /// </summary>
        private class Context : ITypeDescriptorContext
        {
            public object Instance { get; set; }
            public IContainer Container { get { return null; } }
            public PropertyDescriptor PropertyDescriptor { get { return null; } }
            public object GetService(Type serviceType) { return null; }
            public void OnComponentChanged() { }
            public bool OnComponentChanging() { return true; }
        }

        [Fact]
        public void AdapterEditor_DialogGivesHelpIdOnF1AndSelectsOnOk()
        {
            XcpOnEthernetPlatform platform = new XcpOnEthernetPlatform();
            NetworkAdapters adapters = platform.NetworkAdapterSelection.AvailableNetworkAdaptersForPropertyGrid;
            TextWriter console = Console.Out;
            StringWriter output = new StringWriter();
            // The editor shows its dialog and blocks, so a WinForms timer firing on the same
            // message loop finds the dialog, requests help and clicks OK to close it.
            Timer timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                Form dialog = Application.OpenForms.OfType<NetworkAdapterSelectionDialog>().FirstOrDefault();
                // Ticks before the dialog opens do nothing; stopping the timer before acting keeps
                // it from acting twice.
                if (dialog == null) return;
                timer.Stop();
                // OnHelpRequested is protected, so reflection raises the F1 help request directly.
                typeof(Control).GetMethod("OnHelpRequested", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(dialog, new object[] { new HelpEventArgs(Point.Empty) });
                ((Button)dialog.Controls.Find("m_OKButton", true)[0]).PerformClick();
            };
            try
            {
                // Console output is captured because the help request is checked by the text it
                // writes; finally restores the original writer even if the editor throws.
                Console.SetOut(output);
                timer.Start();
                new NetworkAdapterSelectionUITypeEditor().EditValue(new Context { Instance = new object[] { platform } }, null, adapters);
            }
            finally
            {
                Console.SetOut(console);
                timer.Dispose();
            }
            Assert.Contains("Help topic " + 0x0300F003, output.ToString());
            object ip;
            platform.GetDevicePropertyValue("XCPTLNetwAdapter", out ip);
            Assert.Equal(adapters.Item(0).IPAddress, ip);
        }

        [Fact]
        public void Adapters_UnknownSelectionFallsBackToFirstAndTextIndexIsRefused()
        {
            XcpOnEthernetPlatform platform = new XcpOnEthernetPlatform();
            // An unknown adapter name falls back to the first available adapter, and a string
            // index is refused even when it looks like a number.
            platform.SetDevicePropertyValue("XCPTLNetwAdapter", "no such adapter");
            IPmNetworkAdapterSelection selection = platform.NetworkAdapterSelection;
            Assert.Equal(selection.AvailableNetworkAdapters.Item(0).IPAddress, selection.SelectedNetworkAdapter.IPAddress);
            Assert.Throws<ArgumentException>(() => selection.AvailableNetworkAdapters.Item("0"));
        }

        [Fact]
        public void Settings_AreReadOnlyWhileConnected()
        {
            XcpOnEthernetPlatform platform = new XcpOnEthernetPlatform();
            ((IPmXCPonEthernetPlatform)platform).Connect();
            // While connected, writes to every settings object shown here throw
            // InvalidOperationException; after Disconnect the same protocol write succeeds.
            Assert.Throws<InvalidOperationException>(() => platform.EthernetSettings.EthernetProtocol = EthernetProtocol.TCP);
            Assert.Throws<InvalidOperationException>(() => platform.NetworkAdapterSelection.BindToLocalPort = true);
            Assert.Throws<InvalidOperationException>(() => platform.XCPonEthernetTransportLayerSettings.InterpolateTimeStampValues = true);
            Assert.Throws<InvalidOperationException>(() => platform.GeneralSettings.OfflineSynchronisation = true);
            ((IPmXCPonEthernetPlatform)platform).Disconnect();
            platform.EthernetSettings.EthernetProtocol = EthernetProtocol.TCP;
        }

        [Fact]
        public void AutomationWrites_AreRefusedWhileConfigurationIsLocked()
        {
            // The lock is read from AppDomain data as a flag and a message; false blocks writes,
            // and the message becomes the exception text.
            const string key = "torneTec.PlatformManagement.Automation.ConfigurationAllowed";
            IPmXCPonEthernetPlatform platform = new XcpOnEthernetPlatform();
            AppDomain.CurrentDomain.SetData(key, new object[] { false, "locked" });
            try
            {
                Assert.Equal("locked", Assert.Throws<InvalidOperationException>(() => platform.EthernetSettings.EthernetProtocol = EthernetProtocol.TCP).Message);
                Assert.Throws<InvalidOperationException>(() => platform.XCPonEthernetSettings.ECUPort = 1000);
                Assert.Throws<InvalidOperationException>(() => platform.XCPonEthernetTransportLayerSettings.MessageBufferSize = 1024);
                Assert.Throws<InvalidOperationException>(() => platform.XCPonEthernetTransportLayerSettings.CounterSettings.PacketCounterValidation = false);
                Assert.Throws<InvalidOperationException>(() => platform.GeneralSettings.CrossRead = true);
                Assert.Throws<InvalidOperationException>(() => platform.GeneralSettings.EnablePlatform = false);
                // The refused write left the protocol at UDP, its value after construction.
                Assert.Equal(EthernetProtocol.UDP, platform.EthernetSettings.EthernetProtocol);
            }
            finally
            {
                // Clearing the entry in finally unlocks configuration for any later test in the
                // same domain.
                AppDomain.CurrentDomain.SetData(key, null);
            }
        }

        [Fact]
        public void GridWrites_DropInvalidAddressAndCorrectBufferSize()
        {
            XcpOnEthernetPlatform platform = new XcpOnEthernetPlatform();
            platform.XCPonEthernetSettings.ECUIPAddress = "bad host!";
            Assert.Equal("127.0.0.1", platform.XCPonEthernetSettings.ECUIPAddress);
            platform.XCPonEthernetTransportLayerSettings.EthernetSendBufferSize = 10;
            Assert.Equal(1024, platform.XCPonEthernetTransportLayerSettings.EthernetSendBufferSize);
            // An unknown protocol text in the device store is refused only when the typed property
            // is read.
            platform.SetDevicePropertyValue("EthProtocol", "CAN");
            Assert.Throws<ArgumentException>(() => platform.EthernetSettings.EthernetProtocol);
        }
    }
}
