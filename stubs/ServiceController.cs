// Stand-in for the Windows service manager: a service runs while its file in the temp folder exists
using System.IO;

namespace System.ServiceProcess
{
    public enum ServiceControllerStatus { Stopped, Running }

    public class ServiceController
    {
        string file;
        public ServiceController(string name) => file = Path.GetTempPath() + name;
        /// <summary>
        /// An unknown service reads as Stopped here, unlike the real class, which throws
        /// InvalidOperationException.
        /// </summary>
        public ServiceControllerStatus Status => File.Exists(file) ? ServiceControllerStatus.Running : ServiceControllerStatus.Stopped;
        public void Start() => File.Create(file).Close();
        public void Stop() => File.Delete(file);
    }
}
