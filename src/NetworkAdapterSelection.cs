using System;
using System.Runtime.InteropServices;
using torneTec.PlatformManagement.Automation;
using System.ComponentModel;
using System.Windows.Forms;
using slf = torneTec.PlatformObjects.Properties.Resources;
using System.Drawing.Design;
using torneTec.Common.Automation;
using torneTec.Visualization.PropertyGrid;
using torneTec.Visualization;

namespace torneTec.PlatformObjects
{
  /// <summary>
  /// Implementation of the <see cref="IPmNetworkAdapterSelection"/> interface of
  /// the XCP on Ethernet Device Extension.
  /// </summary>
  [ClassInterface(ClassInterfaceType.AutoDispatch)]
  [ComVisible(true)]
  [ComDefaultInterface(typeof(IPmNetworkAdapterSelection))]
  public class NetworkAdapterSelection : IPmNetworkAdapterSelection, INotifyPropertyChanged
  {
    /// <summary>
    /// Used by the explicit interface members: when InvokeRequired is true, the call is re-issued
    /// through this invoker instead of running on the calling thread.
    /// </summary>
    private STAInvoker m_STAInvoker = new STAInvoker();
    private XcpOnEthernetPlatform m_platform;
    private NetworkAdapters m_NetworkAdapters;

    /// <summary>
    /// Initializes a new instance of the <see cref="NetworkAdapterSelection"/> class.
    /// </summary>
    /// <param name="platform">Platform owner of the network adapter selection.</param>
    public NetworkAdapterSelection(XcpOnEthernetPlatform platform)
    {
      m_platform = platform;
      // The collection is created once and refilled on every read, so every caller holds the same
      // instance, and it changes under them on each refresh.
      m_NetworkAdapters = new NetworkAdapters(platform);
    }

    /// <summary>
    /// Gets the current connection state of the corresponding platform object.
    /// </summary>
    [Browsable(false)]
    public ConnectionState ConnectionState
    {
      get
      {
        // If the platform query throws, this reports OFFLINE_DISCONNECTED instead of passing the
        // exception on.
        ConnectionState state = ConnectionState.OFFLINE_DISCONNECTED;
        try
        {
          state = m_platform.ConnectionState;
        }
        catch (Exception)
        {
          // do nothing in this case
        }
        return state;
      }
    }

    #region collecting network adapters

    /// <summary>
    /// Returns an instance holding all available network adapters.
    /// </summary>
    /// <returns>An instance holding all available network adapters.</returns>
    private NetworkAdapters GetNetworkAdapters()
    {
      // Every read queries the device again, so Count and Item should come from the same refresh.
      m_NetworkAdapters.UpdateCollection();
      return m_NetworkAdapters;
    }

    #endregion

    #region properties

    #region available network adapters
    /// <summary>
    /// Gets an object containing all available network adapters. For GUI
    /// only - visible in PLATFORM. 
    /// </summary>
    [DependencyInvokeBinding("ConnectionState", ConnectionState.OFFLINE_DISCONNECTED)]
    [HelpID(50393099)]
    [LocalizableDisplayName("SELECT_NETWORK_ADAPTER_name", "torneTec.PlatformObjects.Properties.Resources", "torneTec.Platform.XcpOnEthernetDeviceExtension")]
    [LocalizableDescription("SELECT_NETWORK_ADAPTER_descr", "torneTec.PlatformObjects.Properties.Resources", "torneTec.Platform.XcpOnEthernetDeviceExtension")]
    [Browsable(true)]
    [Editor(typeof(NetworkAdapterSelectionUITypeEditor), typeof(UITypeEditor))]
    [SortOrder(-1)]
    public NetworkAdapters AvailableNetworkAdaptersForPropertyGrid { get { return GetNetworkAdapters(); } }

    /// <summary>
    /// Gets a collection holding all available network adapters.
    /// </summary>
    [Browsable(false)]
    public IPmNetworkAdapters AvailableNetworkAdapters
    {
      get { return GetNetworkAdapters(); }
    }

    #endregion

    #region selected network adapter

    /// <summary>
    /// Gets the currently selected network adapter. Not available via GUI.
    /// </summary>
    [Browsable(false)]
    public IPmNetworkAdapter SelectedNetworkAdapter
    {
      get
      {
        // This read refreshes the list; the cast holds because AvailableNetworkAdapters returns
        // the NetworkAdapters instance.
        NetworkAdapters availableAdapters = AvailableNetworkAdapters as NetworkAdapters;
        object ip;
        // The device stores the chosen adapter only as its IP address string, so the match below
        // is by IP.
        m_platform.EvalBool(m_platform.GetDevicePropertyValue("XCPTLNetwAdapter", out ip));
        int count = availableAdapters.Count;
        int i = 0;
        bool found = false;
        for (i = 0; i < count; i++)
        {
          if (((string)ip).Equals(availableAdapters.Item(i).IPAddress))
          {
            found = true;
            break;
          }
        }
        // An unknown IP falls back to the first adapter; with an empty list, Item(0) throws
        // ArgumentOutOfRangeException.
        if (!found)
        {
          i = 0;
        }
        return availableAdapters.Item(i);
      }
    }
    #endregion

    #region port binding

    /// <summary>
    /// Gets or sets a value that determines whether a specific local port should
    /// be used or not.
    /// </summary>
    [DependencyInvokeBinding("ConnectionState", ConnectionState.OFFLINE_DISCONNECTED)]
    [HelpID(50393088)]
    [LocalizableDescription("NAME_LOC_PORT_descr", "torneTec.PlatformObjects.Properties.Resources", "torneTec.Platform.XcpOnEthernetDeviceExtension")]
    [DependencyMaster("77B66231-AEC3-4cb2-851E-F7DF59AA7323")]
    [LocalizableDisplayName("NAME_LOC_PORT_name", "torneTec.PlatformObjects.Properties.Resources", "torneTec.Platform.XcpOnEthernetDeviceExtension")]
    [SortOrder(-6)]
    public bool BindToLocalPort
    {
      get
      {
        // get property value from device
        object val;
        m_platform.EvalBool(m_platform.GetDevicePropertyValue("NameLocalSoc", out val));
        // The device value is an int; any nonzero value counts as bound.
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
        // Same connection check as LocalPort, done before anything is written to the device.
        m_platform.CheckDeviceStateDisconnected();
        int val = (value == false) ? 0 : 1;
        // set property value of device
        m_platform.EvalBool(m_platform.SetDevicePropertyValue("NameLocalSoc", val));
        // Raised only after the write call has returned.
        if (PropertyChanged != null)
          PropertyChanged(this, new PropertyChangedEventArgs("BindToLocalPort"));
      }
    }

    #endregion

    #region local port

    /// <summary>
    /// Gets or sets the local port to be used during data transmission.
    /// </summary>
    [HelpID(50393089)]
    [LocalizableDescription("PORT_LOC_descr", "torneTec.PlatformObjects.Properties.Resources", "torneTec.Platform.XcpOnEthernetDeviceExtension")]
    [LocalizableDisplayName("PORT_LOC_name", "torneTec.PlatformObjects.Properties.Resources", "torneTec.Platform.XcpOnEthernetDeviceExtension")]
    [DependencyBindings("77B66231-AEC3-4cb2-851E-F7DF59AA7323", true)]
    [DependencyInvokeBinding("ConnectionState", ConnectionState.OFFLINE_DISCONNECTED)]
    [SortOrder(-1+(-1)*(5+6))]
    public int LocalPort
    {
      get
      {
        // get property value of device
        object val;
        m_platform.EvalBool(m_platform.GetDevicePropertyValue("LocalPort", out val));
        return (int)val;
      }

      set
      {
        // check platform state => only available when platform object is not connected
        m_platform.CheckDeviceStateDisconnected();

        torneTec.Common.InterfaceDefinitions.DeviceInterfacesLib.XCP.IXcpPlatformBase device;

        // If we have an automation access first verify the property value,
        // otherwise we adapt an illegal value to an valid one
        object newPropertyValue = value;
        object correctedPropertyValue = null;
        // True means verification did not throw and the value will be written; false skips the
        // write entirely.
        bool bAllowSetting = true;
        try
        {
          // A failed cast also ends up in the catch below.
          device = (torneTec.Common.InterfaceDefinitions.DeviceInterfacesLib.XCP.IXcpPlatformBase)m_platform.Device;
          device.VerifyPropertyValue((int)torneTec.PlatformManagement.PlatformPropID.PP_XCP_PORT_NUMBER,
            newPropertyValue, ref correctedPropertyValue);
        }
        catch (Exception ex)
        {
          // Scripting callers get the verifier's exception. For interactive callers it is
          // swallowed and nothing is written, but PropertyChanged still fires.
          if (m_platform.IsAutomated)
          {
            throw ex;
          }
          else
          {
            bAllowSetting = false;
          }
        }

        // continue
        if (bAllowSetting == true)
        {
          // was there a correction during verification?
          if (correctedPropertyValue != null)
          {
            // if we have an automation access throw an exception instead of adapting the value
            if (m_platform.IsAutomated)
            {
              // A non-null corrected value means the driver rejected the input; scripting callers
              // get an error rather than a silently changed port.
              throw new System.ArgumentException();
            }
            else
            {
              // Interactive callers get the driver's corrected value written in place of the
              // entered one.
              newPropertyValue = correctedPropertyValue;
            }
          }

          // set property value of device
          m_platform.EvalBool(m_platform.SetDevicePropertyValue("LocalPort", newPropertyValue));
        }

        // Raised even when nothing was written, so bound views read the device value again.
        if (PropertyChanged != null)
          PropertyChanged(this, new PropertyChangedEventArgs("LocalPort"));
      }
    }
    #endregion

    #region INotifyPropertyChanged Members

    /// <summary>Occurs when a property is changed.</summary>
    public event PropertyChangedEventHandler PropertyChanged;

    #endregion

    #endregion

    #region IPmNetworkAdapterSelection Members

    IPmNetworkAdapters IPmNetworkAdapterSelection.AvailableNetworkAdapters
    {
      get
      {
        // Each scripting entry point reruns itself through the invoker when it is off the
        // invoker's thread, then calls the public member. This way grid and scripting share one
        // code path.
        if (m_STAInvoker.InvokeRequired)
        {
          return m_STAInvoker.Call<IPmNetworkAdapters>(
            new STAInvoker.STACallWrapper<IPmNetworkAdapters>(() => ((IPmNetworkAdapterSelection)this).AvailableNetworkAdapters));
        }
        // The flag scope ends when the using block exits, including when the inner member throws.
        using (new AutomationFlag(true))
        {
          return AvailableNetworkAdapters;
        }
      }
    }

    IPmNetworkAdapter IPmNetworkAdapterSelection.SelectedNetworkAdapter
    {
      get
      {
        if (m_STAInvoker.InvokeRequired)
        {
          return m_STAInvoker.Call<IPmNetworkAdapter>(
            new STAInvoker.STACallWrapper<IPmNetworkAdapter>(() => ((IPmNetworkAdapterSelection)this).SelectedNetworkAdapter));
        }
        using (new AutomationFlag(true))
        {
          return SelectedNetworkAdapter;
        }
      }
    }

    bool IPmNetworkAdapterSelection.BindToLocalPort
    {
      get
      {
        if (m_STAInvoker.InvokeRequired)
        {
          return m_STAInvoker.Call<bool>(
            new STAInvoker.STACallWrapper<bool>(() => ((IPmNetworkAdapterSelection)this).BindToLocalPort));
        }
        using (new AutomationFlag(true))
        {
          return BindToLocalPort;
        }
      }
      set
      {
        if (m_STAInvoker.InvokeRequired)
        {
          // The result of Call is ignored; only the invocation with the value matters here.
          m_STAInvoker.Call<bool>(
            new STAInvoker.STACallWrapperVoid<bool>(v => ((IPmNetworkAdapterSelection)this).BindToLocalPort = v), value);
          return;
        }
        using (new AutomationFlag(true))
        {
          BindToLocalPort = value;
        }
      }
    }

    int IPmNetworkAdapterSelection.LocalPort
    {
      get
      {
        if (m_STAInvoker.InvokeRequired)
        {
          return m_STAInvoker.Call<int>(
            new STAInvoker.STACallWrapper<int>(() => ((IPmNetworkAdapterSelection)this).LocalPort));
        }
        using (new AutomationFlag(true))
        {
          return LocalPort;
        }
      }
      set
      {
        if (m_STAInvoker.InvokeRequired)
        {
          m_STAInvoker.Call<int>(
            new STAInvoker.STACallWrapperVoid<int>(v => ((IPmNetworkAdapterSelection)this).LocalPort = v), value);
          return;
        }
        using (new AutomationFlag(true))
        {
          LocalPort = value;
        }
      }
    }


    #endregion
  }
}
