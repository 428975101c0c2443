/*
 * Hosts the hub as a Windows service. OnStart opens the executable configuration that sits next to
 * this assembly and takes the user-settings section that holds the connection definitions, adding
 * an empty section if none is there. It then builds a GohubApplication and runs Execute with the
 * loaded connections on a new thread, so OnStart returns without waiting for it. OnStop detaches
 * the application from the field, stops it, and disposes it even if Stop throws.
 */
using System;

using System.Reflection;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;

using System.ServiceModel;
using System.ServiceProcess;
using System.ComponentModel;
using System.Configuration;

using LordaLia.Gohub.Protocol;
using LordaLia.Gohub.Common;
using LordaLia.Gohub.Service.Settings;
using System.IO;
using System.Threading;

namespace LordaLia.Gohub.Service {
    /// <summary>
    /// Простейший головной сервис IDocService.
    /// </summary>
    public class GohubService : ServiceBase {
        // Required designer variable.
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            // 
            // GohubService
            // 
            this.ServiceName = "GohubService";

        }
        /// <summary>
        /// The constructor only sets the service name through InitializeComponent.
        /// </summary>
        public GohubService() {
            InitializeComponent();
        }

        private GohubApplication _gohub;

        /// <summary>
        /// OpenExeConfiguration appends ".config", so this reads LordaLia.Gohub.Service.exe.config
        /// next to the executing assembly.
        /// </summary>
        static private string GetConfigPath() {
            
            // GetExecutingAssembly returns the assembly holding this code, not the process entry
            // assembly, so the configuration is looked up in this DLL's or EXE's own directory.
            var entryAssembly = System.Reflection.Assembly.GetExecutingAssembly();
            
            string assemblyPath = Path.GetDirectoryName(entryAssembly.Location);
            var path = Path.Combine(assemblyPath, "LordaLia.Gohub.Service.exe");
            return path;
        }

        protected override void OnStart(string[] args) {
            var config =
                ConfigurationManager.OpenExeConfiguration(GetConfigPath());
            var userSettingsGroup = (UserSettingsGroup)config.SectionGroups["userSettings"];
            var section =
                (ServicesSettingsSection)userSettingsGroup.Sections["LordaLia.Gohub.Servs.Properties.Settings"];
            // If the section is missing, a new empty one is added to the in-memory configuration
            // so LoadConnections receives a section object. No Save call follows, so nothing is
            // written back to disk here.
            if (null == section) {
                section = new ServicesSettingsSection();
                userSettingsGroup.Sections.Add("LordaLia.Gohub.Servs.Properties.Settings", section);
            }


            _gohub = new GohubApplication();
            var Connects = Utility.LoadConnections(section);
            // Execute runs on its own thread, so the service control manager gets control back
            // from OnStart at once. Connects is captured by the lambda.
            new Thread(() => _gohub.Execute(Connects)).Start();
        }

        protected override void OnStop() {
            // p keeps a reference to the application for the finally block, because _gohub is
            // cleared before Stop is called. The instance is disposed even when Stop throws.
            var p = _gohub;
            try {
                GohubApplication gohub;
                gohub = _gohub;
                _gohub = null;
                gohub.Stop();
            }
            finally {
                if (p != null)
                    ((IDisposable) p).Dispose();
            }
        }
    }
}
