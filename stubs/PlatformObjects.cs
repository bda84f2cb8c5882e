// Stand-in for shared parts of the host framework's platform objects: the general settings of a
// calibration platform, the recent network clients list (kept per platform type in a file of the
// user's application data) with its helpers and property grid editor, and the selection grid.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Design;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using torneTec.InterfaceDefinitions.PlatformManagement.Internal;
using torneTec.PlatformManagement.Automation;

namespace torneTec.PlatformObjects.Common
{
    /// <summary>General settings every calibration platform has.</summary>
    public class CalibrationPlatformGeneralSettings : INotifyPropertyChanged
    {
        private bool m_ConfirmAutomaticPageSwitch = true;
        private bool m_VerifyPageConsistency = true;
        private InitialPageType m_InitialPage;
        private bool m_CrossRead;
        private OnlineCalibrationBehavior m_StartOnlineCalibrationBehavior;
        private OnlineCalibrationBehavior m_ResumeOnlineCalibrationBehavior;
        private AutomaticReconnectBehavior m_AutomaticReconnectBehavior;
        private bool m_DisplayStatusInformation = true;
        private bool m_EnablePlatform = true;
        private bool m_EnableResynchronizePlatform;
        private bool m_ModelIsExecutedInRealTime;

        public CalibrationPlatformGeneralSettings(DeviceExtensionBase platform)
        {
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public bool ConfirmAutomaticPageSwitch { get { return m_ConfirmAutomaticPageSwitch; } set { Set(ref m_ConfirmAutomaticPageSwitch, value); } }
        public bool VerifyPageConsistency { get { return m_VerifyPageConsistency; } set { Set(ref m_VerifyPageConsistency, value); } }
        public InitialPageType InitialPage { get { return m_InitialPage; } set { Set(ref m_InitialPage, value); } }
        public bool CrossRead { get { return m_CrossRead; } set { Set(ref m_CrossRead, value); } }
        public bool DisplayStatusInformation { get { return m_DisplayStatusInformation; } set { Set(ref m_DisplayStatusInformation, value); } }
        public bool EnablePlatform { get { return m_EnablePlatform; } set { Set(ref m_EnablePlatform, value); } }
        public bool EnableResynchronizePlatform { get { return m_EnableResynchronizePlatform; } set { Set(ref m_EnableResynchronizePlatform, value); } }
        public bool ModelIsExecutedInRealTime { get { return m_ModelIsExecutedInRealTime; } set { Set(ref m_ModelIsExecutedInRealTime, value); } }
        public AutomaticReconnectBehavior AutomaticReconnectBehavior { get { return m_AutomaticReconnectBehavior; } set { Set(ref m_AutomaticReconnectBehavior, value); } }

        public OnlineCalibrationBehavior StartOnlineCalibrationBehavior { get { return m_StartOnlineCalibrationBehavior; } set { Set(ref m_StartOnlineCalibrationBehavior, value); } }
        public OnlineCalibrationBehavior ResumeOnlineCalibrationBehavior { get { return m_ResumeOnlineCalibrationBehavior; } set { Set(ref m_ResumeOnlineCalibrationBehavior, value); } }

        /// <summary>A calibration platform starts by downloading to or uploading from the ECU.</summary>
        public bool SupportsStartOnlineCalibrationBehavior(OnlineCalibrationBehavior behavior)
        {
            return behavior == OnlineCalibrationBehavior.DownloadToECU || behavior == OnlineCalibrationBehavior.UploadFromECU;
        }

        /// <summary>Resuming may also compare the pages first.</summary>
        public bool SupportsResumeOnlineCalibrationBehavior(OnlineCalibrationBehavior behavior)
        {
            return Enum.IsDefined(typeof(OnlineCalibrationBehavior), behavior);
        }

        /// <summary>Tells the property grid that a property has a new value.</summary>
        protected void UpdateGridProperty(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        private void Set<T>(ref T field, T value, [CallerMemberName] string propertyName = null)
        {
            field = value;
            UpdateGridProperty(propertyName);
        }
    }
}

namespace torneTec.InterfaceDefinitions.PlatformManagement.Internal
{
    /// <summary>An object whose address property offers the recently used network clients.</summary>
    public interface IRecentNetworkClients
    {
        List<string> RecentNetworkClients { get; set; }
    }
}

namespace torneTec.PlatformManagement.Foundation.Utils
{
    public static class NetworkClientsHelper
    {
        /// <summary>Trims the name; true if it is an IP address or a valid host name.</summary>
        public static bool IsValidIpAddressOrHostName(ref string name)
        {
            name = (name ?? "").Trim();
            return Uri.CheckHostName(name) != UriHostNameType.Unknown;
        }
    }

    /// <summary>The recent network clients of each entry, newest first, in the user's configuration data.</summary>
    public static class RecentNetworkClientsUCDHelper
    {
        private static string GetFile(string entryName)
        {
            return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData),
                "torneTec", "RecentNetworkClients", entryName + ".txt");
        }

        public static List<string> ReadRecentNetworkClientsFromUCD(string entryName)
        {
            string file = GetFile(entryName);
            return File.Exists(file) ? File.ReadAllLines(file).Where(l => l.Length > 0).ToList() : new List<string>();
        }

        public static void WriteRecentNetworkClientsToUCD(List<string> clients, string entryName)
        {
            string file = GetFile(entryName);
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            File.WriteAllLines(file, clients);
        }

        public static void AddToRecentNetworkClientsInUCD(string client, string entryName)
        {
            List<string> clients = ReadRecentNetworkClientsFromUCD(entryName);
            clients.Remove(client);
            clients.Insert(0, client);
            WriteRecentNetworkClientsToUCD(clients, entryName);
        }
    }
}

namespace torneTec.PlatformObjects.UITypeEditors
{
    /// <summary>Drops down the recent network clients of the edited object; a pick becomes the value.</summary>
    public class RecentNetworkClientsTypeEditor : UITypeEditor
    {
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            return UITypeEditorEditStyle.DropDown;
        }

        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            IRecentNetworkClients clients = context?.Instance as IRecentNetworkClients;
            IWindowsFormsEditorService service = provider?.GetService(typeof(IWindowsFormsEditorService)) as IWindowsFormsEditorService;
            if (clients == null || service == null)
            {
                return value;
            }
            ListBox list = new ListBox { BorderStyle = BorderStyle.None };
            list.Items.AddRange(clients.RecentNetworkClients.ToArray());
            list.Click += (sender, e) => service.CloseDropDown();
            service.DropDownControl(list);
            return list.SelectedItem ?? value;
        }
    }
}

namespace torneTec.PlatformObjects.Controls
{
    /// <summary>A read-only grid in which exactly one whole row is selected.</summary>
    public class CheckSelectionDataGridView : DataGridView
    {
        public CheckSelectionDataGridView()
        {
            ReadOnly = true;
            MultiSelect = false;
            AllowUserToAddRows = false;
            AllowUserToDeleteRows = false;
            RowHeadersVisible = false;
            SelectionMode = DataGridViewSelectionMode.FullRowSelect;
        }

        /// <summary>Index of the selected row; 0 while none is selected.</summary>
        public int SelectedRow
        {
            get { return SelectedRows.Count > 0 ? SelectedRows[0].Index : 0; }
            set
            {
                ClearSelection();
                Rows[value].Selected = true;
            }
        }
    }
}
