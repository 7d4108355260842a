// Stand-in for the host program's logging library, which sets up the log4net repositories that its
// plug-ins log into. The real library can't be had here; this holds only the member that FSEINI calls.
using System.IO;
using System.Linq;
using log4net;
using log4net.Appender;
using log4net.Config;
using log4net.Layout;

namespace Millennium.Log
{
    public static class LoggerManager
    {
        private static readonly object sync = new object();

        /// <summary>Creates the log4net repository of that name, once, logging to the file.</summary>
        public static void AddToLogger(string name, FileInfo file)
        {
            lock (sync)
            {
                if (LogManager.GetAllRepositories().Any(r => r.Name == name))
                {
                    return;
                }
                PatternLayout layout = new PatternLayout("%date %-5level %logger - %message%newline%exception");
                layout.ActivateOptions();
                FileAppender appender = new FileAppender { File = file.FullName, AppendToFile = true, Layout = layout };
                appender.ActivateOptions();
                BasicConfigurator.Configure(LogManager.CreateRepository(name), appender);
            }
        }
    }
}
