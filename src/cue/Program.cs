/*
 * Acts as a command-line dispatcher that first raises its own process priority and then acts on
 * the first argument. "start" or "stop" controls the Windows service "GPPService". "service" runs
 * the listener, after trying to authorize the executable through Brandmauer. "config" opens the
 * Main form, limited to one instance.
 */
using System;
using System.Windows.Forms;
using System.Diagnostics;
using CoreLib;
using System.ServiceProcess;

namespace GPP_Remote_Server
{
    static class Program
    {
        /// <summary>
        /// Der Haupteinstiegspunkt für die Anwendung.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            ServiceController service = null;
            Process currentProzess = Process.GetCurrentProcess();
            // The priority is raised before the arguments are checked, so even an argumentless run
            // changes it before returning.
            currentProzess.PriorityClass = ProcessPriorityClass.High;
            if (args == null || args.Length == 0)
            {
                return;
            }
            if (args[0] == "start")
            {
                service = new ServiceController("GPPService");
                // Start is only sent from Stopped; pending or paused states are left untouched, as
                // is Running for stop below.
                if (service.Status == ServiceControllerStatus.Stopped)
                {
                    service.Start();
                }
            }
            else if (args[0] == "stop")
            {
                service = new ServiceController("GPPService");
                if (service.Status == ServiceControllerStatus.Running)
                {
                    service.Stop();
                }
            }
            if (args[0] == "service")
            {
                try
                {
                    if (Brandmauer.isEnabled())
                    {
                        Brandmauer.AuthorizeApplication("GPP Remote Server", Application.ExecutablePath);
                    }
                }
                catch { }
                ConfigListener listener = new ConfigListener();
                listener.Init();
            }
            else if (args[0] == "config")
            {
                if (SingleInstance.IsFirstRun)
                {
                    Application.EnableVisualStyles();
                    Application.SetCompatibleTextRenderingDefault(false);
                    Application.Run(new Main());
                }
                else { SingleInstance.ShowWindow("GPP Remote Server"); }
            }
        }
    }
}
