/*
 * Registers the program as the Windows service LordaLia.Gohub, started automatically and run under
 * LocalSystem. The installer framework finds this class through RunInstaller(true).
 */
using System.ComponentModel;
using System.Configuration.Install;
using System.ServiceProcess;

namespace LordaLia.Gohub.Service
{
    [RunInstaller(true)]
    public class ProjectInstaller : Installer
    {
        private System.ComponentModel.IContainer components;
        private ServiceProcessInstaller serviceProcessInstaller1;
        private ServiceInstaller serviceInstaller1;
        private ServiceController serviceController1;

        public ProjectInstaller()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The account is set on the process installer, and the name, display text and start mode
        /// on the service installer. Those two are the ones added to Installers.
        /// </summary>
        private void InitializeComponent()
        {
            this.serviceInstaller1 = new System.ServiceProcess.ServiceInstaller();
            this.serviceProcessInstaller1 = new System.ServiceProcess.ServiceProcessInstaller();
            this.serviceController1 = new System.ServiceProcess.ServiceController();
            // serviceInstaller1
            this.serviceInstaller1.Description = "Служба взаємодії з АС \"Клієнт УЗ\"";
            this.serviceInstaller1.DisplayName = "Сервер Модуля Узгодження";
            this.serviceInstaller1.ServiceName = "LordaLia.Gohub";
            this.serviceInstaller1.StartType = System.ServiceProcess.ServiceStartMode.Automatic;
            // serviceProcessInstaller1
            this.serviceProcessInstaller1.Account = System.ServiceProcess.ServiceAccount.LocalSystem;
            this.serviceProcessInstaller1.Password = null;
            this.serviceProcessInstaller1.Username = null;
            // serviceController1
            this.serviceController1.ServiceName = "LordaLia.Gohub";
            // ProjectInstaller
            this.Installers.AddRange(new System.Configuration.Install.Installer[] {
            this.serviceProcessInstaller1,
            this.serviceInstaller1});
        }
    }
}
