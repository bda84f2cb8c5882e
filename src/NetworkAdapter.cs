using torneTec.Common.Automation;
using torneTec.PlatformManagement.Automation;
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace torneTec.PlatformObjects
{
    /// <summary>
    /// represents a local virtual network adapter which can be watched from the XCP on Ethernet Device
    /// </summary>
    [ClassInterface(ClassInterfaceType.AutoDispatch)]
    [ComVisible(true)]
    [ComDefaultInterface(typeof(IPmNetworkAdapter))]
    public class NetworkAdapter : IPmNetworkAdapter
    {
        private string m_descr;
        private string m_IP;
        private string m_physicalAddr;
        private XcpOnEthernetPlatform m_platform;
        private STAInvoker m_STAInvoker = new STAInvoker();

        /// <summary>
        /// The constructor of class NetworkAdapter.
        /// </summary>
        /// <param name="platform">Platform to which this NetworkAdapter belongs</param>
        public NetworkAdapter(XcpOnEthernetPlatform platform)
        {
            m_platform = platform;
            // The strings start empty rather than null, so Equals can call IPAddress.Equals before
            // any setter runs.
            m_descr = "";
            m_IP = "";
            m_physicalAddr = "";
        }

        /// <summary>Description of the network adapter</summary>
        [Browsable(true)]
        public string Description
        {
            get
            {
                return m_descr;
            }
            set
            {
                m_descr = value;
            }
        }

        /// <summary>IP address of the network adapter</summary>
        [Browsable(true)]
        public string IPAddress
        {
            get
            {
                return m_IP;
            }
            set
            {
                m_IP = value;
            }
        }

        /// <summary>
        /// physical address of a remote XCP slave to be addressed see \ref csa-header XCPTLNetwAdress key
        /// </summary>
        public string physicalAddress
        {
            get
            {
                return m_physicalAddr;
            }
            set
            {
                m_physicalAddr = value;
            }
        }

        /// <summary>
        /// compares the IP address of this network adapter with the one of an other network adapter
        /// </summary>
        /// <param name="obj">object to compared with</param>
        /// <returns>true when the IP addresses are equal, otherwise false</returns>
        public override bool Equals(object obj)
        {
            bool erg = false;
            // Equality rests only on an ordinal, case-sensitive match of IPAddress. Description
            // and physical address are ignored, so two adapters with the same IP count as equal.
            if (IPAddress.Equals(((NetworkAdapter) obj).IPAddress))
                erg = true;
            return erg;
        }
        /// <summary>
        /// Selects this network adapter as the adapter used by the platform.
        /// </summary>
        public void Select()
        {
            bool res = m_platform.SetDevicePropertyValue("XCPTLNetwAdapter", m_IP);
            // The success flag is handed to the platform's EvalBool instead of being returned,
            // because Select is void.
            m_platform.EvalBool(res);
        }
        string IPmNetworkAdapter.Description
        {
            get
            {
                // A scripting client may call from a thread other than the STA one. The call then
                // re-enters this same interface member through the invoker, so the AutomationFlag
                // scope below also runs on the STA thread.
                if (m_STAInvoker.InvokeRequired)
                {
                    STAInvoker.STACallWrapper<string> d = new STAInvoker.STACallWrapper<string>(() => ((IPmNetworkAdapter)this).Description);
                    return m_STAInvoker.Call<string>(d);
                }
                // The using block disposes the flag even if the getter throws.
                using (AutomationFlag automFlag = new AutomationFlag(true))
                {
                    return Description;
                }
            }
        }

        string IPmNetworkAdapter.IPAddress
        {
            get
            {
                if (m_STAInvoker.InvokeRequired)
                {
                    STAInvoker.STACallWrapper<string> d = new STAInvoker.STACallWrapper<string>(() => ((IPmNetworkAdapter)this).IPAddress);
                    return m_STAInvoker.Call<string>(d);
                }
                using (AutomationFlag automFlag = new AutomationFlag(true))
                {
                    return IPAddress;
                }
            }
        }
        void IPmNetworkAdapter.Select()
        {
            if (m_STAInvoker.InvokeRequired)
            {
                // This is the same re-entry pattern as the getters, but with no return value to
                // pass back.
                STAInvoker.STACallWrapperVoid d = new STAInvoker.STACallWrapperVoid(((IPmNetworkAdapter)this).Select);
                m_STAInvoker.Call(d);
                return;
            }
            using (AutomationFlag automFlag = new AutomationFlag(true))
            {
                Select();
            }
        }
    }
}
