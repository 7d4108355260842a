// Stand-in for the host program's data-access library: the managers that FSEINI reaches through
// ManagerProxy, and the store of the user's encrypted credentials. The real library can't be had
// here; this keeps its data in plain files beside the host program and holds only the members
// that FSEINI calls.
using System;
using System.IO;

namespace DAO.Millewin
{
    public class ManagerProxy
    {
        private static readonly ManagerProxy instance = new ManagerProxy();

        public static ManagerProxy getInstance()
        {
            return instance;
        }

        public DebugMessageManager DebugMessageManager { get; } = new DebugMessageManager();

        public DebugLogManager DebugLogManager { get; } = new DebugLogManager();

        public PropertiesManager PropertiesManager { get; } = new PropertiesManager();

        internal static string HostPath(params string[] parts)
        {
            return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, Path.Combine(parts));
        }
    }

    public class DebugMessageManager
    {
        /// <summary>
        /// The response that a support technician left in DebugExchange/{module}_{method}.xml beside
        /// the host program, to be used instead of calling the service; empty when there is none.
        /// </summary>
        public string GetForcedExchangeFile(string module, string method)
        {
            string file = ManagerProxy.HostPath("DebugExchange", module + "_" + method + ".xml");
            return File.Exists(file) ? File.ReadAllText(file) : string.Empty;
        }
    }

    public class DebugLogManager
    {
        public void LogRequest(string text, string module, string method)
        {
            Append("REQUEST", text, module, method);
        }

        public void LogResponse(string text, string module, string method)
        {
            Append("RESPONSE", text, module, method);
        }

        /// <summary>Appends to DebugLog/{module}.log beside the host program.</summary>
        private static void Append(string kind, string text, string module, string method)
        {
            string file = ManagerProxy.HostPath("DebugLog", module + ".log");
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            File.AppendAllText(file, string.Format("{0:yyyy-MM-dd HH:mm:ss} {1} {2}{3}{4}{3}", DateTime.Now, method, kind, Environment.NewLine, text));
        }
    }

    public class PropertiesManager
    {
        /// <summary>A value of Resources_{nation}.properties (key=value lines), shipped beside this library.</summary>
        public object getResourceForNation(string key, string nation)
        {
            foreach (string line in File.ReadAllLines(ManagerProxy.HostPath("Resources_" + nation + ".properties")))
            {
                int separator = line.IndexOf('=');
                if (separator > 0 && line.Substring(0, separator).Trim() == key)
                {
                    return line.Substring(separator + 1).Trim();
                }
            }
            return null;
        }
    }

    public static class EncryptedCredentialsWrapper
    {
        /// <summary>Locks the stored password of the user for the service: a line "service;user" in LockedPasswords.txt.</summary>
        public static void LockPassword(string service, string user)
        {
            File.AppendAllText(ManagerProxy.HostPath("LockedPasswords.txt"), service + ";" + user + Environment.NewLine);
        }
    }
}
