/*
 * Exposes the remote target's address and UDP port as settings kept in an XcpOnEthernetPlatform's
 * device property store, for both a property grid and COM automation clients. Automation calls
 * enter through the explicit IPmXCPonEthernetSettings members. These hand the call to the
 * STAInvoker when it asks for that, set an AutomationFlag for the call, check the AppDomain
 * configuration lock on writes, and then call the public ECUIPAddress and ECUPort properties,
 * which the grid uses directly. Those properties check the device state before writing, validate
 * input and raise PropertyChanged after each set attempt. Accepted addresses are also added to a
 * recent-clients list kept per platform type.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using torneTec.InterfaceDefinitions.PlatformManagement.Internal;
using torneTec.PlatformManagement.Automation;
using torneTec.PlatformObjects.Common;
using torneTec.PlatformObjects.XCP;
using torneTec.PlatformManagement.Foundation.Utils;
using torneTec.Common.InterfaceDefinitions.DeviceInterfacesLib.XCP;
using torneTec.Common.Automation;
using System.ComponentModel;
using torneTec.Visualization;
using torneTec.Visualization.PropertyGrid;
using System.Drawing.Design;
using torneTec.PlatformObjects.UITypeEditors;

namespace torneTec.PlatformObjects
{
    /// <summary>
    /// Represents the XCP on Ethernet settings, i.e. the remote host's IP address and port number.
    /// </summary>
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.AutoDispatch)]
    [ComDefaultInterface(typeof(IPmXCPonEthernetSettings))]
    public class XCPonEthernetSettings : IPmXCPonEthernetSettings, INotifyPropertyChanged
        , IRecentNetworkClients
    {
        /// <summary>
        /// Platform that owns the device property store; every read and write of the two settings
        /// below goes through it rather than through fields of this object.
        /// </summary>
        private XcpOnEthernetPlatform m_platform = null;

        /// <summary>
        /// One invoker per instance; its InvokeRequired decides whether an interface member hands
        /// itself over through Call instead of running directly.
        /// </summary>
        private STAInvoker m_STAInvoker = new STAInvoker();

        #region ctor

        /// <summary>
        /// Initializes a new instance of the XCPonEthernetSettings class.
        /// </summary>
        /// <param name="platform"> The device extension.</param>
        public XCPonEthernetSettings(XcpOnEthernetPlatform platform)
        {
            m_platform = platform;
        }

        #endregion ctor

        #region IPmXCPonEthernetSettings implementation

        string IPmXCPonEthernetSettings.ECUIPAddress 
        {     
            get 
            {
                // The lambda calls this same interface member again through Call, so the flagged
                // read below runs only in the branch where InvokeRequired is false.
                if (m_STAInvoker.InvokeRequired)
                {
                    return m_STAInvoker.Call(new STAInvoker.STACallWrapper<string>(() => ((IPmXCPonEthernetSettings)this).ECUIPAddress));
                }
                // The flag is scoped to the using block and is disposed on return or when the read
                // throws.
                using (new AutomationFlag(true))
                {
                    return this.ECUIPAddress;
                }
            }
            set 
            {
                // The setter is run again through Call with the same value; returning here keeps
                // the lock check and assignment from running a second time on this thread.
                if (m_STAInvoker.InvokeRequired)
                {
                    m_STAInvoker.Call(new STAInvoker.STACallWrapperVoid<string>(v => ((IPmXCPonEthernetSettings)this).ECUIPAddress = v)
                        , value);
                    return;
                }
                using (new AutomationFlag(true))
                {
                    // The lock check comes before the public setter, so a locked configuration
                    // throws before the device state or the address is looked at; grid edits call
                    // ECUIPAddress directly and never reach this check.
                    this.CheckIfConfigurationAllowed();
                    this.ECUIPAddress = value;
                }
            }
        }
        int IPmXCPonEthernetSettings.ECUPort 
        {       
            get 
            {
                if (m_STAInvoker.InvokeRequired)
                {
                    return m_STAInvoker.Call(new STAInvoker.STACallWrapper<int>(() => ((IPmXCPonEthernetSettings)this).ECUPort));
                }
                using (new AutomationFlag(true))
                {
                    return this.ECUPort;
                }
            }
            set 
            {
                if (m_STAInvoker.InvokeRequired)
                {
                    m_STAInvoker.Call(new STAInvoker.STACallWrapperVoid<int>(v => ((IPmXCPonEthernetSettings)this).ECUPort = v)
                        , value);
                    return;
                }
                using (new AutomationFlag(true))
                {
                    // Same order as for the address: lock check first, then the public setter with
                    // its own device-state check and port verification.
                    this.CheckIfConfigurationAllowed();
                    this.ECUPort = value;
                }
            }
        }

        /// <summary>
        /// Throws only when the AppDomain slot holds a two-element object array whose first item is
        /// the bool false and whose second is a string. Example: {false, "locked"} throws
        /// InvalidOperationException("locked"), while {false, null}, {true, "x"}, a missing slot or
        /// a three-element array all let the change go ahead.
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

        #region INotifyPropertyChanged
        /// <summary>
        /// Hidden from the grid; the DependencyInvokeBinding attributes on ECUIPAddress and ECUPort
        /// refer to it by name.
        /// </summary>
        [Browsable(false)]
        public ConnectionState ConnectionState
        {
            get 
            {
                // Fallback value: any exception from reading the platform's state is swallowed,
                // and this value is returned instead.
                ConnectionState connectionState = ConnectionState.Disconnected;
                try
                {
                    connectionState = m_platform.ConnectionState;
                }
                catch (Exception)
                {
                }
                return connectionState; 
            }
        }

        /// <summary>
        /// This function is called if a property of the device has been changed so that the user coult be informed 
        /// about this change. The implementation due to the fact that this objects is a child property of the device has 
        /// to signalise the property grid that this object has changed.
        /// </summary>
        /// <param name="propertyName">The name of the changed property. If null is delivered this objekt is
        /// informed that there is no specified property because the whole device was changed.</param>
        internal int OnSingleDevicePropertyChanged(string propertyName)
        {
            // propertyName is never read: when there are subscribers, both settings are announced
            // whatever changed, and the method returns 0 in every case.
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs("ECUIPAddress"));
                PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs("ECUPort"));
            }
            return 0;
        }
        #endregion

        #region remote host settings

        /// <summary>
        /// The IP address of the ECU target.
        /// </summary>
        [DependencyInvokeBinding("ConnectionState", ConnectionState.Disconnected)]
        [HelpID(50393096)]
        [LocalizableDisplayName("IP_ADDRESS_REMOTE_name", "torneTec.PlatformObjects.Properties.Resources", "torneTec.Platform.XcpOnEthernetDeviceExtension")]
        [LocalizableDescription("IP_ADDRESS_REMOTE_descr", "torneTec.PlatformObjects.Properties.Resources", "torneTec.Platform.XcpOnEthernetDeviceExtension")]
        [Editor(typeof(RecentNetworkClientsTypeEditor), typeof(UITypeEditor))]
        [SortOrder(-1)]
        public string ECUIPAddress
        {
            get
            {
                object result;

                // Read from the platform store under the name ECUIPAddress; the success flag is
                // handed to EvalBool before result is cast to string.
                bool ok = m_platform.GetDevicePropertyValue("ECUIPAddress", out result);

                m_platform.EvalBool(ok);

                return (string)result;
            }
            set
            {
                // Called before any validation, storage or update of the recent-clients list.
                m_platform.CheckDeviceStateDisconnected();

                string val = value;
                // The helper takes the text by ref and may rewrite it, so the stored and recorded
                // value is val, not the original value.
                if(NetworkClientsHelper.IsValidIpAddressOrHostName(ref val))
                {
                    bool ok = m_platform.SetDevicePropertyValue("ECUIPAddress", val);
                    m_platform.EvalBool(ok);

                    // Only accepted addresses reach the recent-clients list, keyed by this
                    // platform's type name.
                    RecentNetworkClientsUCDHelper.AddToRecentNetworkClientsInUCD(val, this.RecentNetworkClientsUCDEntryName);
                }
                else
                {
                    // Automation clients get an ArgumentException for an invalid address; grid
                    // input is dropped and the stored address stays as it was.
                    if (m_platform.IsAutomated)
                    {
                        throw new ArgumentException();
                    }
                }

                // Raised after both accepted and dropped input, so listeners re-read the property
                // and see the stored value in either case.
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs("ECUIPAddress"));
                }
            }
        }

        /// <summary>
        /// The UDP port of the ECU target.
        /// </summary>
        [LocalizableDisplayName("PORT_REMOTE_name", "torneTec.PlatformObjects.Properties.Resources", "torneTec.Platform.XcpOnEthernetDeviceExtension")]
        [HelpID(50393097)]
        [SortOrder(-6)]
        [LocalizableDescription("PORT_REMOTE_descr", "torneTec.PlatformObjects.Properties.Resources", "torneTec.Platform.XcpOnEthernetDeviceExtension")]
        [DependencyInvokeBinding("ConnectionState", ConnectionState.Disconnected)]
        public int ECUPort
        {
            get
            {
                object result;

                bool ok = m_platform.GetDevicePropertyValue("ECUPort", out result);

                m_platform.EvalBool(ok);

                // Unboxed straight to int, so the store has to hold a boxed int under ECUPort or
                // this cast throws.
                return (int)result;
            }
            set
            {
                m_platform.CheckDeviceStateDisconnected();

                IXcpPlatformBase xcp;
                object val = value;
                
                object correctedValue = null;

                bool bAllowSetting;
                
                // The cast to IXcpPlatformBase and the verifier call share one try: an exception
                // from either rejects the value, and it is rethrown to automation clients but
                // ignored for grid input.
                try
                {
                    xcp = (IXcpPlatformBase)this.m_platform.Device;
                    xcp.VerifyPropertyValue((int)torneTec.PlatformManagement.PlatformPropID.PP_XCP_PORT_NUMBER, val, ref correctedValue);
                    bAllowSetting =  true;
                }
                catch (Exception ex)
                {
                    if (m_platform.IsAutomated)
                    {
                        throw ex;
                    }
                    bAllowSetting = false;
                }
                
                if( bAllowSetting )
                {
                    
                    //check given value and in case of an invalid value, throw an exception or change the given value
                    if (correctedValue != null)
                    {
                        if (m_platform.IsAutomated)
                        {
                            throw new ArgumentException();
                        }
                        val = correctedValue;
                    }
                
                    bool ok = m_platform.SetDevicePropertyValue("ECUPort", val);

                    m_platform.EvalBool(ok);
                }
                

                // Raised even when verification failed, so the grid re-reads ECUPort and shows the
                // unchanged stored value.
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs("ECUPort"));
                }
            }
        }
        #endregion
        #region IRecentNetworkClients
        /// <summary>
        /// Key for the recent-clients store; platforms whose Type gives the same string share one
        /// list.
        /// </summary>
        private string RecentNetworkClientsUCDEntryName
        {
            get
            {
                return m_platform.Type.ToString();
            }
        }

        /// <summary>
        /// A list of strings which serve as the IP addresses of most recently used network clients.
        /// </summary>
        [Browsable(false)]
        public List<string> RecentNetworkClients
        {
            // Nothing is cached in this object: each get and set goes straight to the store under
            // the key above.
            get
            {
                return RecentNetworkClientsUCDHelper.ReadRecentNetworkClientsFromUCD(this.RecentNetworkClientsUCDEntryName);
            }
            set
            {
                RecentNetworkClientsUCDHelper.WriteRecentNetworkClientsToUCD(value, this.RecentNetworkClientsUCDEntryName);
            }
        }
        #endregion
        #region INotifyPropertyChanged Member
        /// <summary>
        /// Raised by both setters and by OnSingleDevicePropertyChanged.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
        #endregion
    }
}
