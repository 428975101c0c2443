/*
 * Starts the process as a Windows service, or as a console host when given a console switch, after
 * attaching a daily log file whose directory comes from the application settings. Console mode
 * loads endpoint settings from the executable's configuration, runs Execute on a worker thread and
 * calls Stop when Q is pressed. Exceptions from either mode are logged, not rethrown.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.ServiceProcess;
using System.Text;
using System.Configuration;
using LordaLia.Gohub.Service.Settings;
using AEDO.Logging;
using System.Threading;

namespace LordaLia.Gohub.Service
{
    static class Program
    {
        /// <summary>
        /// Главная точка входа для приложения.
        /// </summary>
        static void Main(string[] args)
        {
            string logDir = LordaLia.Gohub.Service.Properties.Settings.Default.LogDirectory;
            // A relative setting, such as a bare folder name, is resolved against the entry
            // executable's folder, so the log location does not depend on the working directory.
            if (!Path.IsPathRooted(logDir))
            {
                string appDir = Path.GetDirectoryName(Assembly.GetEntryAssembly().Location);
                logDir = Path.Combine(appDir, logDir);
            }
            DailyLogTraceListener dailyLog = new DailyLogTraceListener(logDir, Encoding.GetEncoding(1251));
            Log.AddListener(dailyLog, TraceOptions.ThreadId | TraceOptions.DateTime);

            try
            {
                if (args.Length == 0)
                {
                    Log.Verbose("Start Service. Version = {0}", GohubComponent.CurrentVersion);
                    ServiceBase.Run(new GohubService());
                }
                else
                {
                    // The argument is lowercased first, so /C and /Console both select console
                    // mode; any other first argument throws, and the catch below only logs it.
                    switch (args[0].ToLower())
                    {
                        case "/c":
                        case "/con":
                        case "/console":
                            RunConsole();
                            break;
                        default:
                            throw new InvalidOperationException("Invalid command line");
                    }
                }
            }
            catch (Exception ex)
            {
                Log.Error(ex);
            }
        }

        private static string GetConfigPath()
        {
            Assembly thisAssembly = Assembly.GetExecutingAssembly();
            string execDirectory = Path.GetDirectoryName(thisAssembly.Location);
            // OpenExeConfiguration takes an executable's path and reads the .config file beside
            // it.
            string execPath = Path.Combine(execDirectory, "LordaLia.Gohub.Service.exe");
            return execPath;
        }

        static private void RunConsole()
        {
            Log.AddListener(new ConsoleTraceListener());
            Log.Verbose("Start console. Version = {0}", GohubComponent.CurrentVersion);

            Configuration configuration = ConfigurationManager.OpenExeConfiguration(GetConfigPath());
            UserSettingsGroup userSettings = (UserSettingsGroup)configuration.SectionGroups["userSettings"];
            ServicesSettingsSection _servicesSettings = (ServicesSettingsSection)userSettings.Sections["LordaLia.Gohub.Servs.Properties.Settings"];
            // When the section is absent, an empty one is created and added to the in-memory
            // configuration, so the code below always has a section to read.
            if (_servicesSettings == null)
            {
                _servicesSettings = new ServicesSettingsSection();
                userSettings.Sections.Add("LordaLia.Gohub.Servs.Properties.Settings", _servicesSettings);
            }
            using (GohubApplication _gohub = new GohubApplication())
            {
                var Connects = Utility.LoadConnections(_servicesSettings);
                // Execute runs on its own thread so that this thread stays free to watch the
                // keyboard.
                new Thread(() => _gohub.Execute(Connects)).Start();
                try
                {
                    // Any key other than Q only reprints the hint; Q leaves the loop, and the
                    // finally block stops the application before the using block disposes it.
                    while (Console.ReadKey(true).Key != ConsoleKey.Q)
                    {
                        Console.WriteLine("Press 'Q' to exit");
                        Thread.Sleep(100);
                    }
                }
                finally
                {
                    _gohub.Stop();
                }
            }
        }
    }
}
