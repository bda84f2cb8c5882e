// Stand-in for the host framework's common helpers: the STA invoker and automation flag
// (torneTec.Common.Automation), the wizard and help interfaces, and the platform event interfaces.
using System;
using System.Runtime.ExceptionServices;
using System.Windows.Forms;

namespace torneTec.Common.Automation
{
    /// <summary>
    /// Marshals a call to the thread that created the invoker, through a control whose handle lives
    /// on that thread (one per thread). That thread must run a message loop while calls come in.
    /// </summary>
    public class STAInvoker
    {
        public delegate T STACallWrapper<T>();
        public delegate TResult STACallWrapper<TResult, TArg>(TArg arg);
        public delegate void STACallWrapperVoid();
        public delegate void STACallWrapperVoid<T>(T value);

        [ThreadStatic]
        private static Control s_ThreadControl;
        private readonly Control m_Control;

        public STAInvoker()
        {
            if (s_ThreadControl == null)
            {
                s_ThreadControl = new Control();
                s_ThreadControl.CreateControl();
                IntPtr handle = s_ThreadControl.Handle;
            }
            m_Control = s_ThreadControl;
        }

        public bool InvokeRequired
        {
            get { return m_Control.InvokeRequired; }
        }

        public T Call<T>(STACallWrapper<T> call)
        {
            T result = default(T);
            Run(() => result = call());
            return result;
        }

        public TResult Call<TResult, TArg>(STACallWrapper<TResult, TArg> call, TArg arg)
        {
            return Call(() => call(arg));
        }

        public void Call(STACallWrapperVoid call)
        {
            Run(() => call());
        }

        public void Call<T>(STACallWrapperVoid<T> call, T value)
        {
            Run(() => call(value));
        }

        private void Run(Action action)
        {
            ExceptionDispatchInfo error = null;
            m_Control.Invoke(new MethodInvoker(() =>
            {
                try
                {
                    action();
                }
                catch (Exception ex)
                {
                    error = ExceptionDispatchInfo.Capture(ex);
                }
            }));
            error?.Throw();
        }
    }

    /// <summary>Marks the calls made inside its scope on this thread as automation calls.</summary>
    public sealed class AutomationFlag : IDisposable
    {
        [ThreadStatic]
        private static bool s_IsAutomated;
        private readonly bool m_Previous;

        public AutomationFlag(bool isAutomated)
        {
            m_Previous = s_IsAutomated;
            s_IsAutomated = isAutomated;
        }

        public static bool IsAutomated
        {
            get { return s_IsAutomated; }
        }

        public void Dispose()
        {
            s_IsAutomated = m_Previous;
        }
    }
}

namespace torneTec.Common.Wizard
{
    public interface IWizardPane
    {
        void PaneEntered();
        void PaneLeft();
        void WizardCanceled();
        void WizardFinished();
    }

    public interface IWizardInhibitNextPage
    {
        bool IsSwitchToNextPageAllowed { get; }
    }
}

namespace torneTec.Common.HelpAccess
{
    public interface IHelpIDSupporter
    {
        int HelpID { get; }
    }
}

namespace torneTec.InterfaceDefinitions.PlatformManagement
{
    public enum WizardPurpose { Assignment, Validation, Reassignment }

    public interface IConnectionEvents
    {
        event EventHandler<EventArgs> PlatformConnected;
        event EventHandler<EventArgs> PlatformDisconnected;
        event EventHandler<EventArgs> PlatformPlugged;
        event EventHandler<EventArgs> PlatformUnplugged;
    }

    public interface ICalibrationEvents
    {
        event EventHandler<EventArgs> PlatformOnlineCalibrationStarted;
        event EventHandler<EventArgs> PlatformOnlineCalibrationStarting;
        event EventHandler<EventArgs> PlatformOnlineCalibrationStartingFailed;
        event EventHandler<EventArgs> PlatformOnlineCalibrationStopped;
    }

    public interface IMeasurementEvents
    {
        event EventHandler<EventArgs> PlatformMeasurementDataLost;
        event EventHandler<EventArgs> PlatformMeasurementStarted;
        event EventHandler<EventArgs> PlatformMeasurementStarting;
        event EventHandler<EventArgs> PlatformMeasurementStartingFailed;
        event EventHandler<EventArgs> PlatformMeasurementStopped;
    }
}

namespace torneTec.Common.InterfaceDefinitions.DeviceInterfacesLib
{
    public interface IConnectionDeviceEvents
    {
        int OnPlatformConnected();
        int OnPlatformDisconnected();
        int OnPlatformPlugged();
        int OnPlatformUnplugged();
    }

    public interface ICalibrationDeviceEvents
    {
        int OnPlatformOnlineCalibrationStarted();
        int OnPlatformOnlineCalibrationStarting();
        int OnPlatformOnlineCalibrationStartingFailed();
        int OnPlatformOnlineCalibrationStopped();
    }

    public interface IMeasurementDeviceEvents
    {
        int OnPlatformMeasurementDataLost();
        int OnPlatformMeasurementStarted();
        int OnPlatformMeasurementStarting();
        int OnPlatformMeasurementStartingFailed();
        int OnPlatformMeasurementStopped();
    }
}
