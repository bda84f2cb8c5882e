using System;
using System.Drawing.Design;
using System.ComponentModel;
using System.Windows.Forms;
using torneTec.PlatformManagement.Automation;

namespace torneTec.PlatformObjects
{
	/// <summary>
	/// Shows a modal dialog for choosing the network adapter of an IPmNetworkAdapters property.
	/// </summary>
	public class NetworkAdapterSelectionUITypeEditor : System.Drawing.Design.UITypeEditor
	{
		private DeviceExtensionBase m_Device;

		/// <summary>
		/// Edits the specified object's value using the editor style indicated by the 
		/// GetEditStyle method of System.Drawing.Design.UITypeEditor.
		/// </summary>
		/// <param name="context">An ITypeDescriptorContext that can be used to gain additional context 
		/// information.
		/// </param>
		/// <param name="provider">An IServiceProvider that this editor can use to obtain services.</param>
		/// <param name="value">The object to edit.</param>
		/// <returns>
		/// The new value of the object. If the value of the object has not changed, this should return 
		/// the same object it was passed.
		/// </returns>
		public override object EditValue(System.ComponentModel.ITypeDescriptorContext context, System.IServiceProvider provider, object value)
		{
			// A multi-selection in the property grid supplies an object array; the first
			// DeviceExtensionBase in it becomes the help target. A single selected object is not
			// an array, so m_Device keeps its earlier value.
			object [] attributes = context.Instance as object[];
			if (attributes != null)
			{
				foreach (object attribute in attributes)
				{
					if (attribute is DeviceExtensionBase)
					{
						m_Device = (DeviceExtensionBase)attribute;
						break;
					}
				}
			}

			IPmNetworkAdapters adapters = value as IPmNetworkAdapters;
			if (adapters != null)
			{
				NetworkAdapterSelectionDialog dlg = new NetworkAdapterSelectionDialog(adapters);
				dlg.HelpRequested += new HelpEventHandler(OnHelpRequested);
				DialogResult result = dlg.ShowDialog();
				// Detaching here keeps the editor from receiving help events from this dialog
				// after it closes.
				dlg.HelpRequested -= new HelpEventHandler(OnHelpRequested);
				if (result == DialogResult.OK)
				{
					NetworkAdapter netAdapter = dlg.GetSelectedAdapter() as NetworkAdapter;
					if (netAdapter != null)
					{
						netAdapter.Select();
					}
				}
				dlg.Dispose();
			}

			// The same object is always returned, so the grid sees no value change; the selection
			// takes effect through Select() on the adapter itself.
			return value;
		}

		/// <summary>
		/// Gets the editor style used by the EditValue method.
		/// </summary>
		/// <param name="context">An ITypeDescriptorContext that can be used to gain additional context information.</param>
		/// <returns>
		/// A System.Drawing.Design.UITypeEditorEditStyle value that indicates the style of editor used by 
		/// EditValue. If the UITypeEditor does not support this method, then GetEditStyle will return 
		/// System.Drawing.Design.UITypeEditorEditStyle.None.
		/// </returns>
		public override UITypeEditorEditStyle GetEditStyle(System.ComponentModel.ITypeDescriptorContext context)
		{
			return UITypeEditorEditStyle.Modal;
		}
		
		/// <summary>
		/// Runs only when m_Device was found by EditValue; without a device the help request is
		/// left untouched.
		/// </summary>
		private void OnHelpRequested(object sender, HelpEventArgs e)
		{
			if (m_Device != null)
			{
				IntPtr hWnd = IntPtr.Zero;
				Form dlg = sender as Form;
				if (dlg != null)
				{
					hWnd = dlg.Handle;
				}
				
				HelpIdEventArgs helpArgs = e as HelpIdEventArgs;
				if (helpArgs != null)
				{
					m_Device.DisplayHelpMessage("", helpArgs.HelpId, hWnd);
					helpArgs.Handled = true;
				}
				else
				{
					// Plain help requests without a help id are marked unhandled so default help
					// handling still applies.
					e.Handled = false;
				}
			}
		}

	}
}
