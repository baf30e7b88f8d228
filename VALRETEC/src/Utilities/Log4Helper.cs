using System.IO;
using log4net.Config;

namespace VALRETEC.Utilities {
    /// <summary>
    /// Sets up log4net from its configuration file.
    /// </summary>
    public static class Log4Helper {
        public static void SetConfig(FileInfo configFile) {
            XmlConfigurator.ConfigureAndWatch(configFile);
        }
    }
}
