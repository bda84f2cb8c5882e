using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Xml.Serialization;

using torneTec.Common.Automation;
using torneTec.PlatformManagement.Automation;
using torneTec.PlatformObjects.Common.Inheritance;
using torneTec.Runtime.InterfaceDefinitions;
using torneTec.Runtime.InterfaceDefinitions.Automation;
using torneTec.Visualization;
using torneTec.Visualization.PropertyGrid;
using torneTec.Common.Diagnostics;
using torneTec.XGrid.Interfaces;

namespace torneTec.PlatformObjects
{
    /// <summary>
    /// Represents the general settings for the XCP on Ethernet platform.
    /// </summary>
    [ComVisible(true)]
    [ComDefaultInterface(typeof(IPmXCPonEthernetGeneralSettings))]
    [Guid("265C7F64-827B-4DE3-8602-C1436E1CB70E")]
    public class XCPonEthernetGeneralSettings : InheritanceGeneralSettingsBaseCalibrationDevice, IPmXCPonEthernetGeneralSettings
    {
        private XcpOnEthernetPlatform platform;

        /// <summary>
        /// Initializes a new instance of the <see cref="XCPonEthernetGeneralSettings" /> class.
        /// </summary>
        /// <param name="platform">The platform.</param>
        public XCPonEthernetGeneralSettings(DeviceExtensionBase platform)
            : base(platform)
        {
            // The cast throws InvalidCastException if any other DeviceExtensionBase is passed, so
            // this object is never built with a platform of another type.
            this.platform = (XcpOnEthernetPlatform)platform;
        }

        /// <summary>
        /// Throws an <see cref="InvalidOperationException" /> if the host currently disallows configuration changes.
        /// </summary>
        private static void CheckUsingModifyLocation()
        {
            // Changes are refused only when the host has stored an array of exactly two items
            // under this key, the first being false and the second a string. Any other shape lets
            // the change through: no entry, a different length, a first item of true or a null
            // message.
            object[] configurationAllowed = AppDomain.CurrentDomain.GetData("torneTec.PlatformManagement.Automation.ConfigurationAllowed") as object[];
            // Example: { false, "Configuration is locked" } throws with that text, { false, null }
            // does not throw, and { true, "x" } does not throw.
            if (configurationAllowed != null && configurationAllowed.Length == 2 && configurationAllowed[0] is bool allowed && !allowed)
            {
                string message = configurationAllowed[1] as string;
                if (message != null)
                {
                    // The host's own text becomes the exception message, so the automation client
                    // sees exactly what the host put in the slot.
                    throw new InvalidOperationException(message);
                }
            }
        }

        #region IPmXCPonEthernetGeneralSettings Members
        /// <summary>
        /// Each explicit member below follows the same order: marshal to the invoker thread if
        /// needed, then raise the automation flag, then check the lock (setters only), then touch
        /// the class member.
        /// </summary>
        AutomaticReconnectBehavior IPmXCPonEthernetGeneralSettings.AutomaticReconnectBehavior
        {
            get
            {
                // Off the invoker thread, the call is re-entered through the interface on that
                // thread. On the second pass InvokeRequired is false, so the flag and the value
                // are always handled on the invoker thread.
                if (this.m_STAInvoker.InvokeRequired)
                {
                    // The lambda casts to the interface on purpose. Reading
                    // this.AutomaticReconnectBehavior directly would reach the class member from
                    // the wrong thread and skip the automation flag.
                    return this.m_STAInvoker
                        .Call<AutomaticReconnectBehavior>(new STAInvoker.STACallWrapper<AutomaticReconnectBehavior>(() => ((IPmXCPonEthernetGeneralSettings)this)
                            .AutomaticReconnectBehavior));
                }

                // The flag stays up only while the class member runs, and the using block drops it
                // again even if the member throws.
                using (new AutomationFlag(true))
                {
                    return this.AutomaticReconnectBehavior;
                }
            }

            // Setters and getters differ: only setters consult the configuration lock, so reads
            // still work while configuration is locked.
            set
            {
                if (this.m_STAInvoker.InvokeRequired)
                {
                    // The value passes through the invoker as an argument, not as a captured
                    // variable, and the interface setter runs again on the invoker thread. The
                    // lock is therefore checked there, not on the calling thread.
                    this.m_STAInvoker
                        .Call<AutomaticReconnectBehavior>(new STAInvoker.STACallWrapperVoid<AutomaticReconnectBehavior>(v => ((IPmXCPonEthernetGeneralSettings)this)
                        .AutomaticReconnectBehavior = v), value);
                }
                else
                {
                    // The lock check runs inside the flag scope and before the assignment. A
                    // refused change throws before the member is touched, so the old value stays
                    // in place and the flag is still dropped.
                    using (new AutomationFlag(true))
                    {
                        // If this throws, the InvalidOperationException reaches the automation
                        // client. The marshalled path carries it back through the invoker.
                        CheckUsingModifyLocation();
                        this.AutomaticReconnectBehavior = value;
                    }
                }
            }
        }

        bool IPmXCPonEthernetGeneralSettings.ConfirmAutomaticPageSwitch
        {
            get
            {
                if (this.m_STAInvoker.InvokeRequired)
                {
                    return this.m_STAInvoker
                        .Call<bool>(new STAInvoker.STACallWrapper<bool>(() => ((IPmXCPonEthernetGeneralSettings)this)
                            .ConfirmAutomaticPageSwitch));
                }

                using (new AutomationFlag(true))
                {
                    return this.ConfirmAutomaticPageSwitch;
                }
            }

            set
            {
                if (this.m_STAInvoker.InvokeRequired)
                {
                    this.m_STAInvoker
                        .Call<bool>(new STAInvoker.STACallWrapperVoid<bool>(v => ((IPmXCPonEthernetGeneralSettings)this)
                        .ConfirmAutomaticPageSwitch = v), value);
                }
                else
                {
                    using (new AutomationFlag(true))
                    {
                        CheckUsingModifyLocation();
                        this.ConfirmAutomaticPageSwitch = value;
                    }
                }
            }
        }

        bool IPmXCPonEthernetGeneralSettings.CrossRead
        {
            get
            {
                if (this.m_STAInvoker.InvokeRequired)
                {
                    return this.m_STAInvoker
                        .Call<bool>(new STAInvoker.STACallWrapper<bool>(() => ((IPmXCPonEthernetGeneralSettings)this)
                            .CrossRead));
                }

                using (new AutomationFlag(true))
                {
                    return this.CrossRead;
                }
            }

            set
            {
                if (this.m_STAInvoker.InvokeRequired)
                {
                    this.m_STAInvoker
                        .Call<bool>(new STAInvoker.STACallWrapperVoid<bool>(v => ((IPmXCPonEthernetGeneralSettings)this)
                        .CrossRead = v), value);
                }
                else
                {
                    using (new AutomationFlag(true))
                    {
                        CheckUsingModifyLocation();
                        this.CrossRead = value;
                    }
                }
            }
        }

        bool IPmXCPonEthernetGeneralSettings.DisplayStatusInformation
        {
            get
            {
                if (this.m_STAInvoker.InvokeRequired)
                {
                    return this.m_STAInvoker
                        .Call<bool>(new STAInvoker.STACallWrapper<bool>(() => ((IPmXCPonEthernetGeneralSettings)this)
                            .DisplayStatusInformation));
                }

                using (new AutomationFlag(true))
                {
                    return this.DisplayStatusInformation;
                }
            }

            set
            {
                if (this.m_STAInvoker.InvokeRequired)
                {
                    this.m_STAInvoker
                        .Call<bool>(new STAInvoker.STACallWrapperVoid<bool>(v => ((IPmXCPonEthernetGeneralSettings)this)
                        .DisplayStatusInformation = v), value);
                }
                else
                {
                    using (new AutomationFlag(true))
                    {
                        CheckUsingModifyLocation();
                        this.DisplayStatusInformation = value;
                    }
                }
            }
        }

        bool IPmXCPonEthernetGeneralSettings.EnablePlatform
        {
            get
            {
                if (this.m_STAInvoker.InvokeRequired)
                {
                    return this.m_STAInvoker
                        .Call<bool>(new STAInvoker.STACallWrapper<bool>(() => ((IPmXCPonEthernetGeneralSettings)this)
                            .EnablePlatform));
                }

                using (new AutomationFlag(true))
                {
                    return this.EnablePlatform;
                }
            }

            set
            {
                if (this.m_STAInvoker.InvokeRequired)
                {
                    this.m_STAInvoker
                        .Call<bool>(new STAInvoker.STACallWrapperVoid<bool>(v => ((IPmXCPonEthernetGeneralSettings)this)
                        .EnablePlatform = v), value);
                }
                else
                {
                    using (new AutomationFlag(true))
                    {
                        CheckUsingModifyLocation();
                        this.EnablePlatform = value;
                    }
                }
            }
        }

        bool IPmXCPonEthernetGeneralSettings.EnableResynchronizePlatform
        {
            get
            {
                if (this.m_STAInvoker.InvokeRequired)
                {
                    return this.m_STAInvoker
                        .Call<bool>(new STAInvoker.STACallWrapper<bool>(() => ((IPmXCPonEthernetGeneralSettings)this)
                            .EnableResynchronizePlatform));
                }

                using (new AutomationFlag(true))
                {
                    return this.EnableResynchronizePlatform;
                }
            }

            set
            {
                if (this.m_STAInvoker.InvokeRequired)
                {
                    this.m_STAInvoker
                        .Call<bool>(new STAInvoker.STACallWrapperVoid<bool>(v => ((IPmXCPonEthernetGeneralSettings)this)
                        .EnableResynchronizePlatform = v), value);
                }
                else
                {
                    using (new AutomationFlag(true))
                    {
                        CheckUsingModifyLocation();
                        this.EnableResynchronizePlatform = value;
                    }
                }
            }
        }

        InitialPageType IPmXCPonEthernetGeneralSettings.InitialPage
        {
            get
            {
                if (this.m_STAInvoker.InvokeRequired)
                {
                    return this.m_STAInvoker
                        .Call<InitialPageType>(new STAInvoker.STACallWrapper<InitialPageType>(() => ((IPmXCPonEthernetGeneralSettings)this)
                            .InitialPage));
                }

                using (new AutomationFlag(true))
                {
                    return this.InitialPage;
                }
            }

            set
            {
                if (this.m_STAInvoker.InvokeRequired)
                {
                    this.m_STAInvoker
                        .Call<InitialPageType>(new STAInvoker.STACallWrapperVoid<InitialPageType>(v => ((IPmXCPonEthernetGeneralSettings)this)
                        .InitialPage = v), value);
                }
                else
                {
                    using (new AutomationFlag(true))
                    {
                        CheckUsingModifyLocation();
                        this.InitialPage = value;
                    }
                }
            }
        }

        bool IPmXCPonEthernetGeneralSettings.ModelIsExecutedInRealTime
        {
            get
            {
                if (this.m_STAInvoker.InvokeRequired)
                {
                    return this.m_STAInvoker
                        .Call<bool>(new STAInvoker.STACallWrapper<bool>(() => ((IPmXCPonEthernetGeneralSettings)this)
                            .ModelIsExecutedInRealTime));
                }

                using (new AutomationFlag(true))
                {
                    // This uses base on purpose, so the getter reads the base class member
                    // directly. A member of the same name added to this class later would not be
                    // picked up here.
                    return base.ModelIsExecutedInRealTime;
                }
            }

            set
            {
                if (this.m_STAInvoker.InvokeRequired)
                {
                    this.m_STAInvoker
                        .Call<bool>(new STAInvoker.STACallWrapperVoid<bool>(v => ((IPmXCPonEthernetGeneralSettings)this)
                        .ModelIsExecutedInRealTime = v), value);
                }
                else
                {
                    using (new AutomationFlag(true))
                    {
                        CheckUsingModifyLocation();
                        // The write goes straight to the base member for the same reason, and
                        // still only after the lock check.
                        base.ModelIsExecutedInRealTime = value;
                    }
                }
            }
        }

        OnlineCalibrationBehavior IPmXCPonEthernetGeneralSettings.ResumeOnlineCalibrationBehavior
        {
            get
            {
                if (this.m_STAInvoker.InvokeRequired)
                {
                    return this.m_STAInvoker
                        .Call<OnlineCalibrationBehavior>(new STAInvoker.STACallWrapper<OnlineCalibrationBehavior>(() => ((IPmXCPonEthernetGeneralSettings)this)
                            .ResumeOnlineCalibrationBehavior));
                }

                using (new AutomationFlag(true))
                {
                    return this.ResumeOnlineCalibrationBehavior;
                }
            }

            set
            {
                if (this.m_STAInvoker.InvokeRequired)
                {
                    this.m_STAInvoker
                        .Call<OnlineCalibrationBehavior>(new STAInvoker.STACallWrapperVoid<OnlineCalibrationBehavior>(v => ((IPmXCPonEthernetGeneralSettings)this)
                        .ResumeOnlineCalibrationBehavior = v), value);
                }
                else
                {
                    using (new AutomationFlag(true))
                    {
                        CheckUsingModifyLocation();
                        this.ResumeOnlineCalibrationBehavior = value;
                    }
                }
            }
        }

        OnlineCalibrationBehavior IPmXCPonEthernetGeneralSettings.StartOnlineCalibrationBehavior
        {
            get
            {
                if (this.m_STAInvoker.InvokeRequired)
                {
                    return this.m_STAInvoker
                        .Call<OnlineCalibrationBehavior>(new STAInvoker.STACallWrapper<OnlineCalibrationBehavior>(() => ((IPmXCPonEthernetGeneralSettings)this)
                            .StartOnlineCalibrationBehavior));
                }

                using (new AutomationFlag(true))
                {
                    return this.StartOnlineCalibrationBehavior;
                }
            }

            set
            {
                if (this.m_STAInvoker.InvokeRequired)
                {
                    this.m_STAInvoker
                        .Call<OnlineCalibrationBehavior>(new STAInvoker.STACallWrapperVoid<OnlineCalibrationBehavior>(v => ((IPmXCPonEthernetGeneralSettings)this)
                        .StartOnlineCalibrationBehavior = v), value);
                }
                else
                {
                    using (new AutomationFlag(true))
                    {
                        CheckUsingModifyLocation();
                        this.StartOnlineCalibrationBehavior = value;
                    }
                }
            }
        }

        bool IPmXCPonEthernetGeneralSettings.StartUnplugged
        {
            get
            {
                if (this.m_STAInvoker.InvokeRequired)
                {
                    return this.m_STAInvoker
                        .Call<bool>(new STAInvoker.STACallWrapper<bool>(() => ((IPmXCPonEthernetGeneralSettings)this)
                            .StartUnplugged));
                }

                using (new AutomationFlag(true))
                {
                    return this.StartUnplugged;
                }
            }

            set
            {
                if (this.m_STAInvoker.InvokeRequired)
                {
                    this.m_STAInvoker
                        .Call<bool>(new STAInvoker.STACallWrapperVoid<bool>(v => ((IPmXCPonEthernetGeneralSettings)this)
                        .StartUnplugged = v), value);
                }
                else
                {
                    using (new AutomationFlag(true))
                    {
                        CheckUsingModifyLocation();
                        // The assignment goes through the override below, which hands the value to
                        // the base member.
                        this.StartUnplugged = value;
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the platform is started unplugged.
        /// </summary>
        /// <value>
        /// <see langword="true" /> if the platform is started unplugged; otherwise, <see langword="false" />.
        /// </value>
        [LocalizableDisplayName("XCP_START_UNPLUGGED_NAME", "torneTec.PlatformObjects.Properties.Resources", "torneTec.Platform.XcpOnEthernetDeviceExtension")]
        [LocalizableDescription("XCP_START_UNPLUGGED_DESCRIPTION", "torneTec.PlatformObjects.Properties.Resources", "torneTec.Platform.XcpOnEthernetDeviceExtension")]
        [DependencyInvokeBinding("ConnectionState", ConnectionState.Online)]
        [Browsable(true), SortOrder(-20), HelpID(50393105)]
        public override bool StartUnplugged
        {
            get
            {
                return base.StartUnplugged;
            }
            set
            {
                base.StartUnplugged = value;
            }
        }

        bool IPmXCPonEthernetGeneralSettings.VerifyPageConsistency
        {
            get
            {
                if (this.m_STAInvoker.InvokeRequired)
                {
                    return this.m_STAInvoker
                        .Call<bool>(new STAInvoker.STACallWrapper<bool>(() => ((IPmXCPonEthernetGeneralSettings)this)
                            .VerifyPageConsistency));
                }

                using (new AutomationFlag(true))
                {
                    return this.VerifyPageConsistency;
                }
            }

            set
            {
                if (this.m_STAInvoker.InvokeRequired)
                {
                    this.m_STAInvoker
                        .Call<bool>(new STAInvoker.STACallWrapperVoid<bool>(v => ((IPmXCPonEthernetGeneralSettings)this)
                        .VerifyPageConsistency = v), value);
                }
                else
                {
                    using (new AutomationFlag(true))
                    {
                        CheckUsingModifyLocation();
                        this.VerifyPageConsistency = value;
                    }
                }
            }
        }

        /// <summary>
        /// This is a query, so it marshals and raises the flag but never checks the configuration
        /// lock. It answers even while changes are refused.
        /// </summary>
        bool IPmXCPonEthernetGeneralSettings.SupportsResumeOnlineCalibrationBehavior(OnlineCalibrationBehavior Behavior)
        {
            if (this.m_STAInvoker.InvokeRequired)
            {
                // A method group is passed instead of a lambda. The behaviour value goes as the
                // invoker argument, and the interface method runs again on the invoker thread.
                return this.m_STAInvoker.Call<bool, OnlineCalibrationBehavior>(new STAInvoker.STACallWrapper<bool, OnlineCalibrationBehavior>(((IPmXCPonEthernetGeneralSettings)this)
                        .SupportsResumeOnlineCalibrationBehavior), Behavior);
            }

            using (new AutomationFlag(true))
            {
                // The answer comes straight from the base class. This class adds nothing beyond
                // the thread switch and the automation flag.
                return base.SupportsResumeOnlineCalibrationBehavior(Behavior);
            }
        }

        /// <summary>
        /// This works the same as the resume query: there is no lock check, it marshals to the
        /// invoker thread, and the answer comes from the base class.
        /// </summary>
        bool IPmXCPonEthernetGeneralSettings.SupportsStartOnlineCalibrationBehavior(OnlineCalibrationBehavior Behavior)
        {
            if (this.m_STAInvoker.InvokeRequired)
            {
                return this.m_STAInvoker.Call<bool, OnlineCalibrationBehavior>(new STAInvoker.STACallWrapper<bool, OnlineCalibrationBehavior>(((IPmXCPonEthernetGeneralSettings)this)
                        .SupportsStartOnlineCalibrationBehavior), Behavior);
            }

            using (new AutomationFlag(true))
            {
                return base.SupportsStartOnlineCalibrationBehavior(Behavior);
            }
        }

        /// <summary>
        /// The field initializer runs before the base constructor. The invoker therefore exists
        /// before any constructor code of this object, and every explicit member can rely on it
        /// being set.
        /// </summary>
        private STAInvoker m_STAInvoker = new STAInvoker();
        #endregion
    }
}
