/*
 * Shows a tray icon with one quit menu item and starts a hidden child executable on construction;
 * quitting kills the child, removes the icon and ends the message loop.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Tallevio.CR.Agent.TrayIcon
{
    public class CRAgentNotifyTrayIcon : ApplicationContext
    {
        NotifyIcon notifyIcon = new NotifyIcon();
        System.Diagnostics.Process service = new System.Diagnostics.Process();
        bool ServiceIsRunning = true;

        public CRAgentNotifyTrayIcon()
        {
            // Relative path, resolved against the current working directory.
            this.notifyIcon.Icon = new Icon("Assets/app.ico");
            this.notifyIcon.Text = "Cirrus Agent is " + (this.ServiceIsRunning ? "Running" : "Stop");
            this.notifyIcon.ContextMenuStrip = new ContextMenuStrip();
            this.notifyIcon.ContextMenuStrip.Items.Add("Quit Cirrus Agent", null, this.Exit);
            this.notifyIcon.Visible = true;
            
            service.EnableRaisingEvents = true;
            service.StartInfo.FileName = "./Tallevio.Cirrus.Agent.Api.Rest.exe";
            // Shell execution must be off for CreateNoWindow to hide the child's console.
            service.StartInfo.UseShellExecute = false;
            service.StartInfo.WindowStyle = System.Diagnostics.ProcessWindowStyle.Hidden;
            service.StartInfo.CreateNoWindow = true;
            service.Start();
        }
        void Exit(Object? sender, EventArgs e)
        {
            // Kill precedes Dispose, which releases the process handle needed to terminate the
            // child.
            service.Kill();
            service.Dispose();
            this.notifyIcon.Visible = false;
            this.notifyIcon.Dispose();
            Application.Exit();
        }

    }
}
