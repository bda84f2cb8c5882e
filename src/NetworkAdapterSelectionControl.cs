/*
 * Fills a grid with one row per network adapter, showing description, IP address and MAC address,
 * and hands back the adapter behind the chosen row. The constructor builds the three columns.
 * InitData rebuilds the rows from an adapter collection, keeps each adapter in its row's Tag and
 * marks the row of the currently selected adapter. GetSelectedAdapter reads that Tag back, so it
 * depends on InitData having filled the grid first.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using slf = torneTec.PlatformObjects.Properties.Resources;

namespace torneTec.PlatformObjects
{
  /// <summary>
  /// A control to display selectable network adapters.
  /// </summary>
  public partial class NetworkAdapterSelectionControl : UserControl
  {
    /// <summary>
    /// Initializes a new instance of the <see cref="NetworkAdapterSelectionControl"/>
    /// class.
    /// </summary>
    public NetworkAdapterSelectionControl()
    {
      int index = 0;
      InitializeComponent();
      index = m_SelectionDataGridView.Columns.Add(slf.NETWORK_ADAPTER_name, slf.NETWORK_ADAPTER_name);
      m_SelectionDataGridView.Columns[index].Width = 275;
      m_SelectionDataGridView.Columns[index].MinimumWidth = 50;
      index = m_SelectionDataGridView.Columns.Add(slf.NETWORK_ADAPTER_IP_name, slf.NETWORK_ADAPTER_IP_name);
      // The width comes from the longest text a dotted IPv4 address can have, so any address fits
      // the column; 30 is added on top of the measured text width.
      Size textSize = TextRenderer.MeasureText("255.255.255.255", this.m_SelectionDataGridView.Font);
      m_SelectionDataGridView.Columns[index].Width = textSize.Width+30;
      m_SelectionDataGridView.Columns[index].MinimumWidth = 50;
      index = m_SelectionDataGridView.Columns.Add(slf.NETWORK_ADAPTER_MACADDR_name, slf.NETWORK_ADAPTER_MACADDR_name);
      m_SelectionDataGridView.Columns[index].MinimumWidth = 50;
    }

    internal void InitData(torneTec.PlatformManagement.Automation.IPmNetworkAdapters availableAdapters)
    {
      // Rows are cleared first, so calling InitData again (the wizard page does it on each
      // PaneEntered) replaces the rows rather than appending duplicates.
      m_SelectionDataGridView.Rows.Clear();
      DataGridViewRow row = null;
      for (int i = 0; i < availableAdapters.Count; i++)
      {
        row = new DataGridViewRow();
        // The adapter object itself is kept in the row, so the selected adapter can be returned
        // later without matching cell text.
        row.Tag = availableAdapters.Item(i);
        NetworkAdapter myadap = availableAdapters.Item(i) as NetworkAdapter;
        if (myadap != null)
        {
          row.CreateCells(m_SelectionDataGridView, myadap.Description, myadap.IPAddress
           , myadap.physicalAddress);
        }
        else
        {
          // Only the concrete NetworkAdapter type carries a physical address, so other
          // implementations get an empty MAC cell.
          row.CreateCells(m_SelectionDataGridView, availableAdapters.Item(i).Description, availableAdapters.Item(i).IPAddress
           , "");
        }
        m_SelectionDataGridView.Rows.Add(row);
        // The check runs for every row, so if several rows match, the last one stays selected.
        if (myadap != null && myadap.Equals(((NetworkAdapters)availableAdapters).SelectedNetworkAdapter))
        {
          m_SelectionDataGridView.SelectedRow = i;
        }
      }
    }

    internal torneTec.PlatformManagement.Automation.IPmNetworkAdapter GetSelectedAdapter()
    {
      return m_SelectionDataGridView.Rows[m_SelectionDataGridView.SelectedRow].Tag as torneTec.PlatformManagement.Automation.IPmNetworkAdapter;
    }
  }
}
