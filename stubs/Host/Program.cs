// Stand-in for the host measurement platform: it loads the XCP on Ethernet device extension, shows
// it in a property grid, runs the assignment wizard, connects and disconnects it through the
// automation interface, lists the platform's events and shows the help id asked for with F1.
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using torneTec.Common.HelpAccess;
using torneTec.Common.Wizard;
using torneTec.InterfaceDefinitions.PlatformManagement;
using torneTec.PlatformManagement.Automation;
using torneTec.PlatformObjects;

namespace torneTec.Host
{
    internal static class Program
    {
        [STAThread]
        private static void Main()
        {
            Application.EnableVisualStyles();
            XcpOnEthernetPlatform platform = new XcpOnEthernetPlatform();
            Form main = new Form { Text = "Host - " + ((IPmXCPonEthernetPlatform)platform).DisplayName, Size = new Size(700, 700) };
            PropertyGrid grid = new PropertyGrid { Dock = DockStyle.Fill, SelectedObject = platform };
            ListBox events = new ListBox { Dock = DockStyle.Bottom, Height = 120 };
            FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Top, Height = 32 };
            foreach (var e in typeof(XcpOnEthernetPlatform).GetEvents().Where(e => e.Name.StartsWith("Platform")))
            {
                string name = e.Name;
                e.AddEventHandler(platform, new EventHandler<EventArgs>((s, a) => { events.Items.Add(name); grid.Refresh(); }));
            }
            AddButton(buttons, "Wizard", () => RunWizard(platform.ProvideWizardPages(WizardPurpose.Assignment, 0)));
            AddButton(buttons, "Connect", () => ((IPmXCPonEthernetPlatform)platform).Connect());
            AddButton(buttons, "Disconnect", () => ((IPmXCPonEthernetPlatform)platform).Disconnect());
            main.Controls.Add(grid);
            main.Controls.Add(buttons);
            main.Controls.Add(events);
            Application.Run(main);
        }

        private static void AddButton(Control parent, string text, Action action)
        {
            Button button = new Button { Text = text, AutoSize = true };
            button.Click += (s, e) =>
            {
                try { action(); }
                catch (Exception ex) { MessageBox.Show(ex.Message, text); }
            };
            parent.Controls.Add(button);
        }

        /// <summary>Shows the pages one after another with Back, Next and Finish.</summary>
        private static void RunWizard(object[] pages)
        {
            int index = 0;
            Form wizard = new Form { Text = "Assignment", Size = new Size(600, 400), KeyPreview = true };
            Panel pane = new Panel { Dock = DockStyle.Fill };
            FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 32, FlowDirection = FlowDirection.RightToLeft };
            Button finish = new Button { Text = "Finish" }, next = new Button { Text = "Next" }, back = new Button { Text = "Back" };
            buttons.Controls.AddRange(new Control[] { finish, next, back });
            wizard.Controls.Add(pane);
            wizard.Controls.Add(buttons);
            Action show = () =>
            {
                pane.Controls.Clear();
                Control page = (Control)pages[index];
                page.Dock = DockStyle.Fill;
                pane.Controls.Add(page);
                wizard.Text = "Assignment - " + page;
                (page as IWizardPane)?.PaneEntered();
                back.Enabled = index > 0;
                next.Enabled = index < pages.Length - 1;
            };
            Func<bool> leave = () =>
            {
                IWizardInhibitNextPage inhibit = pages[index] as IWizardInhibitNextPage;
                if (inhibit != null && !inhibit.IsSwitchToNextPageAllowed) return false;
                (pages[index] as IWizardPane)?.PaneLeft();
                return true;
            };
            back.Click += (s, e) => { (pages[index] as IWizardPane)?.PaneLeft(); index--; show(); };
            next.Click += (s, e) => { if (leave()) { index++; show(); } };
            finish.Click += (s, e) =>
            {
                if (!leave()) return;
                foreach (IWizardPane p in pages.OfType<IWizardPane>()) p.WizardFinished();
                wizard.DialogResult = DialogResult.OK;
            };
            wizard.KeyDown += (s, e) =>
            {
                IHelpIDSupporter help = pages[index] as IHelpIDSupporter;
                if (e.KeyCode == Keys.F1 && help != null) MessageBox.Show("Help id " + help.HelpID, "Help");
            };
            show();
            if (wizard.ShowDialog() != DialogResult.OK)
            {
                foreach (IWizardPane p in pages.OfType<IWizardPane>()) p.WizardCanceled();
            }
        }
    }
}
