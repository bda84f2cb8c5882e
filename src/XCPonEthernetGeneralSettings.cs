/*
 * Exposes the settings of an XCP-on-Ethernet platform in two ways: to a property grid through two
 * properties, and to COM automation clients through explicit members of
 * IPmXCPonEthernetGeneralSettings. The two grid properties turn a bool into an integer device
 * property on the typed platform reference, and they refresh the grid after each write. The
 * automation members use the shared STAInvoker to move calls onto the thread it expects. On that
 * thread they run inside an AutomationFlag scope and forward to inherited members. Their setters
 * first read a configuration lock, which is stored as AppDomain data under a fixed key.
 */
namespace torneTec.PlatformObjects
{
    using System;
    using System.Runtime.InteropServices;
    using torneTec.Common.Automation;
    using torneTec.PlatformManagement.Automation;
    using torneTec.Visualization;
    using torneTec.Visualization.PropertyGrid;
    using torneTec.PlatformObjects.Common;

    /// <summary>
    /// Contains all general settings of a platform.
    /// </summary>
    [ClassInterface(ClassInterfaceType.AutoDispatch)]
    [ComVisible(true)]
    [ComDefaultInterface(typeof(IPmXCPonEthernetGeneralSettings))]
    public partial class XCPonEthernetGeneralSettings : CalibrationPlatformGeneralSettings, IPmXCPonEthernetGeneralSettings
    {             
        /// <summary>
        /// Holds the STAInvoker
        /// </summary>
        private STAInvoker m_STAInvoker = new STAInvoker();

        /// <summary>
        /// Holds the platform
        /// </summary>
        private XcpOnEthernetPlatform m_platform = null;

        /// <summary>
        /// Initializes a new instance of the XCPonEthernetGeneralSettings class.
        /// </summary>
        /// <param name="platform">Reference to the platform object.</param>
        public XCPonEthernetGeneralSettings(DeviceExtensionBase platform)
            : base(platform)
        {
            // The hard cast requires the platform to be an XcpOnEthernetPlatform, and any other
            // DeviceExtensionBase makes the constructor throw InvalidCastException. The base class
            // gets the same object untyped, and this typed field is the one the grid properties
            // use for device property access.
            this.m_platform = (XcpOnEthernetPlatform)platform;
        }

        /// <summary>
        /// Get/Set the offline synchronisation.
        /// </summary>
        [LocalizableDisplayName("ETH_OFFLINE_SYNCHRONISATION_NAME", "torneTec.PlatformObjects.Properties.Resources", "torneTec.Platform.XcpOnEthernetDeviceExtension")]
        [LocalizableDescription("ETH_OFFLINE_SYNCHRONISATION_DESCRIPTION", "torneTec.PlatformObjects.Properties.Resources", "torneTec.Platform.XcpOnEthernetDeviceExtension")]
        [DependencyInvokeBindingAttribute("ConnectionState", ConnectionState.Connected)]
        [HelpID(0x0300F010)]
        [SortOrder(-10)]
        public bool OfflineSynchronisation
        {
            // Reads the raw synchronisation type from the device and turns it into a flag. Only
            // the stored value 2 counts as offline synchronisation, so 1, 0 or any other number
            // reads back as false.
            get
            {
                object buffer;

                // GetDevicePropertyValue returns its success as a bool and hands the value back
                // boxed. That success flag goes to EvalBool before the value is looked at.
                bool result = m_platform.GetDevicePropertyValue("SynchronisationTyp", out buffer);
                m_platform.EvalBool(result);

                // The unboxing cast needs the device to return a boxed int. For example, a stored
                // 2 gives true and a stored 1 gives false.
                if ((int)buffer == 2)
                {
                    return true;
                }

                return false;
            }

            // The setter writes only 1 or 2, so a value set here reads back unchanged through the
            // getter: false stores 1 and true stores 2.
            set
            {
                int buffer = 1;
                // The connection-state check runs before the value is built and written, so
                // whatever it enforces happens while the device property still holds its old
                // value.
                m_platform.CheckDeviceStateDisconnected();

                if (value == true)
                {
                    buffer = 2;
                }

                // The key has to match the one the getter reads, spelling included
                // ("SynchronisationTyp"), or reads and writes would go to different device
                // properties.
                bool result = m_platform.SetDevicePropertyValue("SynchronisationTyp", buffer);
                m_platform.EvalBool(result);

                // The string names this property for the grid update. It has to be changed along
                // with the property name if the property is renamed.
                UpdateGridProperty("OfflineSynchronisation");
            }
        }

        /// <summary>
        /// Gets or sets whether the device is started unplugged.
        /// </summary>
        [LocalizableDisplayName("XCP_START_UNPLUGGED_NAME", "torneTec.PlatformObjects.Properties.Resources", "torneTec.Platform.XcpOnEthernetDeviceExtension")]
        [LocalizableDescription("XCP_START_UNPLUGGED_DESCRIPTION", "torneTec.PlatformObjects.Properties.Resources", "torneTec.Platform.XcpOnEthernetDeviceExtension")]
        [DependencyInvokeBindingAttribute("ConnectionState", ConnectionState.Connected)]
        [HelpID(0x0300F011)]
        [SortOrder(-20)]
        public bool StartUnplugged
        {
            // Unlike the synchronisation flag, this flag uses 1 for true, so 0 or any other stored
            // number reads back as false.
            get
            {
                object buffer;

                // Uses the same order as OfflineSynchronisation (read, then evaluate success), but
                // on the separate StartUnplugged device property.
                bool result = m_platform.GetDevicePropertyValue("StartUnplugged", out buffer);
                m_platform.EvalBool(result);

                // This cast also expects a boxed int. A stored 1 gives true and a stored 0 gives
                // false.
                if ((int)buffer == 1)
                {
                    return true;
                }

                return false;
            }

            // Writes 0 for false and 1 for true, which is the pair the getter decodes.
            set
            {
                int buffer = 0;
                // The state check comes before the write here too, the same as in the other grid
                // property.
                m_platform.CheckDeviceStateDisconnected();

                if (value == true)
                {
                    buffer = 1;
                }

                bool result = m_platform.SetDevicePropertyValue("StartUnplugged", buffer);
                m_platform.EvalBool(result);

                // The grid is refreshed only after EvalBool has been given the write result.
                UpdateGridProperty("StartUnplugged");
            }
        }

        /// <summary>
        /// Gets or sets confirmation whether a page switch is allowed. Only valid after the start of online calibration.
        /// </summary>
        [CLSCompliant(false)]
        bool IPmXCPonEthernetGeneralSettings.ConfirmAutomaticPageSwitch
        {
            // This and the other explicit members can be reached only through an
            // IPmXCPonEthernetGeneralSettings reference, which is how COM clients use the object.
            // Each of them follows the same two-branch dispatch shown here.
            get
            {
                // When InvokeRequired is true, the work is handed to the STAInvoker instead of
                // being done on the calling thread.
                if (m_STAInvoker.InvokeRequired)
                {
                    // The delegate is bound by name to this same accessor, so the string must be
                    // the full interface-qualified accessor name. Delegate.CreateDelegate throws
                    // ArgumentException if no method with that name and signature exists, so
                    // renaming the interface, its namespace or the property also means updating
                    // this string.
                    STAInvoker.STACallWrapper<bool> d = (STAInvoker.STACallWrapper<bool>)Delegate.CreateDelegate(
                        typeof(STAInvoker.STACallWrapper<bool>), this, "torneTec.PlatformManagement.Automation.IPmXCPonEthernetGeneralSettings.get_ConfirmAutomaticPageSwitch");
                    // Call returns the bool that the delegate reads. The delegate
                    // runs this accessor again, and the else branch does the actual read once
                    // InvokeRequired is false.
                    return m_STAInvoker.Call(d);
                }
                else
                {
                    // The AutomationFlag lives only as long as the using block and is disposed
                    // even when the inner access throws.
                    using (new AutomationFlag(true))
                    {
                        // Inside the class this name resolves to the inherited public property and
                        // not to the explicit interface member, so this line does not recurse.
                        return this.ConfirmAutomaticPageSwitch;
                    }
                }
            }

            // Setters use the same thread hand-off as the getter and add a configuration lock
            // check before the value is changed.
            set
            {
                if (m_STAInvoker.InvokeRequired)
                {
                    // STACallWrapperVoid is the delegate form for calls with no result. The new
                    // value is passed to Call as the argument for the setter when it runs again.
                    STAInvoker.STACallWrapperVoid<bool> d = (STAInvoker.STACallWrapperVoid<bool>)Delegate.CreateDelegate(
                        typeof(STAInvoker.STACallWrapperVoid<bool>), this, "torneTec.PlatformManagement.Automation.IPmXCPonEthernetGeneralSettings.set_ConfirmAutomaticPageSwitch");
                    m_STAInvoker.Call(d, value);
                }
                else
                {
                    using (new AutomationFlag(true))
                    {
                        // The lock is shared through AppDomain data under a fixed key, so any code
                        // in the same application domain can set it. This code expects a two-item
                        // object array: a bool and a message.
                        object[] configurationAllowed = AppDomain.CurrentDomain.GetData("torneTec.PlatformManagement.Automation.ConfigurationAllowed")
                            as object[]; 
                        // The lock applies only when the data is an array of exactly two items
                        // whose first item is the boolean false. A missing entry, a different
                        // length, a first item that is not a bool, or true all let the write go
                        // through.
                        if (configurationAllowed != null && 
                            configurationAllowed.Length == 2 && 
                            configurationAllowed[0] is Boolean && !(bool)configurationAllowed[0])
                        {
                            // Even when locked, the setter throws only if the second item is a
                            // string. For example, {false, "Locked"} throws with the message
                            // Locked, while {false, null} falls through and the value is still
                            // assigned.
                            string msg = configurationAllowed[1] as string;
                            if (msg != null)
                            {
                                throw new InvalidOperationException(msg);
                            }
                        }

                        // This assignment to the inherited property runs only when no lock
                        // exception was thrown.
                        this.ConfirmAutomaticPageSwitch = value;
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets whether the Page Consistency shall be checked while write the page consistent group.
        /// </summary>
        [CLSCompliant(false)]
        bool IPmXCPonEthernetGeneralSettings.VerifyPageConsistency
        {
            // Uses the same dispatch as ConfirmAutomaticPageSwitch and forwards to the inherited
            // VerifyPageConsistency.
            get
            {
                if (m_STAInvoker.InvokeRequired)
                {
                    // Only the property part of the bound name changes between accessors. It must
                    // be get_VerifyPageConsistency for the delegate to come back to this getter.
                    STAInvoker.STACallWrapper<bool> d = (STAInvoker.STACallWrapper<bool>)Delegate.CreateDelegate(
                        typeof(STAInvoker.STACallWrapper<bool>), this, "torneTec.PlatformManagement.Automation.IPmXCPonEthernetGeneralSettings.get_VerifyPageConsistency");
                    return m_STAInvoker.Call(d);
                }
                else
                {
                    using (new AutomationFlag(true))
                    {
                        return this.VerifyPageConsistency;
                    }
                }
            }

            // The lock check below is a copy of the one in ConfirmAutomaticPageSwitch. A change to
            // the lock's format has to be made in all eight interface setters.
            set
            {
                if (m_STAInvoker.InvokeRequired)
                {
                    STAInvoker.STACallWrapperVoid<bool> d = (STAInvoker.STACallWrapperVoid<bool>)Delegate.CreateDelegate(
                        typeof(STAInvoker.STACallWrapperVoid<bool>), this, "torneTec.PlatformManagement.Automation.IPmXCPonEthernetGeneralSettings.set_VerifyPageConsistency");
                    m_STAInvoker.Call(d, value);
                }
                else
                {
                    using (new AutomationFlag(true))
                    {
                        // The lock data is read again on every set, so a lock placed or lifted
                        // between two calls takes effect on the next call.
                        object[] configurationAllowed = AppDomain.CurrentDomain.GetData("torneTec.PlatformManagement.Automation.ConfigurationAllowed")
                            as object[];
                        if (configurationAllowed != null &&
                            configurationAllowed.Length == 2 &&
                            configurationAllowed[0] is Boolean && !(bool)configurationAllowed[0])
                        {
                            string msg = configurationAllowed[1] as string;
                            if (msg != null)
                            {
                                throw new InvalidOperationException(msg);
                            }
                        }

                        // Runs only after the lock check has passed.
                        this.VerifyPageConsistency = value;
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets the initial page to be activated after online calibration start.
        /// </summary>
        [CLSCompliant(false)]
        InitialPageType IPmXCPonEthernetGeneralSettings.InitialPage
        {
            // Same pattern, but the result is an enum: the wrapper and delegate are typed with
            // InitialPageType instead of bool.
            get
            {
                if (m_STAInvoker.InvokeRequired)
                {
                    STAInvoker.STACallWrapper<InitialPageType> d = (STAInvoker.STACallWrapper<InitialPageType>)Delegate.CreateDelegate(
                        typeof(STAInvoker.STACallWrapper<InitialPageType>), this, "torneTec.PlatformManagement.Automation.IPmXCPonEthernetGeneralSettings.get_InitialPage");
                    return m_STAInvoker.Call(d);
                }
                else
                {
                    using (new AutomationFlag(true))
                    {
                        return this.InitialPage;
                    }
                }
            }

            // Marshals the new page choice like the bool setters do. The enum value is handed on
            // as given, with no range check.
            set
            {
                if (m_STAInvoker.InvokeRequired)
                {
                    // The wrapper's type argument has to match the setter's parameter type, or
                    // CreateDelegate cannot bind to set_InitialPage.
                    STAInvoker.STACallWrapperVoid<InitialPageType> d = (STAInvoker.STACallWrapperVoid<InitialPageType>)Delegate.CreateDelegate(
                        typeof(STAInvoker.STACallWrapperVoid<InitialPageType>), this, "torneTec.PlatformManagement.Automation.IPmXCPonEthernetGeneralSettings.set_InitialPage");
                    m_STAInvoker.Call(d, value);
                }
                else
                {
                    using (new AutomationFlag(true))
                    {
                        // Same four-part lock test as in the other setters.
                        object[] configurationAllowed = AppDomain.CurrentDomain.GetData("torneTec.PlatformManagement.Automation.ConfigurationAllowed")
                            as object[];
                        if (configurationAllowed != null &&
                            configurationAllowed.Length == 2 &&
                            configurationAllowed[0] is Boolean && !(bool)configurationAllowed[0])
                        {
                            string msg = configurationAllowed[1] as string;
                            if (msg != null)
                            {
                                throw new InvalidOperationException(msg);
                            }
                        }

                        // The value goes to the inherited InitialPage only when no lock exception
                        // was raised.
                        this.InitialPage = value;
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets whether Cross Read shall be enabled (if possible)
        /// </summary>
        [CLSCompliant(false)]
        bool IPmXCPonEthernetGeneralSettings.CrossRead
        {
            // Reads the cross-read option the same way ConfirmAutomaticPageSwitch reads its flag.
            get
            {
                if (m_STAInvoker.InvokeRequired)
                {
                    STAInvoker.STACallWrapper<bool> d = (STAInvoker.STACallWrapper<bool>)Delegate.CreateDelegate(
                        typeof(STAInvoker.STACallWrapper<bool>), this, "torneTec.PlatformManagement.Automation.IPmXCPonEthernetGeneralSettings.get_CrossRead");
                    return m_STAInvoker.Call(d);
                }
                else
                {
                    using (new AutomationFlag(true))
                    {
                        return this.CrossRead;
                    }
                }
            }

            // Writes the cross-read option through the thread hand-off and the lock check.
            set
            {
                if (m_STAInvoker.InvokeRequired)
                {
                    STAInvoker.STACallWrapperVoid<bool> d = (STAInvoker.STACallWrapperVoid<bool>)Delegate.CreateDelegate(
                        typeof(STAInvoker.STACallWrapperVoid<bool>), this, "torneTec.PlatformManagement.Automation.IPmXCPonEthernetGeneralSettings.set_CrossRead");
                    m_STAInvoker.Call(d, value);
                }
                else
                {
                    using (new AutomationFlag(true))
                    {
                        // An entry at this key that is not an object array does not lock anything,
                        // because the "as" cast yields null.
                        object[] configurationAllowed = AppDomain.CurrentDomain.GetData("torneTec.PlatformManagement.Automation.ConfigurationAllowed")
                            as object[];
                        if (configurationAllowed != null &&
                            configurationAllowed.Length == 2 &&
                            configurationAllowed[0] is Boolean && !(bool)configurationAllowed[0])
                        {
                            string msg = configurationAllowed[1] as string;
                            if (msg != null)
                            {
                                throw new InvalidOperationException(msg);
                            }
                        }

                        // Goes to the inherited CrossRead.
                        this.CrossRead = value;
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets the Behavior of Online Calibration at start.
        /// </summary>
        [CLSCompliant(false)]
        OnlineCalibrationBehavior IPmXCPonEthernetGeneralSettings.StartOnlineCalibrationBehavior
        {
            // Gives the start behavior to automation clients with the same two-branch dispatch,
            // typed with OnlineCalibrationBehavior.
            get
            {
                if (m_STAInvoker.InvokeRequired)
                {
                    STAInvoker.STACallWrapper<OnlineCalibrationBehavior> d = (STAInvoker.STACallWrapper<OnlineCalibrationBehavior>)Delegate.CreateDelegate(
                        typeof(STAInvoker.STACallWrapper<OnlineCalibrationBehavior>), this, "torneTec.PlatformManagement.Automation.IPmXCPonEthernetGeneralSettings.get_StartOnlineCalibrationBehavior");
                    return m_STAInvoker.Call(d);
                }
                else
                {
                    using (new AutomationFlag(true))
                    {
                        return this.StartOnlineCalibrationBehavior;
                    }
                }
            }

            // The setter does not ask SupportsStartOnlineCalibrationBehavior first, so a behavior
            // can be stored even when that query would return false.
            set
            {
                if (m_STAInvoker.InvokeRequired)
                {
                    STAInvoker.STACallWrapperVoid<OnlineCalibrationBehavior> d = (STAInvoker.STACallWrapperVoid<OnlineCalibrationBehavior>)Delegate.CreateDelegate(
                        typeof(STAInvoker.STACallWrapperVoid<OnlineCalibrationBehavior>), this, "torneTec.PlatformManagement.Automation.IPmXCPonEthernetGeneralSettings.set_StartOnlineCalibrationBehavior");
                    m_STAInvoker.Call(d, value);
                }
                else
                {
                    using (new AutomationFlag(true))
                    {
                        // Lock test identical to the others: a boolean false first item plus a
                        // string message blocks the write.
                        object[] configurationAllowed = AppDomain.CurrentDomain.GetData("torneTec.PlatformManagement.Automation.ConfigurationAllowed")
                            as object[];
                        if (configurationAllowed != null &&
                            configurationAllowed.Length == 2 &&
                            configurationAllowed[0] is Boolean && !(bool)configurationAllowed[0])
                        {
                            string msg = configurationAllowed[1] as string;
                            if (msg != null)
                            {
                                throw new InvalidOperationException(msg);
                            }
                        }

                        // Forwards to the inherited StartOnlineCalibrationBehavior.
                        this.StartOnlineCalibrationBehavior = value;
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets the Behavior of Online Calibration at resume.
        /// </summary>
        [CLSCompliant(false)]
        OnlineCalibrationBehavior IPmXCPonEthernetGeneralSettings.ResumeOnlineCalibrationBehavior
        {
            // Same as the start behavior getter, but for the behavior used when online calibration
            // resumes.
            get
            {
                if (m_STAInvoker.InvokeRequired)
                {
                    STAInvoker.STACallWrapper<OnlineCalibrationBehavior> d = (STAInvoker.STACallWrapper<OnlineCalibrationBehavior>)Delegate.CreateDelegate(
                        typeof(STAInvoker.STACallWrapper<OnlineCalibrationBehavior>), this, "torneTec.PlatformManagement.Automation.IPmXCPonEthernetGeneralSettings.get_ResumeOnlineCalibrationBehavior");
                    return m_STAInvoker.Call(d);
                }
                else
                {
                    using (new AutomationFlag(true))
                    {
                        return this.ResumeOnlineCalibrationBehavior;
                    }
                }
            }

            // Like the start behavior setter, this does not check the value with
            // SupportsResumeOnlineCalibrationBehavior.
            set
            {
                if (m_STAInvoker.InvokeRequired)
                {
                    STAInvoker.STACallWrapperVoid<OnlineCalibrationBehavior> d = (STAInvoker.STACallWrapperVoid<OnlineCalibrationBehavior>)Delegate.CreateDelegate(
                        typeof(STAInvoker.STACallWrapperVoid<OnlineCalibrationBehavior>), this, "torneTec.PlatformManagement.Automation.IPmXCPonEthernetGeneralSettings.set_ResumeOnlineCalibrationBehavior");
                    m_STAInvoker.Call(d, value);
                }
                else
                {
                    using (new AutomationFlag(true))
                    {
                        // Lock data is read per call under the same shared key.
                        object[] configurationAllowed = AppDomain.CurrentDomain.GetData("torneTec.PlatformManagement.Automation.ConfigurationAllowed")
                            as object[];
                        if (configurationAllowed != null &&
                            configurationAllowed.Length == 2 &&
                            configurationAllowed[0] is Boolean && !(bool)configurationAllowed[0])
                        {
                            string msg = configurationAllowed[1] as string;
                            if (msg != null)
                            {
                                throw new InvalidOperationException(msg);
                            }
                        }

                        // Reaches the inherited ResumeOnlineCalibrationBehavior only when the lock
                        // allows it.
                        this.ResumeOnlineCalibrationBehavior = value;
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets the Behavior of what happens after a reconnect.
        /// </summary>
        [CLSCompliant(false)]
        AutomaticReconnectBehavior IPmXCPonEthernetGeneralSettings.AutomaticReconnectBehavior
        {
            // The interface property has the same name as its enum type and the inherited
            // property. In the else branch, this.AutomaticReconnectBehavior means the inherited
            // property.
            get
            {
                if (m_STAInvoker.InvokeRequired)
                {
                    STAInvoker.STACallWrapper<AutomaticReconnectBehavior> d = (STAInvoker.STACallWrapper<AutomaticReconnectBehavior>)Delegate.CreateDelegate(
                        typeof(STAInvoker.STACallWrapper<AutomaticReconnectBehavior>), this, "torneTec.PlatformManagement.Automation.IPmXCPonEthernetGeneralSettings.get_AutomaticReconnectBehavior");
                    return m_STAInvoker.Call(d);
                }
                else
                {
                    using (new AutomationFlag(true))
                    {
                        return this.AutomaticReconnectBehavior;
                    }
                }
            }

            // Sets the reconnect behavior with the same hand-off and lock check as the other
            // setters.
            set
            {
                if (m_STAInvoker.InvokeRequired)
                {
                    STAInvoker.STACallWrapperVoid<AutomaticReconnectBehavior> d = (STAInvoker.STACallWrapperVoid<AutomaticReconnectBehavior>)Delegate.CreateDelegate(
                        typeof(STAInvoker.STACallWrapperVoid<AutomaticReconnectBehavior>), this, "torneTec.PlatformManagement.Automation.IPmXCPonEthernetGeneralSettings.set_AutomaticReconnectBehavior");
                    m_STAInvoker.Call(d, value);
                }
                else
                {
                    using (new AutomationFlag(true))
                    {
                        // A message-bearing false lock stops the write here as well.
                        object[] configurationAllowed = AppDomain.CurrentDomain.GetData("torneTec.PlatformManagement.Automation.ConfigurationAllowed")
                            as object[];
                        if (configurationAllowed != null &&
                            configurationAllowed.Length == 2 &&
                            configurationAllowed[0] is Boolean && !(bool)configurationAllowed[0])
                        {
                            string msg = configurationAllowed[1] as string;
                            if (msg != null)
                            {
                                throw new InvalidOperationException(msg);
                            }
                        }

                        // The assignment goes to the inherited AutomaticReconnectBehavior.
                        this.AutomaticReconnectBehavior = value;
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets whether additionals status informations shall be collected (Automation Client)
        /// </summary>
        [CLSCompliant(false)]
        bool IPmXCPonEthernetGeneralSettings.DisplayStatusInformation
        {
            // Reads the status information option through the same dispatch.
            get
            {
                if (m_STAInvoker.InvokeRequired)
                {
                    STAInvoker.STACallWrapper<bool> d = (STAInvoker.STACallWrapper<bool>)Delegate.CreateDelegate(
                        typeof(STAInvoker.STACallWrapper<bool>), this, "torneTec.PlatformManagement.Automation.IPmXCPonEthernetGeneralSettings.get_DisplayStatusInformation");
                    return m_STAInvoker.Call(d);
                }
                else
                {
                    using (new AutomationFlag(true))
                    {
                        return this.DisplayStatusInformation;
                    }
                }
            }

            // The last of the eight interface setters, each of which has its own copy of the lock
            // check.
            set
            {
                if (m_STAInvoker.InvokeRequired)
                {
                    STAInvoker.STACallWrapperVoid<bool> d = (STAInvoker.STACallWrapperVoid<bool>)Delegate.CreateDelegate(
                        typeof(STAInvoker.STACallWrapperVoid<bool>), this, "torneTec.PlatformManagement.Automation.IPmXCPonEthernetGeneralSettings.set_DisplayStatusInformation");
                    m_STAInvoker.Call(d, value);
                }
                else
                {
                    using (new AutomationFlag(true))
                    {
                        // Lock test as in the other setters. An array of any length other than two
                        // is ignored.
                        object[] configurationAllowed = AppDomain.CurrentDomain.GetData("torneTec.PlatformManagement.Automation.ConfigurationAllowed")
                            as object[];
                        if (configurationAllowed != null &&
                            configurationAllowed.Length == 2 &&
                            configurationAllowed[0] is Boolean && !(bool)configurationAllowed[0])
                        {
                            string msg = configurationAllowed[1] as string;
                            if (msg != null)
                            {
                                throw new InvalidOperationException(msg);
                            }
                        }

                        // Goes to the inherited DisplayStatusInformation.
                        this.DisplayStatusInformation = value;
                    }
                }
            }
        }

        /// <summary>
        /// Allows the caller to verify, if passed behavior values for online calibration start are 
        /// possible for this platform.
        /// </summary>
        /// <param name="behavior">behavior values to check</param>
        /// <returns>true, if the combination of behavior values is possible 
        /// (this does not necessarily mean, that this combination is sensible)</returns>
        [CLSCompliant(false)]
        bool IPmXCPonEthernetGeneralSettings.SupportsStartOnlineCalibrationBehavior(OnlineCalibrationBehavior behavior)
        {
            // This query uses the same thread hand-off. Because it changes nothing, it has no
            // configuration lock check.
            if (m_STAInvoker.InvokeRequired)
            {
                // The two-argument wrapper lists the return type first and the parameter type
                // second, matching a bool method that takes one OnlineCalibrationBehavior.
                STAInvoker.STACallWrapper<bool, OnlineCalibrationBehavior> d = 
                    (STAInvoker.STACallWrapper<bool, OnlineCalibrationBehavior>)Delegate.CreateDelegate(
                        typeof(STAInvoker.STACallWrapper<bool, OnlineCalibrationBehavior>), this, "torneTec.PlatformManagement.Automation.IPmXCPonEthernetGeneralSettings.SupportsStartOnlineCalibrationBehavior");
                // behavior is passed to Call so that the method, when it runs again, gets the same
                // value.
                return m_STAInvoker.Call(d, behavior);
            }
            else
            {
                using (new AutomationFlag(true))
                {
                    // base. calls the inherited implementation, so the answer comes entirely from
                    // the base class. This class adds only the threading and the automation flag.
                    return base.SupportsStartOnlineCalibrationBehavior(behavior);
                }
            }
        }

        /// <summary>
        /// Allows the caller to verify, if passed behavior values for online calibration resume are 
        /// possible for this platform.
        /// </summary>
        /// <param name="behavior">behavior values to check</param>
        /// <returns>true, if the combination of behavior values is possible 
        /// (this does not necessarily mean, that this combination is sensible)</returns>
        [CLSCompliant(false)]
        bool IPmXCPonEthernetGeneralSettings.SupportsResumeOnlineCalibrationBehavior(OnlineCalibrationBehavior behavior)
        {
            // Mirrors the start query, but for resume behavior, also without a lock check.
            if (m_STAInvoker.InvokeRequired)
            {
                // The bound name must be the interface-qualified
                // SupportsResumeOnlineCalibrationBehavior. The start variant's name would bind the
                // wrong query.
                STAInvoker.STACallWrapper<bool, OnlineCalibrationBehavior> d = 
                    (STAInvoker.STACallWrapper<bool, OnlineCalibrationBehavior>)Delegate.CreateDelegate(
                        typeof(STAInvoker.STACallWrapper<bool, OnlineCalibrationBehavior>), this, "torneTec.PlatformManagement.Automation.IPmXCPonEthernetGeneralSettings.SupportsResumeOnlineCalibrationBehavior");
                // The argument travels through Call, which returns the query's bool.
                return m_STAInvoker.Call(d, behavior);
            }
            else
            {
                using (new AutomationFlag(true))
                {
                    // The inherited resume check decides the result, and it runs inside the
                    // AutomationFlag scope.
                    return base.SupportsResumeOnlineCalibrationBehavior(behavior);
                }
            }
        }
    }
}
