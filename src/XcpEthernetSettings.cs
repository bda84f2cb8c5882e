/*
 * Exposes the Ethernet transport of an XCP on Ethernet platform, which is stored as the device
 * property "EthProtocol" holding the string "TCP" or "UDP", as the EthernetProtocol enum. The
 * public property serves the property grid. The explicit IPmEthernetSettings implementation moves
 * calls onto the STA thread, wraps them in an AutomationFlag, and checks an AppDomain-wide
 * configuration switch before writing through the public property. Writes require a disconnected
 * device and raise PropertyChanged after the platform accepts the value.
 */
using System;
using System.Runtime.InteropServices;
using System.ComponentModel;
using System.Resources;
using torneTec.Common.Automation;
using torneTec.PlatformManagement.Automation;
using torneTec.PlatformObjects;
using torneTec.Visualization.PropertyGrid;
using torneTec.Visualization;

namespace torneTec.PlatformObjects
{
  /// <summary>
  /// Ethernet settings of an XCP on Ethernet platform
  /// </summary>
  [ComVisible(true), ClassInterface(ClassInterfaceType.AutoDispatch)]
  [ComDefaultInterface(typeof(IPmEthernetSettings))]
  public class XcpEthernetSettings : IPmEthernetSettings, INotifyPropertyChanged
  {
    public XcpEthernetSettings(XcpOnEthernetPlatform platform)
    {
      // Every property access goes through this platform; it is stored without a null check.
      m_platform = platform;
    }

    #region ITestbench Eigenschaften

    /// <summary>
    /// Connected/disconnected indication for use in the property grid's dependencies
    /// </summary>
    [Browsable(false)]
    public torneTec.PlatformManagement.Automation.ConnectionState ConnectionState
    {
      get
      {
        // If reading the platform state throws, the exception is swallowed and Disconnected is
        // returned.
        torneTec.PlatformManagement.Automation.ConnectionState state = torneTec.PlatformManagement.Automation.ConnectionState.Disconnected;
        try
        {
          state = m_platform.ConnectionState;
        }
        catch (Exception)
        { }

        return state;
      }
    }

    /// <summary>
    /// Ethernet protocol used by the platform: TCP or UDP
    /// </summary>
    [LocalizableDisplayName("ETH_PROTOCOL_name", "torneTec.PlatformObjects.Properties.Resources", "torneTec.Platform.XcpOnEthernetDeviceExtension")]
    [LocalizableDescription("ETH_PROTOCOL_descr", "torneTec.PlatformObjects.Properties.Resources", "torneTec.Platform.XcpOnEthernetDeviceExtension")]
    [SortOrder(-1)]
    [DependencyInvokeBinding("ConnectionState", ConnectionState.Disconnected)]
    [torneTec.Visualization.HelpID(50393098)]
    public EthernetProtocol EthernetProtocol
    {
      get
      {
        EthernetProtocol protocol = EthernetProtocol.TCP;
        object value;
        bool valid = m_platform.GetDevicePropertyValue("EthProtocol", out value);
        m_platform.EvalBool(valid);
        // The match is exact and case-sensitive, so "tcp" or a null value reaches default and
        // throws ArgumentException. A non-null value that is not a string fails the cast first.
        switch ((string)value)
        {
          case "TCP" :   
            protocol = EthernetProtocol.TCP;
            break;
          case "UDP" :
            protocol = EthernetProtocol.UDP;
            break;
          default:
            throw new ArgumentException();
        }
        return protocol;
      }
      set
      {
        // Runs before the value is mapped or written, so the connection-state check applies even
        // to a value that would later be rejected.
        m_platform.CheckDeviceStateDisconnected();
        object protocol;
        switch (value)
        {
          case EthernetProtocol.TCP :
            protocol = "TCP";
            break;
          case EthernetProtocol.UDP :
            protocol = "UDP";
            break;
          // Catches cast integers outside the two named members, for example (EthernetProtocol)5.
          default:
            throw new ArgumentException();
        }
        bool valid = m_platform.SetDevicePropertyValue("EthProtocol", protocol);
        m_platform.EvalBool(valid);

        // Event feuern
        if (m_PropertyChanged != null)
          m_PropertyChanged(this, new PropertyChangedEventArgs("EthernetProtocol"));
      }
    }
    #endregion

    #region INotifyPropertyChanged Members

    /// <summary>
    /// See <see cref="PropertyChangedEventHandler"/> for details.
    /// </summary>
    public event PropertyChangedEventHandler PropertyChanged
    {
      add
      { m_PropertyChanged += value; }
      remove
      { m_PropertyChanged -= value; }
    }

    #endregion

    #region private Variablen
    XcpOnEthernetPlatform m_platform;
    PropertyChangedEventHandler m_PropertyChanged;
    #endregion

    #region IPmSettings methods

    /// <summary>
    /// Each settings instance owns its own invoker.
    /// </summary>
    STAInvoker m_STAInvoker = new STAInvoker();

    EthernetProtocol IPmEthernetSettings.EthernetProtocol
    {
      get
      {
        if (m_STAInvoker.InvokeRequired)
        {
          // The lambda calls this same explicit getter again, and on the STA thread that call
          // takes the else branch.
          STAInvoker.STACallWrapper<EthernetProtocol> wrapper = new STAInvoker.STACallWrapper<EthernetProtocol>(() => ((IPmEthernetSettings)this).EthernetProtocol);
          return m_STAInvoker.Call(wrapper);
        }
        else
        {
          // The using block disposes the flag even when the getter throws.
          using (AutomationFlag flag = new AutomationFlag(true))
          {
            return EthernetProtocol;
          }
        }
      }
      set
      {
        if (m_STAInvoker.InvokeRequired)
        {
          STAInvoker.STACallWrapperVoid<EthernetProtocol> wrapper = new STAInvoker.STACallWrapperVoid<EthernetProtocol>(protocol => ((IPmEthernetSettings)this).EthernetProtocol = protocol);
          m_STAInvoker.Call(wrapper, value);
        }
        else
        {
          using (new AutomationFlag(true))
          {
            // See whether configuration is forbidden (shutoff)
            object[] cfg = AppDomain.CurrentDomain.GetData("torneTec.PlatformManagement.Automation.ConfigurationAllowed") as object[];
            // Only a two-element object array whose first element is false blocks the write. For
            // example, {false, "locked"} throws InvalidOperationException("locked"), while {false,
            // null}, {true, …} or a missing entry lets the write proceed.
            if ((cfg != null) && (cfg.Length == 2) && (cfg[0] is bool) && ((bool)cfg[0] == false))
            {
              string text = cfg[1] as string;
              if (text != null)
              {
                throw new InvalidOperationException(text);
              }
            }
            // Writing through the public property means automation callers also get the
            // disconnected check, the enum mapping and the change notification.
            EthernetProtocol = value;
          }
        }
      }
    }

    #endregion
  }
}
