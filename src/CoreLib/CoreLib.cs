/*
 * Holds the parts of a Windows Forms server app. A COM wrapper over the Windows Firewall reports
 * whether the current profile is enabled and adds a program to its authorized list. A UDP listener
 * overwrites config.txt beside the executable with each datagram it receives. The form loads that
 * same file into a text box and writes it back on close. A named mutex detects an instance already
 * running, and a helper brings a window with a given title to the front.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;

namespace CoreLib
{
    // Windows-Firewall über COM
    public static class Brandmauer
    {
        /// <summary>
        /// Each access creates a new FwMgr COM object and reads the profile that is current at that
        /// moment.
        /// </summary>
        static dynamic Profile => ((dynamic)Activator.CreateInstance(Type.GetTypeFromProgID("HNetCfg.FwMgr"))).LocalPolicy.CurrentProfile;
        public static bool isEnabled() => Profile.FirewallEnabled;
        public static void AuthorizeApplication(string name, string path)
        {
            dynamic app = Activator.CreateInstance(Type.GetTypeFromProgID("HNetCfg.FwAuthorizedApplication"));
            app.Name = name;
            app.ProcessImageFileName = path;
            Profile.AuthorizedApplications.Add(app);
        }
    }

    // Empfängt die Konfiguration per UDP
    public class ConfigListener
    {
        public static string ConfigFile = Path.Combine(Application.StartupPath, "config.txt");
        public void Init()
        {
            UdpClient udp = new UdpClient(8421);
            IPEndPoint remote = null;
            while (true)
            {
                // Receive blocks until a datagram arrives on port 8421 from any sender, and its
                // bytes replace the whole file, so Init never returns.
                File.WriteAllBytes(ConfigFile, udp.Receive(ref remote));
            }
        }
    }

    public class Main : Form
    {
        TextBox box = new TextBox { Multiline = true, Dock = DockStyle.Fill };
        public Main()
        {
            Text = "GPP Remote Server";
            Controls.Add(box);
            if (File.Exists(ConfigListener.ConfigFile))
            {
                box.Text = File.ReadAllText(ConfigListener.ConfigFile);
            }
            FormClosing += (s, e) => File.WriteAllText(ConfigListener.ConfigFile, box.Text);
        }
    }

    public static class SingleInstance
    {
        static Mutex mutex;
        public static bool IsFirstRun
        {
            get
            {
                // The mutex asks for initial ownership, and created is true only if no mutex with
                // this name existed yet. The static field keeps the handle alive.
                mutex = new Mutex(true, "GPP Remote Server", out bool created);
                return created;
            }
        }
        [DllImport("user32.dll")]
        static extern IntPtr FindWindow(string cls, string title);
        [DllImport("user32.dll")]
        static extern bool SetForegroundWindow(IntPtr window);
        /// <summary>
        /// FindWindow matches on the exact title with any window class.
        /// </summary>
        public static void ShowWindow(string title) => SetForegroundWindow(FindWindow(null, title));
    }
}
