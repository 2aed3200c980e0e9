/*
 * Runs the tray icon in a Windows Forms message loop on an STA thread.
 */
using System;
using System.Windows.Forms;

namespace Tallevio.CR.Agent.TrayIcon
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.Run(new CRAgentNotifyTrayIcon());
        }
    }
}
