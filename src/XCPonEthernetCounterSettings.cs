/*
 * Adds a packet-counter validation switch to the XCP counter settings and makes it reachable from
 * COM automation clients. The explicit IPmXCPonEthernetCounterSettings member follows the same
 * path as the Ethernet address and port. It hands the call to the STAInvoker when required, sets
 * an AutomationFlag for the call, checks the AppDomain configuration lock on writes, and then uses
 * the class's own PacketCounterValidation property. Reads are not blocked by the lock.
 */
using System;
using torneTec.Common.Automation;
using torneTec.PlatformManagement.Automation;
using torneTec.PlatformObjects.XCP;
using System.Runtime.InteropServices;

namespace torneTec.PlatformObjects
{
    /// <summary>
    /// Represents the XCP counter settings.
    /// </summary>
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.AutoDispatch)]
    [ComDefaultInterface(typeof(IPmXCPonEthernetCounterSettings))]
    public class XCPonEthernetCounterSettings : XCPCounterSettingsInternal, IPmXCPonEthernetCounterSettings
    {
        /// <summary>
        /// Per-instance invoker; InvokeRequired decides whether the interface member hands itself
        /// over through Call.
        /// </summary>
        private STAInvoker m_STAInvoker = new STAInvoker();

        #region ctor

        /// <summary>
        /// Initializes a new instance of the XCPonEthernetCounterSettings class.
        /// </summary>
        /// <param name="platform"> The device extension.</param>
        public XCPonEthernetCounterSettings(DeviceExtensionBase platform)
            : base(platform)
        { 
        }
        #endregion ctor

        #region IPmXCPonEthernetCounterSettings implementation

        bool IPmXCPonEthernetCounterSettings.PacketCounterValidation 
        {   
            get
            {
                if (m_STAInvoker.InvokeRequired)
                {
                    // The lambda calls this getter again, so the flagged read below runs only
                    // where no hand-over is needed.
                    return m_STAInvoker.Call(new STAInvoker.STACallWrapper<bool>(() => ((IPmXCPonEthernetCounterSettings)this).PacketCounterValidation));
                }
                using (new AutomationFlag(true))
                {
                    return this.PacketCounterValidation;
                }
            }
            set 
            {
                if (m_STAInvoker.InvokeRequired)
                {
                    m_STAInvoker.Call(new STAInvoker.STACallWrapperVoid<bool>(v => ((IPmXCPonEthernetCounterSettings)this).PacketCounterValidation = v)
                        , value);
                    return;
                }
                using (new AutomationFlag(true))
                {
                    // The lock check comes before the assignment, so a locked configuration leaves
                    // the value untouched; code that sets PacketCounterValidation directly does
                    // not pass through this check.
                    this.CheckIfConfigurationAllowed();
                    this.PacketCounterValidation = value;
                }
            }
        }

        /// <summary>
        /// Same rule as in XCPonEthernetSettings: InvalidOperationException with the stored message
        /// is thrown only for a two-element array holding false and a string.
        /// </summary>
        private void CheckIfConfigurationAllowed()
        {
            object[] configurationAllowed = AppDomain.CurrentDomain.GetData("torneTec.PlatformManagement.Automation.ConfigurationAllowed") as object[];
            if (configurationAllowed != null && configurationAllowed.Length == 2 && configurationAllowed[0] is bool && !(bool)configurationAllowed[0])
            {
                string message = configurationAllowed[1] as string;
                if (message != null)
                {
                    throw new InvalidOperationException(message);
                }
            }
        }

        #endregion
    }
}
