/*
 * Exposes four boolean settings through the automation interface IPmXCPonEthernetGeneralSettings
 * as explicit interface members. Each accessor first asks m_STAInvoker whether InvokeRequired is
 * true, and if so re-invokes the same interface member through the invoker. Otherwise it does the
 * read or write inside an AutomationFlag(true) scope, and writes also call
 * CheckIfConfigurationAllowed before assigning. EnablePlatform, EnableResynchronizePlatform and
 * StartUnplugged forward to this class's own properties, while ModelIsExecutedInRealTime forwards
 * to the base class.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Xml.Serialization;

using torneTec.Common.Automation;
using torneTec.PlatformManagement.Automation;
using torneTec.Visualization;
using torneTec.Visualization.PropertyGrid;

namespace torneTec.PlatformObjects
{
    /// <summary>
    /// Represents the general settings for the XCP on Ethernet platform.
    /// </summary>
    [Guid("265C7F64-827B-4DE3-8602-C1436E1CB70E")]
    public partial class XCPonEthernetGeneralSettings
    {
        /// <summary>
        /// Throws an <see cref="InvalidOperationException" /> if the host currently disallows configuration changes.
        /// </summary>
        private static void CheckIfConfigurationAllowed()
        {
            // The host is expected to store a two-element array under this AppDomain data key:
            // element 0 a bool telling whether configuration is allowed, element 1 a message. If
            // the key is absent, the value is not an object array, the length is not 2, or element
            // 0 is not a bool, the check passes without throwing.
            object[] configurationAllowed = AppDomain.CurrentDomain.GetData("torneTec.PlatformManagement.Automation.ConfigurationAllowed") as object[];
            if (configurationAllowed != null && configurationAllowed.Length == 2 && configurationAllowed[0] is bool allowed && !allowed)
            {
                // When configuration is disallowed but element 1 is null or not a string, no
                // exception is thrown and the caller goes on to assign the value.
                string message = configurationAllowed[1] as string;
                if (message != null)
                {
                    throw new InvalidOperationException(message);
                }
            }
        }

        #region IPmXCPonEthernetGeneralSettings Members
        bool IPmXCPonEthernetGeneralSettings.EnablePlatform
        {
            get
            {
                if (this.m_STAInvoker.InvokeRequired)
                {
                    // Calling back through the interface cast runs this same accessor on the
                    // invoker's side, where InvokeRequired is expected to be false, so the
                    // AutomationFlag path below is the one that does the actual read.
                    return this.m_STAInvoker
                        .Call<bool>(new STAInvoker.STACallWrapper<bool>(() => ((IPmXCPonEthernetGeneralSettings)this)
                            .EnablePlatform));
                }

                // The using block disposes the flag when the value is returned and also when the
                // property throws.
                using (new AutomationFlag(true))
                {
                    return this.EnablePlatform;
                }
            }

            set
            {
                if (this.m_STAInvoker.InvokeRequired)
                {
                    // The new value is handed to the invoker as a separate argument and reaches
                    // the lambda as v. The Call result is ignored because a setter has nothing to
                    // return.
                    this.m_STAInvoker
                        .Call<bool>(new STAInvoker.STACallWrapperVoid<bool>(v => ((IPmXCPonEthernetGeneralSettings)this)
                        .EnablePlatform = v), value);
                }
                else
                {
                    using (new AutomationFlag(true))
                    {
                        // The permission check runs inside the flag scope and before the
                        // assignment, so a refused change throws and leaves the property
                        // unchanged.
                        CheckIfConfigurationAllowed();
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
                        // Same order as in EnablePlatform: the permission check runs first, then
                        // the assignment.
                        CheckIfConfigurationAllowed();
                        this.EnableResynchronizePlatform = value;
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
                    // Unlike the other three members, this reads the base class property, so an
                    // override in this class, if one exists, is bypassed.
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
                        CheckIfConfigurationAllowed();
                        // The write also goes to the base implementation, and the permission check
                        // still runs before it.
                        base.ModelIsExecutedInRealTime = value;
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
                    // Marshals the write in the same way as the other setters, so the check and
                    // the assignment run only on the invoker's side.
                    this.m_STAInvoker
                        .Call<bool>(new STAInvoker.STACallWrapperVoid<bool>(v => ((IPmXCPonEthernetGeneralSettings)this)
                        .StartUnplugged = v), value);
                }
                else
                {
                    using (new AutomationFlag(true))
                    {
                        CheckIfConfigurationAllowed();
                        // The assignment goes through StartUnplugged of the main part, which writes
                        // the device property.
                        this.StartUnplugged = value;
                    }
                }
            }
        }
        #endregion
    }
}
