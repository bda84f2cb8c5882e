using System.Collections.Generic;
using torneTec.Common.HelpAccess;
using slf = torneTec.PlatformObjects.Properties.Resources;
using torneTec.Common.Wizard;

namespace torneTec.PlatformObjects
{
  /// <summary>
  /// A wizard page to display selectable network adapters.
  /// </summary>
  public class NetworkAdapterSelectionWizardPage :
    NetworkAdapterSelectionControl, IWizardInhibitNextPage, IWizardPane, IHelpIDSupporter
  {
    private torneTec.PlatformManagement.Automation.IPmNetworkAdapters m_AvailableAdapters;

    /// <summary>
    /// Initializes a new instance of the <see cref="NetworkAdapterSelectionWizardPage"/>
    /// class.
    /// </summary>
    /// <param name="availableAdapters">List with available network adapters.</param>
    public NetworkAdapterSelectionWizardPage(torneTec.PlatformManagement.Automation.IPmNetworkAdapters availableAdapters)
    {
      // Only stored here; the rows are built in PaneEntered.
      this.m_AvailableAdapters = availableAdapters;
    }

    #region IWizardInhibitNextPage Members

    /// <summary>
    /// Gets a value indicating whether a switch to the next wizard page is allowed.
    /// </summary>
    public bool IsSwitchToNextPageAllowed
    {
      get 
      {
        // Asking whether Next is allowed also commits the choice: the selected adapter is applied
        // through Select().
        torneTec.PlatformManagement.Automation.IPmNetworkAdapter adap= this.GetSelectedAdapter();
        if (adap != null)
        {
          adap.Select();
        }

        // Never blocks the wizard, even when no adapter is selected.
        return true;
      }
    }

    #endregion

    #region IWizardPane Members
    public void PaneEntered()
    {
      // The rows are rebuilt each time the page is entered, so the shown selection follows what
      // InitData marks.
      this.InitData(m_AvailableAdapters);
    }
    public void PaneLeft()
    {

    }
    public void WizardCanceled()
    {
    }
    public void WizardFinished()
    {
    }
    #endregion

    #region object methods
    public override string ToString()
    {
      return slf.NETWORK_ADAPTER_name;
    }
    #endregion

    #region IHelpIDSupporter Members

    public int HelpID
    {
      get { return (int)HelpId.HID_NETWORK_ADAPTER_WP; }
    }
    #endregion
  }
}
