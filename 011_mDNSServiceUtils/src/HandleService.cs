/*
 * Queries, installs and starts the Windows service whose name is set in getStatus and
 * startService. getStatus maps each ServiceController status to the matching ServiceStatus_t and
 * reports NotInstalled when reading the status throws. installService runs mdnsresponder.exe
 * -install from the folder in servicePath, and startService runs sc.exe start; both ask for
 * elevation with the runas verb under the same condition. startService returns null on success,
 * otherwise the system's message text for sc's exit code or an exception message.
 */
using System;
using System.ServiceProcess;
using System.Diagnostics;
using System.Windows.Forms;
using System.Security.Principal;

namespace mDNSServiceUtils
{
    public static class HandleService
    {
        /// <summary>
        /// A relative path, resolved against the process's current directory; it must end with a
        /// backslash because installService appends the file name directly.
        /// </summary>
        private static string m_ServicePath = @"..\..\VitalSim2 Common\";
        private const string m_DefaultServicePath = @"..\..\VitalSim2 Common\";


        public static string servicePath
        {
            get { return (m_ServicePath); }
            set { m_ServicePath = value; }
        }

        public enum ServiceStatus_t
        {
            ContinuePending,
            Paused,
            PausePending,
            Running,
            StartPending,
            Stopped,
            StopPending,
            NotInstalled
        }

        public static ServiceStatus_t getStatus
        {
            get
            {
                ServiceController mDNSService = new ServiceController();
                mDNSService.ServiceName = "Bonjour Service";
                try
                {
                    // Reading Status throws InvalidOperationException when no service of that name
                    // exists, which the catch turns into NotInstalled.
                    switch (mDNSService.Status)
                    {
                        case ServiceControllerStatus.ContinuePending: return (ServiceStatus_t.ContinuePending);
                        case ServiceControllerStatus.Paused: return (ServiceStatus_t.Paused);
                        case ServiceControllerStatus.PausePending: return (ServiceStatus_t.PausePending);
                        case ServiceControllerStatus.Running: return (ServiceStatus_t.Running);
                        case ServiceControllerStatus.StartPending: return (ServiceStatus_t.StartPending);
                        case ServiceControllerStatus.Stopped: return (ServiceStatus_t.Stopped);
                        case ServiceControllerStatus.StopPending: return (ServiceStatus_t.StopPending);
                    }

                }
                catch
                {
                    return (ServiceStatus_t.NotInstalled);
                }
                // Reached only if the status matches none of the listed cases.
                return (ServiceStatus_t.NotInstalled);
            }
        }

        public static bool installService()
        {
            WindowsIdentity identity = WindowsIdentity.GetCurrent();
            WindowsPrincipal principal = new WindowsPrincipal(identity);
            // True only when the current token holds the Administrators role; under UAC an
            // unelevated token reports false.
            bool isElevated = principal.IsInRole(WindowsBuiltInRole.Administrator);

            Process proc = new Process();
            //elevate if not admin or not Xp OS
            if ((Environment.OSVersion.Version.Major >= 6 || !isElevated))
            {
                proc.StartInfo.Verb = "runas";
            }
            // The runas verb takes effect only through the shell, so shell execution is required
            // here.
            proc.StartInfo.UseShellExecute = true;
            proc.StartInfo.FileName = m_ServicePath + "mdnsresponder.exe";
            proc.StartInfo.Arguments = "-install";
            proc.StartInfo.CreateNoWindow = false;
            // Start throws if the elevation prompt is declined, and installService lets that
            // exception propagate.
            proc.Start();
            proc.WaitForExit();
            // An installer exit code of 0 is taken as success and any other code as failure.
            if (proc.ExitCode == 0) return (true);
            return (false);
        }
        public static string startService()
        {
            Process proc = new Process();
            string sErrorMsg = null;
            try
            {
                WindowsIdentity identity = WindowsIdentity.GetCurrent();
                WindowsPrincipal principal = new WindowsPrincipal(identity);
                bool isElevated = principal.IsInRole(WindowsBuiltInRole.Administrator);

                proc.StartInfo.FileName = "sc.exe";
                proc.StartInfo.Arguments = "start \"Bonjour Service\"";

                //elevate if not admin or not Xp OS
                if ((Environment.OSVersion.Version.Major >= 6 || !isElevated))
                {
                    proc.StartInfo.Verb = "runas";
                }

                proc.Start();
                // Waits at most ten seconds; if sc is still running, reading ExitCode throws, and
                // the catch returns that exception's message.
                proc.WaitForExit(10 * 1000);
                if (proc.ExitCode != 0)
                {
                    Process proc2 = new Process();
                    proc2.StartInfo.FileName = "net";
                    // Turns the exit code into text, e.g. exit code 1056 runs "net helpmsg 1056"
                    // and the printed message becomes the return value.
                    proc2.StartInfo.Arguments = "helpmsg " + proc.ExitCode;
                    proc2.StartInfo.UseShellExecute = false;
                    // Redirected output requires UseShellExecute to be false.
                    proc2.StartInfo.RedirectStandardOutput = true;
                    proc2.Start();
                    sErrorMsg = proc2.StandardOutput.ReadToEnd();
                    sErrorMsg = sErrorMsg.Trim(); // Remove the trailing 13 10
                    // The output is read to the end before waiting, so the child never blocks on a
                    // full pipe while this thread waits for it to exit.
                    proc2.WaitForExit();
                    proc2.Close();
                }

            }
            catch (Exception exc)
            {
                sErrorMsg = exc.Message.ToString();
            }
            finally
            {
                if (proc != null) proc.Close();
            }
            return (sErrorMsg);
        }

    }
}
