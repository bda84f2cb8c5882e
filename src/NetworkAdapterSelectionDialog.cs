using System;
using System.Collections.Generic;
using System.Windows.Forms;
using torneTec.PlatformManagement.Automation;
using torneTec.PlatformObjects.Properties;
using slf = torneTec.PlatformObjects.Properties.Resources;

namespace torneTec.PlatformObjects
{
  /// <summary>
  /// A modal dialog to display selectable network adapters.
  /// </summary>
  public partial class NetworkAdapterSelectionDialog : Form
  {
    /// <summary>
    /// Initializes a new instance of the <see cref="NetworkAdapterSelectionDialog"/>
    /// class.
    /// </summary>
    /// <param name="adapterSelection">List with available network adapters.</param>
    public NetworkAdapterSelectionDialog(IPmNetworkAdapters adapterSelection)
    {
      InitializeComponent();
      // Shows the collection as given; the dialog does not refresh it.
      m_SelectionControl.InitData(adapterSelection);

      Text = slf.NETWORK_ADAPTER_DLG_CAPTION;
      m_OKButton.Text = slf.DLG_OK;
      m_CancelButton.Text = slf.DLG_CANCEL;
    }

    private void OKButton_Click(object sender, EventArgs e)
    {
      // DialogResult is set before Close so that ShowDialog returns OK; the Cancel path returns
      // Cancel the same way.
      DialogResult = DialogResult.OK;
      Close();
    }

    private void CancelButton_Click(object sender, EventArgs e)
    {
      DialogResult = DialogResult.Cancel;
      Close();
    }

    /// <summary>
    /// Gets a network adapter.
    /// </summary>
    /// <returns>The selected network adapter.</returns>
    internal IPmNetworkAdapter GetSelectedAdapter()
    {
      // Meaningful only after InitData has filled the rows.
      return m_SelectionControl.GetSelectedAdapter();
    }
    /// <summary>
    /// Displays the online help.
    /// </summary>
    /// <param name="hevent">Provides data for the HelpRequested event.</param>
    protected override void OnHelpRequested(HelpEventArgs hevent)
    {
      // Check if online help is supported
      HelpEventArgs args = null;
      // A plain F1 request gets the dialog's default help id; a HelpIdEventArgs from a child keeps
      // its own id.
      if (!(hevent is HelpIdEventArgs))
      {
        // not supported, so create HelpIdEventArgs with default help id
        args = new HelpIdEventArgs(hevent.MousePos, (int)HelpId.HID_NETWORK_ADAPTER_DLG);
      }
      else
      {
        // Handled is set on the original event below, because args may be a new object.
        args = hevent;
      }
      // mark event handled, so that the parents will not be informed
      hevent.Handled = true;

      base.OnHelpRequested(args);
    }
  }
}
