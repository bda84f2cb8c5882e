/*
 * Keeps a snapshot of the XCP on Ethernet device's network adapters and exposes it to COM
 * automation. UpdateCollection asks the device to refresh its adapter list, then rebuilds the
 * snapshot from per-index description, IP and MAC reads. Count, enumeration and Item read only
 * that snapshot, so they reflect the last UpdateCollection call. The selected adapter is not
 * tracked here but looked up through the platform's NetworkAdapterSelection. The explicit
 * IPmNetworkAdapters members route automation calls onto the STA thread and run the public members
 * under an AutomationFlag.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using torneTec.Common.InterfaceDefinitions.DeviceInterfacesLib.XCP;
using torneTec.PlatformManagement.Automation;
using System.ComponentModel;
using slf = torneTec.PlatformObjects.Properties.Resources;
using torneTec.Visualization.PropertyGrid;
using torneTec.Common.Automation;

namespace torneTec.PlatformObjects
{
  /// <summary>
  /// Collection of the network adapters available to the XCP on Ethernet device.
  /// </summary>
  [ClassInterface(ClassInterfaceType.AutoDispatch)]
  [ComVisible(true)]
  [ComDefaultInterface(typeof(IPmNetworkAdapters))]
  [LocalizableDisplayName("NETWORK_ADAPTER_name", "torneTec.PlatformObjects.Properties.Resources", "torneTec.Platform.XcpOnEthernetDeviceExtension")]
  public class NetworkAdapters : IPmNetworkAdapters
  {
    private XcpOnEthernetPlatform m_platform;
    /// <summary>
    /// Empty until UpdateCollection runs for the first time.
    /// </summary>
    private List<NetworkAdapter> m_NetworkAdapterList;
    private STAInvoker m_STAInvoker = new STAInvoker();

    public NetworkAdapters(XcpOnEthernetPlatform platform)
    {
      m_NetworkAdapterList = new List<NetworkAdapter>();
      m_platform = platform;
    }

    public void UpdateCollection()
    {
      IXcpEthernetPlatformBase device = (IXcpEthernetPlatformBase)m_platform.Device;

      // The device refreshes its list before the count is read, so the count and the per-index
      // reads below refer to the same list.
      device.UpdateNetAdapterList();
      int numberOfAdapters = (int)device.Count();
      this.m_NetworkAdapterList.Clear();
      // The list was just cleared and is refilled with exactly this many entries.
      this.m_NetworkAdapterList.Capacity = numberOfAdapters;

      // Reused as ref arguments on every iteration; each result is cast to string, so the device
      // must hand back strings.
      object description = "";
      object ipaddress = "";
      object mac = "";

      for (int i = 0; i < numberOfAdapters; i++)
      {
        device.Description(i, ref description);
        device.IPAddress(i, ref ipaddress);
        device.MACAddr(i, ref mac);

        NetworkAdapter na = new NetworkAdapter(m_platform);
        na.Description = (string)description;
        na.IPAddress = (string)ipaddress;
        na.physicalAddress = (string)mac;
        m_NetworkAdapterList.Add(na);
      }
    }

    public int Count
    {
      get
      {
        return m_NetworkAdapterList.Count;
      }
    }

    public System.Collections.IEnumerator GetEnumerator()
    {
      return m_NetworkAdapterList.GetEnumerator();
    }
    /// <summary>
    /// Strings are rejected outright; any other value is converted to int, so a long 2 gives index
    /// 2 and a double 1.6 rounds to index 2.
    /// </summary>
    public IPmNetworkAdapter Item(object Index)
    {
      TypeCode tc = Convert.GetTypeCode(Index);
      if (TypeCode.String == tc)
      {
        throw new System.ArgumentException();
      }
      else
      {
        try
        {
          int intInd = (int)Convert.ChangeType(Index, typeof(int));
          return m_NetworkAdapterList[intInd];
        }
        catch (InvalidCastException)
        {
          // Null and values without an int conversion end up here; an out-of-range index or an
          // overflowing conversion throws its own exception instead.
          throw new System.ArgumentException();
        }
      }

    }

    /// <summary>
    /// Returns the string representation of the selected adapter.
    /// </summary>
    /// <returns>The IP address of the currently selected adapter.</returns>
    public override string ToString()
    {
      // Through SelectedNetworkAdapter, this falls back to the first adapter when the stored
      // device IP matches none.
      return this.SelectedNetworkAdapter.IPAddress;
    }

    /// <summary>
    /// Gets the currently selected network adapter. Not available via GUI.
    /// </summary>
    [Browsable(false)]
    public IPmNetworkAdapter SelectedNetworkAdapter
    {
      get
      {
        // The platform's selection object refreshes its own collection to find the match, so the
        // result need not be an element of this instance's list.
        return m_platform.NetworkAdapterSelection.SelectedNetworkAdapter;
      }
    }

    int IPmNetworkAdapters.Count
    {
      get
      {
        // Called off the STA thread, the same member is re-invoked on the STA thread and its
        // result returned; on that thread the public member runs with the automation flag set.
        if (m_STAInvoker.InvokeRequired)
        {
          return m_STAInvoker.Call<int>(
            new STAInvoker.STACallWrapper<int>(() => ((IPmNetworkAdapters)this).Count));
        }
        using (new AutomationFlag(true))
        {
          return this.Count;
        }
      }
    }
    System.Collections.IEnumerator IPmNetworkAdapters.GetEnumerator()
    {
      if (m_STAInvoker.InvokeRequired)
      {
        return m_STAInvoker.Call<System.Collections.IEnumerator>(
          new STAInvoker.STACallWrapper<System.Collections.IEnumerator>(() => ((IPmNetworkAdapters)this).GetEnumerator()));
      }
      using (new AutomationFlag(true))
      {
        return GetEnumerator();
      }
    }
    IPmNetworkAdapter IPmNetworkAdapters.Item(object Index)
    {
      if (m_STAInvoker.InvokeRequired)
      {
        // The index is handed to the wrapper as an argument, and the STA-side call then takes the
        // automation-flag branch below.
        return m_STAInvoker.Call<IPmNetworkAdapter, object>(
          new STAInvoker.STACallWrapper<IPmNetworkAdapter, object>(v => ((IPmNetworkAdapters)this).Item(v)), Index);
      }
      using (new AutomationFlag(true))
      {
        return Item(Index);
      }
    }
  }
}
