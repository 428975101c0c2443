/*
 * Runs the settings window for the Gohub service: it finds the registered Windows service whose
 * executable sits beside this program, edits a ServiceConfiguration held in _config, and lists
 * service endpoints in endpointsTable. The form adds itself to _bindingSource, so the controls
 * bound in InitializeComponent call this class's public properties, and computed ones only update
 * after ResetBindings. Endpoints are added and edited through one shared addForm whose events are
 * wired in MainDialog_Shown. Service starts and stops run on worker threads behind a modal
 * ServiceInfo dialog, and user-facing text is chosen by lang.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Security.Cryptography.X509Certificates;
using System.ServiceModel;
using System.ServiceProcess;
using System.Text;
using System.Threading;
using System.Windows.Forms;

using AEDO.Logging;

using LordaLia.TicketServer.Client;
using LordaLia.WebOffice.Client;
using LordaLia.WebOffice.Dom;

using LordaLia.Gohub.Service.Settings;
// System.ServiceModel has its own ServiceConfiguration (since .NET 4.5); this one is meant.
using ServiceConfiguration = LordaLia.Gohub.Service.Settings.ServiceConfiguration;

namespace LordaLia.Gohub.Service.Admin
{
    public partial class MainDialog : Form
    {
        /// <summary>
        /// Set by DetectService before the constructor body runs. It is null when no registered
        /// service's ImagePath resolves to the service executable beside this program, and the
        /// service-related properties and handlers treat null as not installed.
        /// </summary>
        private ServiceController _service = DetectService();
        /// <summary>
        /// Backing store for most bound properties; its IsChanged and IsValid flags drive
        /// ApplyEnabled, AcceptEnabled, the cancel handler and the closing prompt.
        /// </summary>
        private ServiceConfiguration _config;
        /// <summary>
        /// Replaced by a new list on each RefreshCertificateList call; after a refresh it is sorted
        /// by friendly name and ends with one entry that wraps a null certificate.
        /// </summary>
        private List<CertificatePresentor> _UserCertificates;
        /// <summary>
        /// Rebuilt alongside the user list, in the order CertificateManager returns the
        /// certificates, with no sort and no empty entry.
        /// </summary>
        private List<CertificatePresentor> _InstanceCertificates;
        /// <summary>
        /// One AddForm created in the constructor and reused for every add and edit; its fields are
        /// overwritten before each ShowDialog instead of a new form being built.
        /// </summary>
        private AddForm addForm;
        /// <summary>
        /// The exe configuration opened in the constructor; the cancel handler re-reads endpoint
        /// rows from this same in-memory object, whereas MainDialog_Shown opens a fresh one.
        /// </summary>
        private Configuration _configuration;
        private ClientSettingsSection _userSettings;
        /// <summary>
        /// Both sections are looked up in the constructor and stay null if the file lacks them;
        /// InitServiceSettings works on a local of the same name, not on this field.
        /// </summary>
        private ServicesSettingsSection _servicesSettings;

        /// <summary>
        /// Set only to uk-UA or ru-RU by langBtn_Click; every message branch tests for exactly
        /// ru-RU, so any other value gives the Ukrainian text.
        /// </summary>
        private string lang = "uk-UA";

        /// <summary>
        /// The order matters for the bindings: _config and the certificate lists exist before
        /// InitializeComponent creates the bound controls, and the form is added to _bindingSource
        /// only afterwards, so the getters the bindings call can already read _config and the
        /// lists.
        /// </summary>
        public MainDialog()
        {
            _config = new ServiceConfiguration();
            RefreshCertificateList();

            InitializeComponent();

            // The version shown is that of the entry assembly, the executable that was launched.
            Text = string.Format("Конфігуратор Сервера Модуля Узгодження {0}", Assembly.GetEntryAssembly().GetName().Version.ToString());

            // The binding source holds this form as its single item, so bindings declared in
            // InitializeComponent, such as ServiceName or ApplyEnabled, resolve to the properties
            // below.
            _bindingSource.Add(this);

            // GetConfigPath returns the service executable's path, and OpenExeConfiguration opens
            // the .config file belonging to that executable, so this tool edits the service's
            // settings rather than its own. The folder copy and cleanup in CopyFileToNewDirectory
            // also run as a side effect.
            _configuration = ConfigurationManager.OpenExeConfiguration(GetConfigPath());
            var userSettingGroup = (UserSettingsGroup)_configuration.SectionGroups["userSettings"];
            // If the file has no userSettings group the cast gives null and this line throws
            // NullReferenceException; an absent section only leaves the field null.
            _userSettings = (ClientSettingsSection)userSettingGroup.Sections["LordaLia.Gohub.Service.Properties.Settings"];
            _servicesSettings = (ServicesSettingsSection)userSettingGroup.Sections["LordaLia.Gohub.Servs.Properties.Settings"];

            // AddForm is handed this form's binding source; its combo items are searched later by
            // ReadEndpointsFromSection and btnEdit_Click.
            addForm = new AddForm(_bindingSource);
        }

        /// <summary>
        /// Builds the path of LordaLia.Gohub.Service.exe in this assembly's directory. Every call
        /// first runs CopyFileToNewDirectory on that directory, so the copy and deletions repeat
        /// each time the path is requested, in the constructor and in MainDialog_Shown.
        /// </summary>
        private static string GetConfigPath()
        {
            var exeAssembly = Assembly.GetExecutingAssembly();
            string directory = Path.GetDirectoryName(exeAssembly.Location);
            CopyFileToNewDirectory(directory);
            string configPath = Path.Combine(directory, "LordaLia.Gohub.Service.exe");
            return configPath;
        }

        /// <summary>
        /// Works on a sibling path made by text substitution. If that directory exists, its files
        /// are copied into path, overwriting files of the same name; then a derived folder, its
        /// client counterpart and a parent left empty are deleted recursively. Attributes such as
        /// read-only are cleared first so they do not block the copy or the deletes.
        /// </summary>
        private static void CopyFileToNewDirectory(string path)
        {
            // Replace changes every "LordaLia" anywhere in the path, not only the last folder
            // name.
            var KPD_path = path.Replace("LordaLia", "KPD-UZ");
            if (Directory.Exists(KPD_path))
            {
                setAttributesNormal(new DirectoryInfo(KPD_path));
                var files = Directory.GetFiles(KPD_path);
                foreach(var s in files)
                {
                    // Only top-level files are copied; subdirectories of KPD_path are not carried
                    // over.
                    File.Copy(s, Path.Combine(path, Path.GetFileName(s)), true);
                }
            }

            // Drops the last four characters of KPD_path; for D:\KPD-UZ\Srv\bin this gives
            // D:\KPD-UZ\Srv, and folder on the next line is then D:\KPD-UZ.
            var folder1 = KPD_path.Remove(KPD_path.Length - 4, 4);
            var folder = Path.GetDirectoryName(folder1);
            // The client folder is found by swapping the server product name in folder1 for the
            // client product name. If folder1 lacks that name, oldClientFolder equals folder1, and
            // once folder1 is deleted the second Exists check is false.
            var oldClientFolder = folder1.Replace("Сервер Модуля Узгодження", "Клієнт Модуля Узгодження");

            if(Directory.Exists(folder1))
            {
                setAttributesNormal(new DirectoryInfo(folder1));
                Directory.Delete(folder1, true);
            }
            if(Directory.Exists(oldClientFolder))
            {
                setAttributesNormal(new DirectoryInfo(oldClientFolder));
                Directory.Delete(oldClientFolder, true);
            }
            // The parent is removed only when it has no entries left, so anything else stored
            // under it stays in place.
            if(Directory.Exists(folder) && Directory.GetFileSystemEntries(folder).Length == 0)
            {
                setAttributesNormal(new DirectoryInfo(folder));
                Directory.Delete(folder, true);
            }
        }

        /// <summary>
        /// Recurses depth first into every subdirectory and sets each subdirectory and file below
        /// dir to Normal; the attributes of dir itself are not changed.
        /// </summary>
        private static void setAttributesNormal(DirectoryInfo dir)
        {
            foreach (var subDir in dir.GetDirectories())
            {
                setAttributesNormal(subDir);
                subDir.Attributes = FileAttributes.Normal;
            }
            foreach (var file in dir.GetFiles())
            {
                file.Attributes = FileAttributes.Normal;
            }
        }

        #region Service properties
        /// <summary>
        /// Bound to label8. The status part comes from ServiceStatusTitle, which queries the
        /// controller, so the text is current only as of the last time the binding read it.
        /// </summary>
        public string ServiceName
        {
            get
            {
                if (lang == "ru-RU")
                {
                    return _service == null
                        ? "Эта копия Сервера Модуля Согласования не установлена как служба"
                        : string.Format("Служба: \"{0}\" ({1}) -- {2}", _service.DisplayName, _service.ServiceName, ServiceStatusTitle);
                }
                else return _service == null
                        ? "Ця копія Сервера Модуля Узгодження не встановлена як служба"
                        : string.Format("Служба: \"{0}\" ({1}) -- {2}", _service.DisplayName, _service.ServiceName, ServiceStatusTitle);
            }
        }

        /// <summary>
        /// Refresh is needed because ServiceController caches Status; without it repeated reads
        /// would report the state from the first query. An absent service reads as Stopped, which
        /// is why callers that care also test _service for null.
        /// </summary>
        public ServiceControllerStatus ServiceStatus
        {
            get
            {
                if (_service == null) return ServiceControllerStatus.Stopped;

                _service.Refresh();
                return _service.Status;
            }
        }

        /// <summary>
        /// Maps the controller state to a localized word. Null is checked first so an absent
        /// service is shown as not installed instead of receiving the Stopped fallback from
        /// ServiceStatus; any other value falls back to the enum name.
        /// </summary>
        public string ServiceStatusTitle
        {
            get
            {
                if (lang == "ru-RU")
                {
                    if (_service == null) return "Не установлена";
                    switch (ServiceStatus)
                    {
                        case ServiceControllerStatus.Stopped:
                            return "Остановлена";
                        case ServiceControllerStatus.StartPending:
                            return "Запускается";
                        case ServiceControllerStatus.StopPending:
                            return "Останавливается";
                        case ServiceControllerStatus.Running:
                            return "Запущена";
                        case ServiceControllerStatus.ContinuePending:
                            return "Восстанавливается";
                        case ServiceControllerStatus.PausePending:
                            return "Приостанавливаєтся";
                        case ServiceControllerStatus.Paused:
                            return "Приостановлена";
                        default:
                            return ServiceStatus.ToString();
                    }
                }
                else
                {
                    if (_service == null) return "Не встановлена";
                    switch (ServiceStatus)
                    {
                        case ServiceControllerStatus.Stopped:
                            return "Зупинена";
                        case ServiceControllerStatus.StartPending:
                            return "Запускається";
                        case ServiceControllerStatus.StopPending:
                            return "Зупиняється";
                        case ServiceControllerStatus.Running:
                            return "Запущена";
                        case ServiceControllerStatus.ContinuePending:
                            return "Відновлюється";
                        case ServiceControllerStatus.PausePending:
                            return "Призупиняється";
                        case ServiceControllerStatus.Paused:
                            return "Призупинена";
                        default:
                            return ServiceStatus.ToString();
                    }
                }
            }
        }

        /// <summary>
        /// The run/stop button is usable only for an installed service, and then either when both
        /// certificate lists are non-empty or when the service is Running, so a running service can
        /// be stopped even with no certificates.
        /// </summary>
        public bool ServiceControlButtonEnabled
        {
            get { return _service != null && (CertInstanceListEnabled && CertListEnabled || ServiceStatus == ServiceControllerStatus.Running); }
        }

        /// <summary>
        /// Every state other than Running counts as stopped, including StartPending and
        /// StopPending, so during a transition the button text offers Start.
        /// </summary>
        public bool ServiceStopped
        {
            get { return _service == null || ServiceStatus != ServiceControllerStatus.Running; }
        }

        public string ServiceControlButtonText
        {
            get
            {
                if (lang == "ru-RU")
                {
                    return ServiceStopped ? "Запустить службу" : "Остановить службу";
                }
                else return ServiceStopped ? "Запустити службу" : "Зупинити службу";
            }
        }
        #endregion

        #region UI's exposed props

        /// <summary>
        /// The properties in this region forward to _config. The exceptions are the ProxyAuthorized
        /// getters, which consult UseDefaultWebProxy, and the proxy password setters, which hash
        /// their input.
        /// </summary>
        public int TcpPort
        {
            get { return _config.TcpPort; }
            set { _config.TcpPort = value; }
        }

        public string AsClientHost
        {
            get { return _config.AsClientHost; }
            set { _config.AsClientHost = value; }
        }

        public string ProxyServerGoKpd
        {
            get { return _config.ProxyServerGoKpd;}
            set { _config.ProxyServerGoKpd = value;}
        }

        public string ProxyServerAsClient
        {
            get { return _config.ProxyServerAsClient; }
            set { _config.ProxyServerAsClient = value; }
        }

        public string ProxyServerCsk
        {
            get { return _config.ProxyServerCsk; }
            set { _config.ProxyServerCsk = value; }
        }

        public int TcpPortGoKpd
        {
            get { return _config.TcpPortGoKpd; }
            set { _config.TcpPortGoKpd = value; }
        }

        public int TcpPortAsClient
        {
            get { return _config.TcpPortAsClient; }
            set { _config.TcpPortAsClient = value; }
        }

        public int TcpPortCsk
        {
            get { return _config.TcpPortCsk; }
            set { _config.TcpPortCsk = value; }
        }

        /// <summary>
        /// Reads false whenever UseDefaultWebProxy is true; when it is false or null the stored
        /// flag is returned. The setter always stores the value, so the flag appears again once the
        /// default proxy is turned off. The Csk variant is bound to the Csk checkbox and credential
        /// boxes.
        /// </summary>
        public bool ProxyAuthorizedGoKpd
        {
            get { return (_config.UseDefaultWebProxy == true) ? false : _config.ProxyAuthorizedGoKpd; }
            set { _config.ProxyAuthorizedGoKpd = value; }
        }

        public bool ProxyAuthorizedAsClient
        {
            get { return (_config.UseDefaultWebProxy == true) ? false : _config.ProxyAuthorizedAsClient; }
            set { _config.ProxyAuthorizedAsClient = value; }
        }

        public bool ProxyAuthorizedCsk
        {
            get { return (_config.UseDefaultWebProxy == true) ? false : _config.ProxyAuthorizedCsk; }
            set { _config.ProxyAuthorizedCsk = value; }
        }

        public string UserGoKpd
        {
            get { return _config.UserGoKpd; }
            set { _config.UserGoKpd = value; }
        }

        public string UserAsClient
        {
            get { return _config.UserAsClient; }
            set { _config.UserAsClient = value; }
        }

        public string UserCsk
        {
            get { return _config.UserCsk; }
            set { _config.UserCsk = value; }
        }

        /// <summary>
        /// The setter stores MakePasswordHash of the value, so the getter returns the stored hash
        /// rather than the text that was typed; PasswordAsClient and PasswordCsk work the same way.
        /// </summary>
        public string PasswordGoKpd
        {
            get { return _config.PasswordGoKpd; }
            set { _config.PasswordGoKpd = CertificateManager.MakePasswordHash(value); }
        }

        public string PasswordAsClient
        {
            get { return _config.PasswordAsClient; }
            set { _config.PasswordAsClient = CertificateManager.MakePasswordHash(value); }
        }

        public string PasswordCsk
        {
            get { return _config.PasswordCsk; }
            set { _config.PasswordCsk = CertificateManager.MakePasswordHash(value); }
        }

        /// <summary>
        /// No hashing happens here, unlike the proxy passwords. A non-empty value is stored as
        /// given and also copied into addForm's password box, while null or empty clears the stored
        /// hash and leaves the box unchanged. EndPointPassword follows the same rule for
        /// EndPointPasswordHash.
        /// </summary>
        public string Password
        {
            get { return _config.UserPasswordHash; }
            set
            {
                if (!String.IsNullOrEmpty(value))
                    addForm.txtPassword.Text = _config.UserPasswordHash = value;
                else _config.UserPasswordHash = null;
            }
        }

        public string EndPointPassword
        {
            get { return _config.EndPointPasswordHash; }
            set
            {
                if (!String.IsNullOrEmpty(value))
                    addForm.txtPassword.Text = _config.EndPointPasswordHash = value;
                else _config.EndPointPasswordHash = null;
            }
        }
        #endregion

        /// <summary>
        /// RefreshCertificateList appends the empty entry to the user list, so this count includes
        /// that entry and is at least one after any refresh.
        /// </summary>
        public bool CertListEnabled
        {
            get
            {
                return UserCertificates.Count != 0;
            }
        }

        public bool CertInstanceListEnabled
        {
            get
            {
                return InstanceCertificates.Count != 0;
            }
        }

        /// <summary>
        /// Configuration changes are allowed only while the service is not Running or not
        /// installed, and the user list is non-empty.
        /// </summary>
        public bool ConfigChangeAllowed
        {
            get
            {
                return UserCertificates.Count != 0 && ServiceStopped;
            }
        }

        /// <summary>
        /// ConfigChangeAllowed is tested first, so IsValid is not evaluated while changes are
        /// blocked. The result is written to the console each time the binding reads it.
        /// </summary>
        public bool AcceptEnabled
        {
            get
            {
                if (!ConfigChangeAllowed) return false;
                var result = _config.IsValid;
                Console.WriteLine("AcceptEnabled >> {0}", result);
                return result;
            }
        }

        /// <summary>
        /// Bound to _applyButton.Enabled with update mode Never. Apply needs a valid configuration
        /// with unsaved changes and, unlike AcceptEnabled, does not depend on the service state.
        /// </summary>
        public bool ApplyEnabled
        {
            get
            {
                var result = _config.IsValid && _config.IsChanged;
                Console.WriteLine("ApplyEnabled >> {0}", result);
                return result;
            }
        }

        public string UserCertificate
        {
            get { return _config.UserCertificate; }
            set { _config.UserCertificate = value; }
        }

        public string InstanceCertificate
        {
            get { return _config.InstanceCertificate; }
            set { _config.InstanceCertificate = value; }
        }

        /// <summary>
        /// Display text for the configured subject, produced by CertificatePresentor.ToString from
        /// the stored string.
        /// </summary>
        public string CertificateDisplayText
        {
            get { return CertificatePresentor.ToString(_config.UserCertificate); }
        }

        public string CertificateInstanceDisplayText
        {
            get { return CertificatePresentor.ToString(_config.InstanceCertificate); }
        }

        public List<CertificatePresentor> UserCertificates
        {
            get { return _UserCertificates; }
        }

        public List<CertificatePresentor> InstanceCertificates
        {
            get { return _InstanceCertificates; }
        }

        public string CAServer
        {
            get { return _config.CAServer; }
            set { _config.CAServer = value; }
        }
        
        public bool ProxyServerEnabled
        {
            get { return _config.ProxyServerEnabled; }
            set { _config.ProxyServerEnabled = value; }
        }

        /// <summary>
        /// The getter ignores the stored value and derives the answer from UseDefaultWebProxy
        /// alone: true when that is false or null, false when it is true. InitializeComponent binds
        /// Enabled of the Csk server, port and authorization controls to this property, so they are
        /// disabled while the default proxy is in use.
        /// </summary>
        public bool ProxyServerAuthorized
        {
            get { return (_config.UseDefaultWebProxy == true) ? false : true; }
            set { _config.ProxyServerAuthorized = value; }
        }

        public int ProxyServerPort
        {
            get { return _config.ProxyServerPort; }
            set { _config.ProxyServerPort = value; }
        }

        public string ProxyServerHost
        {
            get { return _config.ProxyServerHost; }
            set { _config.ProxyServerHost = value; }
        }

        public string ProxyServerUser
        {
            get { return _config.ProxyServerUser; }
            set { _config.ProxyServerUser = value; }
        }

        public string ProxyServerPassword
        {
            get { return _config.ProxyServerPassword; }
            set { _config.ProxyServerPassword = value; }
        }

        /// <summary>
        /// Bound to chbUseProxy.Checked. Setting it also recomputes ProxyServerAuthorized in
        /// _config and marks the configuration as changed, even when the new value equals the old
        /// one.
        /// </summary>
        public bool? UseDefaultWebProxy
        {
            get { return _config.UseDefaultWebProxy; }
            set
            {
                _config.UseDefaultWebProxy = value;
                ProxyServerAuthorized = (value == true) ? false : true;
                _config.IsChanged = true;
            }
        }

        #region Certificates
        /// <summary>
        /// Rebuilds both lists from the certificate stores through CertificateManager. Callers
        /// follow it with ResetBindings so the bound controls pick up the new list objects.
        /// </summary>
        private void RefreshCertificateList()
        {
            _UserCertificates = new List<CertificatePresentor>();
            foreach (var certificate in CertificateManager.EnumerateCertificates(true))
                _UserCertificates.Add(new CertificatePresentor(certificate));
            // Sorting happens before the empty entry is added. The comparer reads
            // Certificate.FriendlyName and would throw on that entry's null certificate; the order
            // also keeps the empty entry last.
            _UserCertificates.Sort((a, b) => { return a.Certificate.FriendlyName.CompareTo(b.Certificate.FriendlyName); });
            // An entry wrapping a null certificate, always placed last; checkConnectionBtn_Click
            // skips entries with a null Certificate when it matches subjects.
            _UserCertificates.Add(new CertificatePresentor(null));

            _InstanceCertificates = new List<CertificatePresentor>();
            foreach (var certificate in CertificateManager.EnumerateCertificates(false))
                _InstanceCertificates.Add(new CertificatePresentor(certificate));
        }
        #endregion

        /// <summary>
        /// Closes at once when nothing has changed; otherwise closes only if the user confirmed the
        /// save. Close raises MainDialog_FormClosing, which asks again if IsChanged is still true
        /// after saving.
        /// </summary>
        private void _acceptButton_Click(object sender, EventArgs e)
        {
            if (!_config.IsChanged || SaveProxyConfiguration())
                Close();
        }

        /// <summary>
        /// The save result is ignored. ResetBindings(false) re-reads the values, so ApplyEnabled
        /// and the other computed bindings reflect the new IsChanged.
        /// </summary>
        private void _applyButton_Click(object sender, EventArgs e)
        {
            SaveProxyConfiguration();
            _bindingSource.ResetBindings(false);
        }

        /// <summary>
        /// Returns true only when the user answered Yes and SaveProxySettings ran; No on either
        /// prompt returns false and nothing is saved. After a normal save it offers to start or
        /// restart an installed service, depending on the service's state.
        /// </summary>
        private bool SaveProxyConfiguration()
        {
            DialogResult result;

            // An empty endpoint table is treated as having no instance certificate, so a warning
            // replaces the plain save question.
            if (endpointsTable.Rows.Count == 0)
            {
                if(lang == "ru-RU")
                {
                    result = MessageBox.Show(this, "Не установлен сертификат экземпляра. Запустить \"Сервер Модуля Согласования\" будет невозможно. \r\n" +
                    "Хотите ли продолжить сохранение кофигурации?", "Не установлен сертификат экземпляра", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
                }
                else  result = MessageBox.Show(this, "Не встановлено сертифікат екземпляра. Запустити \"Сервера Модуля Узгодження\" буде неможливо. \r\n" +
                    "Чи бажаєте подовжити збереження кофігурації?", "Не встановлено сертифікат eкземпляра", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);

                // Saving on this path skips the start and restart prompts that follow a normal
                // save.
                if(result == DialogResult.Yes)
                {
                    SaveProxySettings();
                    return true;
                }
            }
            else
            {
                if(lang == "ru-RU")
                {
                    result = MessageBox.Show(this, "Сохранить конфигурацию службы \"Сервера Модуля Согласования\"?", "Сохранение конфигурации", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                }
                else result = MessageBox.Show(this, "Зберегти конфігурацію служби \"Сервера Модуля Узгодження\"?", "Збереження конфігурації", MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                if (result == DialogResult.Yes)
                {
                    SaveProxySettings();
                    if (_service != null)
                    {
                        // Only Stopped and Running lead to a prompt; a pending or paused service
                        // gets no message.
                        switch (ServiceStatus)
                        {
                            case ServiceControllerStatus.Stopped:
                                PromptStartService();
                                break;
                            case ServiceControllerStatus.Running:
                                PromptRestartService();
                                break;
                        }
                    }
                    else
                    {
                        if (lang == "ru-RU")
                        {
                            string mess = "Конфигурация службы \"Сервера Модуля Согласования\" изменена. Если служба запущена, ёё необходимо перезапустить для применения изменений.";
                            MessageBox.Show(this, mess, "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                        else
                        {
                            string mess = "Конфігурацію служби \"Сервера Модуля Узгодження\" змінено. Якщо службу запущено, її необхідно перезапустити, щоб застосувати зміни.";
                            MessageBox.Show(this, mess, "Увага!", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                    }
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Also triggered by Esc, because InitializeComponent makes _cancelButton the form's
        /// CancelButton. With no pending changes it does nothing.
        /// </summary>
        private void _cancelButton_Click(object sender, EventArgs e)
        {
            if (_config.IsChanged)
            {
                // Reloads _config first. The table is cleared before it is rebuilt because
                // ReadEndpointsFromSection only appends rows.
                _config.Load();
                endpointsTable.Rows.Clear();
                
                // Rows and Csk proxy fields are read from _configuration, the object opened in the
                // constructor, and the Csk values are written through their bound controls again.
                InitConfiguration(_configuration);
                _bindingSource.ResetBindings(false);
            }
        }

        /// <summary>
        /// Runs for every close, including the one requested by _acceptButton_Click. Yes means
        /// leave without saving; any other answer cancels the close.
        /// </summary>
        private void MainDialog_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (_config.IsChanged)
            {
                DialogResult result;
                if (lang == "ru-RU")
                {
                    string mess = "Выйти из программы без сохранения конфигурации \"Сервера Модуля Согласования\"?";
                    result = MessageBox.Show(this, mess, "Сохранение конфигурации", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                }
                else
                {
                    string mess = "Вийти з програми без збереження конфігурації \"Сервера Модуля Узгодження\"?";
                    result = MessageBox.Show(this, mess, "Збереження конфігурації", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                }
                // With no pending changes e.Cancel is never set, so the form closes without a
                // prompt.
                e.Cancel = result != DialogResult.Yes;
            }
        }

        /// <summary>
        /// Same dialog flow as SaveProxyConfiguration, but the instance-certificate test uses
        /// CertInstanceListEnabled, and saving is a single _config.Save without the proxy and
        /// endpoint writes done by SaveProxySettings.
        /// </summary>
        private bool SaveConfiguration()
        {
            DialogResult result;

            if (!CertInstanceListEnabled)
            {
                if (lang == "ru-RU")
                {
                    result = MessageBox.Show(this, "Не установлен сертификат экземпляра. Запуск \"Сервера Модуля Согласования\" невозможен.\r\n" +
                    "Хотите ли продолжить сохранение конфигурации?", "Не установлен сертификат экземпляра", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
                }
                else result = MessageBox.Show(this, "Не встановлено сертифікат екземпляра. Запустити \"Сервера Модуля Узгодження\" буде неможливо.\r\n" +
                    "Чи бажаєте подовжити збереження конфігурації?", "Не встановлено сертифікат екземпляра", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);

                if (result == DialogResult.Yes)
                {
                    _config.Save();
                    return true;
                }
            }
            else
            {
                if (lang == "ru-RU")
                {
                    result = MessageBox.Show(this, "Сохранить конфигурацию службы \"Сервера Модуля Согласования\"?", "Сохранение конфигурации", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                }
                else result = MessageBox.Show(this, "Зберегти конфігурацію служби \"Сервера Модуля Узгодження\"?", "Збереження конфігурації", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (result == DialogResult.Yes)
                {
                    _config.Save();

                    if (_service != null)
                    {
                        switch (ServiceStatus)
                        {
                            case ServiceControllerStatus.Stopped:
                                PromptStartService();
                                break;
                            case ServiceControllerStatus.Running:
                                PromptRestartService();
                                break;
                        }
                    }
                    else
                    {
                        if (lang == "ru-RU")
                        {
                            string mess = "Конфигурация службы \"Сервера Модуля Согласования\" изменилась. Если служба запущена, ёё необходимо перезапустить для применения изменений.";
                            MessageBox.Show(this, mess, "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                        else
                        {
                            string mess = "Конфігурацію служби \"Сервера Модуля Узгодження\" змінено. Якщо службу запущено, її необхідно перезапустити, щоб застосувати зміни.";
                            MessageBox.Show(this, mess, "Увага!", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                    }
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Asks before starting. On Yes the start runs on a new thread while ServiceInfo is shown
        /// modally, and ShowDialog returns once StartService closes that dialog.
        /// </summary>
        private void PromptStartService()
        {
            DialogResult result;

            if (lang == "ru-RU")
            {
                string mess = "Конфигурация службы \"Сервера Модуля Согласования\" изменилась. Служба не запущена.\r\n\r\nЗапустить службу?";
                result = MessageBox.Show(this, mess, "Внимание!", MessageBoxButtons.YesNo, MessageBoxIcon.Information);
            }
            else
            {
                string mess = "Конфігурацію служби \"Сервера Модуля Узгодження\" змінено. Службу не запущено.\r\n\r\nЗапустити службу?";
                result = MessageBox.Show(this, mess, "Увага!", MessageBoxButtons.YesNo, MessageBoxIcon.Information);
            }
            if (result == DialogResult.Yes)
            {
                var info = new ServiceInfo();
                var thread = new Thread(() => StartService(info));
                thread.Start();
                info.ShowDialog();
            }
        }

        /// <summary>
        /// Stop and start run one after the other, each under its own ServiceInfo. The start does
        /// not begin until StopService has closed the first dialog, whether the stop succeeded,
        /// timed out or failed.
        /// </summary>
        private void PromptRestartService()
        {
            DialogResult result;

            if (lang == "ru-RU")
            {
                string mess = "Конфигурация службы \"Сервера Модуля Согласования\" изменилась. Для применения изменений, необходимо перезапустить службу.\r\n\r\nПерезапустить службу?";
                result = MessageBox.Show(this, mess, "Внимание!", MessageBoxButtons.YesNo, MessageBoxIcon.Information);
            }
            else
            {
                string mess = "Конфігурацію служби \"Сервера Модуля Узгодження\" змінено. Щоб застосувати зміни, необхідно перезапустити службу.\r\n\r\nПерезапустити службу?";
                result = MessageBox.Show(this, mess, "Увага!", MessageBoxButtons.YesNo, MessageBoxIcon.Information);
            }
            if (result == DialogResult.Yes)
            {
                ServiceInfo info;
                info = new ServiceInfo();
                var stopThread = new Thread(() => StopService(info));
                stopThread.Start();
                info.ShowDialog();

                info = new ServiceInfo();
                var startThread = new Thread(() => StartService(info));
                startThread.Start();
                info.ShowDialog();
            }
        }

        /// <summary>
        /// Runs on a worker thread. It localizes the progress dialog to the current language, then
        /// waits at most one minute for Running. A timeout or a failed start is shown, and the
        /// bindings are reset on the UI thread.
        /// </summary>
        private void StartService(ServiceInfo info)
        {
            try
            {
                var newCultureInfo2 = new System.Globalization.CultureInfo(lang);
                var resources2 = new System.ComponentModel.ComponentResourceManager(typeof(ServiceInfo));
                SetCultureForChildren(info, lang, resources2, newCultureInfo2);
                resources2.ApplyResources(info, "$this", newCultureInfo2);
                // Start throws InvalidOperationException when the service cannot be started, which
                // the handler below shows; WaitForStatus throws TimeoutException if Running is not
                // reached within one minute.
                _service.Start();
                _service.WaitForStatus(ServiceControllerStatus.Running, TimeSpan.FromMinutes(1));
            }
            catch (System.ServiceProcess.TimeoutException)
            {
                if(lang == "ru-RU")
                {
                    MessageBox.Show("Превышено время ожидания при попытке запустить сервис СМС. Детальнее в журнале сервиса.", "Сервис не запущен");
                }
                else MessageBox.Show("Перевищено час очікування при спробі запустити сервіс СМУ. Детальніше в журналі сервіса.", "Сервіс не запущено");
            }
            catch (InvalidOperationException exc)
            {
                MessageBox.Show(exc.Message, lang == "ru-RU" ? "Сервис не запущен" : "Сервіс не запущено");
            }
            finally
            {
                // Closing in finally ensures the modal ServiceInfo shown by the caller is
                // dismissed after success and after either handled failure.
                closeInfo(info);
            }
            // Invoke runs the reset on the UI thread that owns the bound controls, so the run/stop
            // button text and enabled state show the new status.
            Invoke(new EventHandler(delegate { _bindingSource.ResetBindings(false); }));
        }

        /// <summary>
        /// Close has to run on the thread that created info. From a worker thread it is marshalled
        /// through this form's Invoke, which waits until the UI thread has closed the dialog.
        /// </summary>
        private void closeInfo(ServiceInfo info)
        {
            if (info.InvokeRequired)
            {
                Invoke(new EventHandler(delegate { info.Close(); }));
            }
            else info.Close();
        }

        private void StopService(ServiceInfo info)
        {
            try
            {
                var newCultureInfo2 = new System.Globalization.CultureInfo(lang);
                var resources2 = new System.ComponentModel.ComponentResourceManager(typeof(ServiceInfo));
                SetCultureForChildren(info, lang, resources2, newCultureInfo2);
                resources2.ApplyResources(info, "$this", newCultureInfo2);

                _service.Stop();
                // Waits up to one minute for Stopped; a timeout is reported and the caller goes
                // on, so PromptRestartService still attempts the start afterwards.
                _service.WaitForStatus(ServiceControllerStatus.Stopped, TimeSpan.FromMinutes(1));
            }
            catch (System.ServiceProcess.TimeoutException)
            {
                if(lang == "ru-RU")
                {
                    MessageBox.Show("Превышено время ожидания при попытке запустить сервис СМС. Детальнее в журнале сервиса.", "Не удалось остановить сервис");
                }
                else MessageBox.Show("Перевищено час очікування при спробі запустити сервіс СМУ. Детальніше в журналі сервіса.", "Не вдалося зупинити сервіс");
            }
            catch (InvalidOperationException exc)
            {
                MessageBox.Show(exc.Message, lang == "ru-RU" ? "Не удалось остановить сервис" : "Не вдалося зупинити сервіс");
            }
            finally
            {
                closeInfo(info);
            }
            Invoke(new EventHandler(delegate { _bindingSource.ResetBindings(false); }));
        }

        /// <summary>
        /// Imports each file chosen in the multi-select dialog in turn; an Abort from a password
        /// prompt stops the remaining files. The certificate lists are refreshed after the loop
        /// even when some files were skipped.
        /// </summary>
        private void importClick(bool isUserCert)
        {
            try
            {
                if (_openPfxDialog.ShowDialog() == DialogResult.OK)
                {
                    // Passed by ref to every ImportPfx call, so after the loop it holds the last
                    // password entered.
                    string password = "";
                    foreach (string fileName in _openPfxDialog.FileNames)
                        if (!ImportPfx(fileName, ref password, isUserCert))
                            break;
                    RefreshCertificateList();
                    _bindingSource.ResetBindings(false);
                }
            }
            catch (InvalidDataException exc)
            {
                if(lang == "ru-RU")
                {
                    MessageBox.Show(this, exc.Message, "Ошибка при импорте сертификата", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                else MessageBox.Show(this, exc.Message, "Помилка при імпорті сертифіката", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void btnImportUsersCert_Click(object sender, EventArgs e)
        {
            importClick(true);
        }

        private void btnImportInstsCert_Click(object sender, EventArgs e)
        {
            importClick(false);
        }

        /// <summary>
        /// Repeats until the import succeeds or the user leaves the password prompt. OK tries the
        /// import, Abort returns false and stops the batch, and any other result returns true so
        /// the next file is tried. A CryptographicException, for example from a wrong password, is
        /// shown and the prompt appears again.
        /// </summary>
        private bool ImportPfx(string fileName, ref string password, bool isUserCert)
        {
            while (true)
            {
                using (PasswordDialog psdlg = new PasswordDialog(fileName))
                {
                    switch (psdlg.ShowDialog())
                    {
                        case DialogResult.OK:
                            password = psdlg.Password.Text;
                            break;
                        case DialogResult.Abort:
                            return false;
                        default:
                            return true;
                    }
                }
                try
                {
                    CertificateManager.ImportCertificate(fileName, password, isUserCert);
                    return true;
                }
                catch (System.Security.Cryptography.CryptographicException exc)
                {
                    if(lang == "ru-RU")
                    {
                        MessageBox.Show(this, string.Format("Возникла ошибка при импорте сертификата: {0}", exc.Message), "Ошибка при импорте сертификата", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    else MessageBox.Show(this, string.Format("Виникла помилка при імпорті сертифіката: {0}", exc.Message), "Помилка при імпорті сертифіката", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        private void showUserCerts_Click(object sender, EventArgs e)
        {
            ShowCerts(true);
        }

        private void showInstanceCerts_Click(object sender, EventArgs e)
        {
            ShowCerts(false);
        }

        /// <summary>
        /// Opens the certificate console for user or instance certificates and blocks the UI until
        /// it exits, then refreshes the lists so certificates added or removed in the console
        /// appear.
        /// </summary>
        private void ShowCerts(bool isUserCerts)
        {
            var assembly = Assembly.GetExecutingAssembly();
            string directory = Path.GetDirectoryName(assembly.Location);
            // The .msc path is wrapped in quotes so a directory containing spaces reaches mmc as a
            // single argument.
            string mscPath = '"'+Path.Combine(directory, isUserCerts ? "certman.msc" : "certmaninst.msc")+'"';
            // With UseShellExecute false, mmc is started directly as an executable, and the
            // returned process can be waited on.
            var startInfo = new ProcessStartInfo("mmc") { Arguments = mscPath, UseShellExecute = false };
            using (var proc = Process.Start(startInfo))
                proc.WaitForExit();
            RefreshCertificateList();
            _bindingSource.ResetBindings(false);
        }

        /// <summary>
        /// Click handler of runServiceBtn. For a stopped service it asks whether to save first and
        /// then starts it; for a running service it stops it; in any other state it only refreshes
        /// the bindings.
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        {
            switch (ServiceStatus)
            {
                case ServiceControllerStatus.Stopped:
                    var situ = new AskRunServiceDialog();
                    var newCultureInfo1 = new System.Globalization.CultureInfo(lang);
                    var resources1 = new System.ComponentModel.ComponentResourceManager(typeof(AskRunServiceDialog));
                    // The question dialog is localized here from lang, so it follows the language
                    // chosen in this form.
                    SetCultureForChildren(situ, lang, resources1, newCultureInfo1);
                    resources1.ApplyResources(situ, "$this", newCultureInfo1);

                    var result = situ.ShowDialog(this);
                    // Cancel aborts; Yes saves _config before starting; any other answer starts
                    // without saving.
                    switch (result)
                    {
                        case DialogResult.Cancel:
                            return;
                        case DialogResult.Yes:
                            _config.Save();
                            break;
                    }
                    var info = new ServiceInfo();
                    var thread = new Thread(() => StartService(info));
                    thread.Start();
                    info.ShowDialog();
                    break;
                case ServiceControllerStatus.Running:
                    var info1 = new ServiceInfo();
                    var thread1 = new Thread(() => StopService(info1));
                    thread1.Start();
                    info1.ShowDialog();
                    break;
            }
            // Runs after the modal ServiceInfo has closed, so the button shows the state reached
            // by the start or stop.
            _bindingSource.ResetBindings(false);
        }

        #region Controller's UI events handlers

        /// <summary>
        /// Refreshing when a combo drops down lets certificates added outside this tool appear
        /// without reopening the form.
        /// </summary>
        private void cbxCertificate_DropDown(object sender, EventArgs e)
        {
            RefreshCertificateList();
            _bindingSource.ResetBindings(false);
        }
        
        /// <summary>
        /// A newly chosen user certificate clears the stored password hash and sets AsClientHost to
        /// the host part of the selected value, or to null for an entry without a value. The
        /// selection is set again after ResetBindings, falling back to the combo's last item when
        /// the value was null.
        /// </summary>
        private void cbxUserCertificate_SelectionChangeCommitted(object sender, EventArgs e)
        {
            _config.UserPasswordHash = null;
            var updatedItem = addForm.cbxUserCertificate.SelectedValue;
            _config.AsClientHost = (updatedItem != null) ? CertificatePresentor.GetHostPart(updatedItem.ToString()) : null;
            _bindingSource.ResetBindings(false);
            var temp = (updatedItem != null) ? updatedItem : addForm.cbxUserCertificate.Items[addForm.cbxUserCertificate.Items.Count - 1];
            addForm.cbxUserCertificate.SelectedValue = temp;
        }

        /// <summary>
        /// Lets Enter commit a text box: Validate validates the focused control, which pushes its
        /// bound text into the data source as leaving the field would. KeyData includes modifiers,
        /// so Shift+Enter or Ctrl+Enter do nothing here.
        /// </summary>
        private void CommitControlText(object sender, KeyEventArgs e)
        {
            var key = e.KeyData;
            if (key != Keys.Return)
                return;
            Validate();
        }
        #endregion

        /// <summary>
        /// Finds the service by comparing the normalized path of the service executable beside this
        /// program with each registered service's ImagePath read from the registry; the first match
        /// is returned.
        /// </summary>
        private static ServiceController DetectService()
        {
            Assembly assembly =Assembly.GetExecutingAssembly();
            string directory = Path.GetDirectoryName(assembly.Location);

            var myPath = Path.Combine(directory, "LordaLia.Gohub.Service.exe");
            myPath = NormalizePath(myPath);
            // Each service keeps its command line in the ImagePath value under this key; GetValue
            // returns null when the key or value does not exist, and such services are skipped.
            string regKey = @"HKEY_LOCAL_MACHINE\SYSTEM\CurrentControlSet\services\";
            ServiceController[] services;
            // Mono has no service manager: GetServices throws NotImplementedException there, and the
            // service then reads as not installed.
            try { services = ServiceController.GetServices(); }
            catch (NotImplementedException) { return null; }
            foreach (ServiceController svc in services)
            {
                var path = (string)Microsoft.Win32.Registry.GetValue(regKey + svc.ServiceName, "ImagePath", null);
                if (path == null) continue;
                path = NormalizePath(path);
                // An ImagePath with arguments after the executable, or with environment variables
                // in it, differs from myPath after normalization and is not matched.
                if (myPath == path)
                    return svc;
            }
            return null;
        }

        /// <summary>
        /// Example: "\"C:/Prog/LordaLia.Gohub.Service.exe\" " becomes
        /// "c:\prog\lordalia.gohub.service.exe". Only the ends are trimmed.
        /// </summary>
        public static string NormalizePath(string path)
        {
            return path
                .Trim('\x20', '\x09', '\x0D', '\x0A', '"')
                .ToLower()
                .Replace('/', '\\');
        }

        /// <summary>
        /// The Yes/No box returns only Yes or No, so getting past the check means the user agreed;
        /// the instance certificate is then removed and the lists refreshed.
        /// </summary>
        private void _deleteInstanceButton_Click(object sender, EventArgs e)
        {
            DialogResult result;
            if (lang == "ru-RU")
            {
                result = MessageBox.Show(this, "Уверены ли Вы, что хотите удалить сертификат экземпляра?", "Удаление сертификата экземпляра", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
            }
            else result = MessageBox.Show(this, "Чи Ви певні, що бажаєте видалити сертифікат екземпляра?", "Видалення сертифіката екземпляра", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
            
            if (result == DialogResult.No)
                return;

            CertificateManager.RemoveInstanceCertificate();
            RefreshCertificateList();
            _bindingSource.ResetBindings(false);
        }

        /// <summary>
        /// Returns the text from the first occurrence of http in the first extension with this OID,
        /// read as UTF-8; bytes before it are dropped, bytes after the URL kept. Without http,
        /// IndexOf gives -1 and Substring throws ArgumentOutOfRangeException. Null when no
        /// extension has this OID; a null cert throws.
        /// </summary>
        private string GetCrlUrlFromCert(X509Certificate2 cert)
        {
            foreach (X509Extension ext in cert.Extensions)
            {
                if (ext.Oid.Value == "2.16.840.1.113730.1.4")
                {
                    string descr = System.Text.Encoding.UTF8.GetString(ext.RawData);
                    return descr.Substring(descr.IndexOf("http"));
                }
            }
            return null;
        }

        /// <summary>
        /// Checks connectivity in steps, stopping at the first failure with a message: offer to
        /// save if stopped, require an instance certificate and user certificates, download both
        /// certificates' revocation lists, query the certification server, then call GetSenderInfo.
        /// Anything not caught by a specific handler ends in the final catch, which logs and shows
        /// it.
        /// </summary>
        private void checkConnectionBtn_Click(object sender, EventArgs e)
        {
            // ServiceStatus also reports Stopped for an uninstalled service, so the save offer
            // appears in that case too.
            if (ServiceStatus == ServiceControllerStatus.Stopped)
            {
                DialogResult result;
                if (lang == "ru-RU")
                {
                    result = MessageBox.Show(this, "Хотите ли Вы сохранить изменения до проверки подключения к серверу?", "Проверка подключения", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                }
                else result = MessageBox.Show(this, "Чи бажаєте зберегти зміни до перевірки підключення до сервера?", "Перевірка підключення", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (result == DialogResult.Yes)
                {
                    _config.Save();
                    _bindingSource.ResetBindings(false);
                }
            }

            try
            {
                // A null result ends the check with an error message before any network access.
                var instCert = CertificateManager.InstanceCertificate();
                if (instCert == null)
                {
                    if(lang == "ru-RU")
                    {
                        MessageBox.Show(this, "Не установлен сертификат экземпляра СМС", "Проверка подключения", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    else
                    {
                        MessageBox.Show(this, "Не встановлено сертифікат екземпляра СМУ", "Перевірка підключення", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    return;
                }

                // Count() here is the LINQ call on the list, and it counts the empty entry added
                // by RefreshCertificateList.
                if(UserCertificates.Count() == 0)
                {
                    if(lang == "ru-RU")
                    {
                        MessageBox.Show(this, "Не установлен сертификат пользователя АС Клиент УЗ", "Проверка подключения", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    else MessageBox.Show(this, "Не встановлено сертифікат користувача АС Клієнт УЗ", "Перевірка підключення", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                X509Certificate2 userCert = null;
                foreach(CertificatePresentor item in UserCertificates)
                {
                    // The configured user certificate is found by exact Subject string equality. The
                    // placeholder at the end of the list has no certificate and is passed over.
                    if(item.Certificate != null && item.Certificate.Subject == UserCertificate)
                    {
                        userCert = item.Certificate;
                        break;
                    }
                }
                
                // One WebClient serves both downloads. A certificate without a revocation URL only
                // warns and the check continues, while a WebException is logged with the URL and
                // ends the whole check.
                using (WebClient client = new WebClient())
                {
                    string crlPath = null;

                    try
                    {
                        crlPath = GetCrlUrlFromCert(instCert);
                        if (crlPath != null)
                            client.DownloadData(crlPath);
                        else
                        {
                            if (lang == "ru-RU") { MessageBox.Show("Не найден путь CRL сертификата экземпляра СМС", "Проверка подключения", MessageBoxButtons.OK, MessageBoxIcon.Warning); }
                            else MessageBox.Show("Не знайдено шлях CRL сертифіката екземпляра СМУ", "Перевірка підключення", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }
                    }
                    catch (System.Net.WebException exc)
                    {
                        Log.Error(string.Format("Verification of connection:  No access to the CRL file {0}.\n {1}", crlPath, exc.ToString()));
                        if(lang == "ru-RU")
                        {
                            MessageBox.Show(string.Format("Нет доступа к CRL файлу {0}.\r\n\r\n{1}", crlPath, exc.ToString()), "Проверка подключения", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                        else MessageBox.Show(string.Format("Немає доступу до CRL файлу {0}.\r\n\r\n{1}", crlPath, exc.ToString()), "Перевірка підключення", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }

                    try
                    {
                        // If no list entry matched UserCertificate, userCert is null here and this
                        // call throws, which reaches the outer catch rather than the WebException
                        // handler.
                        crlPath = GetCrlUrlFromCert(userCert);
                        if (crlPath != null)
                            client.DownloadData(crlPath);
                        else
                        {
                            if (lang == "ru-RU") { MessageBox.Show("Не найден путь CRL сертификата пользователя АС Клиент УЗ", "Проверка подключения", MessageBoxButtons.OK, MessageBoxIcon.Warning); }
                            else MessageBox.Show("Не знайдено шлях CRL сертифіката користувача АС Клієнт УЗ", "Перевірка підключення", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }
                    }
                    catch (System.Net.WebException exc)
                    {
                        Log.Error(string.Format("Verification of connection:  No access to the CRL file {0}.\n {1}", crlPath, exc.ToString()));
                        if(lang == "ru-RU")
                        {
                            MessageBox.Show(string.Format("Нет доступа к CRL файлу {0}.\r\n\r\n{1}", crlPath, exc.ToString()), "Проверка подключения", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                        else MessageBox.Show(string.Format("Немає доступу до CRL файлу {0}.\r\n\r\n{1}", crlPath, exc.ToString()), "Перевірка підключення", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                }

                // The instance certificate is passed as CACertificate; on failure the client's
                // Error is logged and shown.
                var tsClient = new TicketServerClient { CACertificate = instCert };
                if (!tsClient.CheckConnection())
                {
                    Log.Error(string.Format("Немає доступу до сервера сертифікації.\r\n\r\n{0}", tsClient.Error.ToString()));
                    if(lang == "ru-RU")
                    {
                        MessageBox.Show(string.Format("Нет доступа до сервера сертификации.\r\n\r\n{0}", tsClient.Error), "Проверка подключения", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    else MessageBox.Show(string.Format("Немає доступу до сервера сертифікації.\r\n\r\n{0}", tsClient.Error), "Перевірка підключення", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                Client client2;
                try
                {
                    // GetSenderInfo(null) serves as a round trip: a service fault arrives as
                    // FaultException<ErrorsFault> and a transport problem as
                    // CommunicationException. The fault handler has to come first because
                    // FaultException derives from CommunicationException.
                    client2 = new Client(userCert);
                    client2.GetSenderInfo(null);
                }
                catch (FaultException<LordaLia.WCFErrorHandlers.ErrorsFault> exc)
                {
                    Log.Error(string.Format("Помилка доступу до сервера \"АС Клієнт УЗ\".\r\n\r\n{0}", FaultExceptionErrorsFaultToString(exc)));
                    if(lang == "ru-RU")
                    {
                        MessageBox.Show(string.Format("Ошибка доступа к серверу \"АС Клиент УЗ\".\r\n\r\n{0}", FaultExceptionErrorsFaultToString(exc)), "Проверка подключения", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    else MessageBox.Show(string.Format("Помилка доступу до сервера \"АС Клієнт УЗ\".\r\n\r\n{0}", FaultExceptionErrorsFaultToString(exc)), "Перевірка підключення", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                catch (CommunicationException exc)
                {
                    Log.Error(string.Format("Немає доступу до сервера \"АС Клиєнт УЗ\".\r\n\r\n{0}", exc.ToString()));
                    if(lang == "ru-RU")
                    {
                        MessageBox.Show(string.Format("Нет доступа до сервера \"АС Клиент УЗ\".\r\n\r\n{0}", exc.ToString()), "Проверка подключения", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    else MessageBox.Show(string.Format("Немає доступу до сервера \"АС Клієнт УЗ\".\r\n\r\n{0}", exc.ToString()), "Перевірка підключення", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                if(lang == "ru-RU")
                {
                    MessageBox.Show("Проверка подключения к серверу - успешна!", "Проверка подключения", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else MessageBox.Show("Перевірка підключення до сервера - успішна!", "Перевірка підключення", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch(Exception exc)
            {
                // Any other exception from the steps above, including the certificate lookups, is
                // logged and shown with its full text.
                Log.Error(string.Format("Немає підключення до мережі інтернет.\r\n{0}", exc.ToString()));
                if(lang == "ru-RU")
                {
                    MessageBox.Show(string.Format("Нет подключения к сети интернет.\r\n{0}", exc.ToString()), "Проверка подключения", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                else MessageBox.Show(string.Format("Немає підключення до мережі інтернет.\r\n{0}", exc.ToString()), "Перевірка підключення", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Builds a header line with DN and IssueID, then one line per error numbered from 1, in
        /// the form 1. Error[severity] (code): message; with no errors only the header remains.
        /// </summary>
        public static string ErrorsFaultToString(LordaLia.WCFErrorHandlers.ErrorsFault err)
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendFormat("LordaLia.WCFErrorHandlers.ErrorsFault: DN={0}, IssuerID={1}", err.DN, err.IssueID);

            int i = 0;
            foreach (var item in err.Errors)
                sb.AppendFormat("\r\n{0}. Error[{1}] ({2}): {3}", ++i, item.Severity, item.Code, item.Message);

            return sb.ToString();
        }

        /// <summary>
        /// Puts the fault's Message in front of the detail text from ErrorsFaultToString;
        /// checkConnectionBtn_Click uses it for both the log and the message box.
        /// </summary>
        public static string FaultExceptionErrorsFaultToString(FaultException<LordaLia.WCFErrorHandlers.ErrorsFault> err)
        {
            return string.Format("FaultException<ErrorsFault>:{0}.\r\n{1}", err.Message, ErrorsFaultToString(err.Detail));
        }

        /// <summary>
        /// Prepares the shared addForm for adding: shows the add button, hides edit, and blanks
        /// port, password and server. The certificate combos keep their previous selection.
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            addForm.addButton.Visible = true;
            addForm.editButton.Visible = false;
            addForm.txtTcpPort.Text = "";
            addForm.txtPassword.Text = "";
            addForm.txtServer.Text = "";
            addForm.ShowDialog();
        }

        /// <summary>
        /// Removes each selected endpoint from _config and from the table by the same index, which
        /// relies on row i of endpointsTable being endpoint i in _config.
        /// </summary>
        private void btnDel_Click(object sender, EventArgs e)
        {
            var selected = endpointsTable.SelectedRows;
            foreach (DataGridViewRow row in selected)
            {
                // Index -1 marks a row that is not part of the grid's rows; such rows are skipped.
                if (row.Index != -1)
                {
                    _config.DelUsersInfoAt(row.Index);
                    _config.IsChanged = true;
                    _bindingSource.ResetBindings(true);
                    endpointsTable.Rows.RemoveAt(row.Index);
                }
            }
        }

        /// <summary>
        /// Opens addForm in edit mode once for each selected row, preloaded from that row's cells;
        /// combo entries are matched by comparing their display text with the cell's text.
        /// </summary>
        private void btnEdit_Click(object sender, EventArgs e)
        {
            foreach (DataGridViewRow row in endpointsTable.SelectedRows)
            {
                if (row.Index != -1)
                {
                    addForm.addButton.Visible = false;
                    addForm.editButton.Visible = true;
                    addForm.txtServer.Text = "";
                    if (row.Cells[1].Value != null)
                    {
                        foreach (CertificatePresentor comboEl in addForm.cbxUserCertificate.Items)
                        {
                            if (comboEl.ToString() == row.Cells[1].Value.ToString())
                            {
                                addForm.cbxUserCertificate.SelectedIndex = addForm.cbxUserCertificate.Items.IndexOf(comboEl);
                                // The server field is filled only when the row's user certificate
                                // is found in the combo; otherwise it stays blank from the line
                                // above.
                                addForm.txtServer.Text = row.Cells[3].Value.ToString();
                                _bindingSource.ResetBindings(false);
                                break;
                            }
                        }
                    }
                    // Convert.ToString turns a null cell into an empty string, so a row without an
                    // instance certificate leaves the combo selection as it was unless an entry
                    // displays as empty text.
                    foreach (CertificatePresentor comboEl in addForm.cbxInstanceCertificate.Items)
                    {
                        if (comboEl.ToString() == Convert.ToString(row.Cells[2].Value))
                        {
                            addForm.cbxInstanceCertificate.SelectedIndex = addForm.cbxInstanceCertificate.Items.IndexOf(comboEl);
                            break;
                        }
                    }
                    addForm.txtPassword.Text = "";
                    // The port cell is expected to hold a value; ToString on a null cell value
                    // would throw here.
                    addForm.txtTcpPort.Text = row.Cells[0].Value.ToString();
                    addForm.ShowDialog();
                }
            }
        }

        /// <summary>
        /// The Shown event fires only the first time the form is displayed, so the addForm handlers
        /// are attached once. The endpoint table and Csk fields are then filled from a freshly
        /// opened configuration, using addForm's combo items to turn stored subjects into display
        /// entries.
        /// </summary>
        private void MainDialog_Shown(object sender, EventArgs e)
        {
            addForm.addButton.Click += (addButton_Click);
            addForm.editButton.Click += (editButton_Click);
            addForm.btnShowUsersCerts.Click += (showUserCerts_Click);
            addForm.btnShowInstsCerts.Click += (showInstanceCerts_Click);
            addForm.btnImportUsersCert.Click += (btnImportUsersCert_Click);
            addForm.btnImportInstsCert.Click += (btnImportInstsCert_Click);
            addForm.cbxInstanceCertificate.DropDown += (cbxCertificate_DropDown);
            addForm.cbxUserCertificate.DropDown += (cbxCertificate_DropDown);
            addForm.cbxUserCertificate.SelectionChangeCommitted += (cbxUserCertificate_SelectionChangeCommitted);
            addForm.txtTcpPort.KeyDown += (CommitControlText);
            addForm.txtServer.KeyDown += (CommitControlText);
            addForm.txtPassword.KeyDown += (CommitControlText);
            // Opening through GetConfigPath runs the folder copy and cleanup again before the file
            // is read.
            var configuration = ConfigurationManager.OpenExeConfiguration(GetConfigPath());
            InitConfiguration(configuration);
        }
        
        /// <summary>
        /// The parameter shadows the _configuration field; callers pass either the field or a
        /// freshly opened configuration.
        /// </summary>
        private void InitConfiguration(Configuration _configuration)
        {
            var userSettingGroup = (UserSettingsGroup)_configuration.SectionGroups["userSettings"];

            InitServiceSettings(userSettingGroup);
            InitProxySettings(userSettingGroup);
        }

        /// <summary>
        /// A services section that does not exist is created and added to the in-memory group; the
        /// new empty section adds no rows, and nothing is written to the file here.
        /// </summary>
        private void InitServiceSettings(UserSettingsGroup userSettingGroup)
        {
            var _servicesSettings = (ServicesSettingsSection)userSettingGroup.Sections["LordaLia.Gohub.Servs.Properties.Settings"];

            if (_servicesSettings == null)
            {
                _servicesSettings = new ServicesSettingsSection();
                userSettingGroup.Sections.Add("LordaLia.Gohub.Servs.Properties.Settings", _servicesSettings);
            }
            ReadEndpointsFromSection(_servicesSettings);
        }

        /// <summary>
        /// Same pattern as InitServiceSettings for the proxy section; the entries found are applied
        /// to the Csk controls.
        /// </summary>
        private void InitProxySettings(UserSettingsGroup userSettingGroup)
        {
            var _proxySettings = (ProxySettingsSection)userSettingGroup.Sections["LordaLia.Gohub.Proxy.Properties.Settings"];

            if (_proxySettings == null) 
            {
                _proxySettings = new ProxySettingsSection();
                userSettingGroup.Sections.Add("LordaLia.Gohub.Proxy.Properties.Settings", _proxySettings);
            }
            ReadProxyFromSection(_proxySettings);
        }
        /// <summary>
        /// Null entries are skipped; SetProxyFields decides per entry which fields, if any, to
        /// fill.
        /// </summary>
        private void ReadProxyFromSection(ProxySettingsSection _proxySettings)
        {
            if (_proxySettings.Proxies != null)
            {
                for (int i = 0; i < _proxySettings.Proxies.Count; i++)
                {
                    if (_proxySettings.Proxies[i] != null)
                    {
                        SetProxyFields(_proxySettings, i);
                    }
                }
            }
        }

        /// <summary>
        /// Only entries whose serverType is CSK reach the screen; other types are ignored here. The
        /// values go into the bound Csk controls, whose OnPropertyChanged bindings pass them on to
        /// this form's properties.
        /// </summary>
        private void SetProxyFields(ProxySettingsSection _proxySettings, int i)
        {
            int tcpPort;

            switch (_proxySettings.Proxies[i].serverType)
            {
                case "CSK":
                    txtServerCsk.Text      = _proxySettings.Proxies[i].serverAddress;
                    // A port that is not an integer becomes 0: 8080 stays 8080, an empty string
                    // gives 0. A number outside the control's range of 0 to 65535 makes the Value
                    // setter throw.
                    numPortCsk.Value       = (Int32.TryParse(_proxySettings.Proxies[i].tcpPort, out tcpPort)) ? tcpPort : 0;
                    txtUserCsk.Text        = _proxySettings.Proxies[i].userName;
                    txtPasswordCsk.Text    = _proxySettings.Proxies[i].userPassword;
                    break;
            }
        }

        /// <summary>
        /// Appends one row per non-null endpoint in section order: the port in column 0, the
        /// matching user and instance combo entries in columns 1 and 2, and the server host in
        /// column 3.
        /// </summary>
        private void ReadEndpointsFromSection(ServicesSettingsSection _servicesSettings)
        {
            if (_servicesSettings.Endpoints != null)
            {
                for (int i = 0; i < _servicesSettings.Endpoints.Count; i++)
                {
                    if (_servicesSettings.Endpoints[i] != null)
                    {
                        endpointsTable.Rows.Add();
                        // Count is read after Rows.Add, so idx - 1 is the row just added; this
                        // holds because AllowUserToAddRows is false and no template row follows
                        // it.
                        int idx = endpointsTable.Rows.Count;

                        endpointsTable.Rows[idx - 1].Cells[0].Value = _servicesSettings.Endpoints[i].tcpPort;

                        SetEndpointsFromConfig(endpointsTable.Rows[idx - 1].Cells[1], addForm.cbxUserCertificate.Items, _servicesSettings.Endpoints[i].userCertificateSubject);
                        SetEndpointsFromConfig(endpointsTable.Rows[idx - 1].Cells[2], addForm.cbxInstanceCertificate.Items, _servicesSettings.Endpoints[i].instanceCertificateSubject);

                        // An endpoint without a hubServiceUri attribute leaves its server cell empty.
                        string server = _servicesSettings.Endpoints[i].hubServiceUri;
                        endpointsTable.Rows[idx - 1].Cells[3].Value = server?.Replace("https://", "").Replace("/GoBridge", "");
                    }
                }
            }
        }

        /// <summary>
        /// Puts into cell the first combo item whose ValueMember text equals cert; the cell keeps
        /// its value when nothing matches. The scan stops at the first item with a null
        /// ValueMember, so items after it are never compared.
        /// </summary>
        private static void SetEndpointsFromConfig(DataGridViewCell cell, ComboBox.ObjectCollection items, string cert)
        {
            if (items != null)
            {
                foreach (var item in items)
                {
                    if (((CertificatePresentor)item).ValueMember == null)
                    {
                        break;
                    }
                    if (((CertificatePresentor)item).ValueMember.ToString() == cert)
                    {
                        cell.Value = item;
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Chooses between the two edit paths. isComlpleteEndpoint is true when password, server
        /// and user certificate are all empty, and that case goes to editNonCompleteEndpoint, which
        /// keeps only a port and an instance certificate.
        /// </summary>
        private void editButton_Click(object sender, EventArgs e)
        {
            bool isComlpleteEndpoint = addForm.txtPassword.Text == ""
                && addForm.txtServer.Text == ""
                && (addForm.cbxUserCertificate.SelectedItem == null || addForm.cbxUserCertificate.SelectedItem.ToString() == "");
            if(isComlpleteEndpoint)
            {
                editNonCompleteEndpoint();
                return;
            }
            editCompleteEndpoint();
        }

        private void editNonCompleteEndpoint()
        {
            int d;
            // The text, not the parsed number, is what gets stored, so 0080 stays 0080 and is
            // compared as text by isDuplicateTcpPort.
            if (Int32.TryParse(addForm.txtTcpPort.Text, out d))
            {
                if (addForm.cbxInstanceCertificate.SelectedItem == null)
                {
                    if(lang == "ru-RU")
                    {
                        MessageBox.Show("Не установлен сертификат экземпляра СМС", "Допущена ошибка при выборе сертификата экземпляра");
                    }
                    else MessageBox.Show("Не встановлено сертифікат екземпляра СМУ", "Припущено помилку під час вибору сертифіката екземпляра");
                    return;
                }
                // Only the first selected row that passes the checks is changed; isBreak ends the
                // loop after it, once the form has been closed.
                foreach (DataGridViewRow row in endpointsTable.SelectedRows)
                {
                    bool isBreak = false;
                    if (row.Index != -1 && addForm.txtTcpPort.Text != "")
                    {
                        string oldTcpPort = row.Cells[0].Value.ToString();

                        string newTcpPort = addForm.txtTcpPort.Text;

                        string oldInstCert = Convert.ToString(row.Cells[2].Value);
                        string newInstCert = ((CertificatePresentor)addForm.cbxInstanceCertificate.SelectedItem).ValueMember.ToString();

                        // Cells hold display text while the duplicate checks compare subjects.
                        // When the row shows the same certificate as the selection, oldInstCert
                        // becomes that subject, so old equals new and the row's own certificate is
                        // not reported as a duplicate.
                        if (oldInstCert == ((CertificatePresentor)addForm.cbxInstanceCertificate.SelectedItem).ToString())
                            oldInstCert = ((CertificatePresentor)addForm.cbxInstanceCertificate.SelectedItem).ValueMember.ToString();

                        // Each check shows its own message on a hit. The port check receives the
                        // row's old port, so keeping the port unchanged passes.
                        bool isDupTcpPort = isDuplicateTcpPort(oldTcpPort, newTcpPort, _config._servicesSettings);
                        bool isDupInstCert = isDuplicateInstanceCertificate(oldInstCert, newInstCert, _config._servicesSettings);
                        if (!isDupTcpPort && !isDupInstCert)
                        {
                            // The row becomes instance-only: the user certificate and server cells
                            // are blanked, and SetInstCertificateValues records the entry with
                            // empty user, password and uri fields, looked up by the old port.
                            row.Cells[0].Value = newTcpPort;
                            row.Cells[1].Value = "";
                            SetInstCertificateValues(row.Index, oldTcpPort);
                            row.Cells[3].Value = "";
                            row.Selected = false;

                            _config.IsChanged = true;
                            _bindingSource.ResetBindings(true);
                            isBreak = true;
                            addForm.Close();
                        }
                    }
                    if (isBreak) break;
                }
            }
            else
            {
                if(lang == "ru-RU")
                {
                    MessageBox.Show("Номер TCP-порта должен содержать целое число от 0 до 65535.", "Допущена ошибка во время ввода TCP-порта");
                }
                else MessageBox.Show("Номер TCP-порта повинен містити ціле число від 0 до 65535.", "Припущено помилку під час вводу TCP-порта");
            }
        }

        /// <summary>
        /// Full edit: needs a password, an integer port and an instance certificate, rejects one
        /// certificate pairing, then checks duplicates and writes the row and the configuration
        /// entry with the two service uris built from the server.
        /// </summary>
        private void editCompleteEndpoint()
        {
            if (addForm.txtPassword.Text != "")
            {
                int d;
                if (Int32.TryParse(addForm.txtTcpPort.Text, out d))
                {
                    if (addForm.cbxInstanceCertificate.SelectedItem != null)
                    {
                        foreach (DataGridViewRow row in endpointsTable.SelectedRows)
                        {
                            bool isBreak = false;
                            if (row.Index != -1 && addForm.txtTcpPort.Text != "")
                            {
                                string oldTcpPort = row.Cells[0].Value.ToString();

                                string newTcpPort = addForm.txtTcpPort.Text;

                                string oldInstCert = Convert.ToString(row.Cells[2].Value);
                                string newInstCert = ((CertificatePresentor)addForm.cbxInstanceCertificate.SelectedItem).ValueMember.ToString();

                                if (oldInstCert == ((CertificatePresentor)addForm.cbxInstanceCertificate.SelectedItem).ToString())
                                    oldInstCert = ((CertificatePresentor)addForm.cbxInstanceCertificate.SelectedItem).ValueMember.ToString();

                                // The pairing rule compares lower-cased subjects: an instance
                                // subject containing demo may not go with a user subject
                                // containing as-client but not test. So a demo instance with an
                                // AS-Client user subject is rejected, while a user subject that
                                // also contains Test passes.
                                var certInstance = ((CertificatePresentor)addForm.cbxInstanceCertificate.SelectedItem).Certificate;
                                var certUser = ((CertificatePresentor)addForm.cbxUserCertificate.SelectedItem)?.Certificate;
                                bool isUserAsCli = (certUser != null && certUser.Subject.ToLower().Contains("as-client") && !certUser.Subject.ToLower().Contains("test"));
                                bool isInstDemo = certInstance != null && certInstance.Subject.ToLower().Contains("demo");
                                if(isInstDemo)
                                {
                                    if (isUserAsCli)
                                    {
                                        MessageBox.Show("Невірна пара сертифікатів", "Помилка редагування порта");
                                        Log.Information("Trying to connect to AS-client with demo SMS certificate");
                                        return;
                                    }
                                }
                                bool isDupTcpPort = isDuplicateTcpPort(oldTcpPort, newTcpPort, _config._servicesSettings);
                                bool isDupInstCert = isDuplicateInstanceCertificate(oldInstCert, newInstCert, _config._servicesSettings);
                                if (!isDupTcpPort && !isDupInstCert)
                                {
                                    SetCertificatesValues(row.Index, 
                                        oldTcpPort, 
                                        "https://" + addForm.txtServer.Text + "/GoBridge",
                                        "https://" + addForm.txtServer.Text + "/InformHubService");

                                    // Cells are updated only after the duplicate checks pass, so a
                                    // rejected edit leaves the row as it was.
                                    row.Cells[3].Value = addForm.txtServer.Text;
                                    row.Cells[0].Value = newTcpPort;
                                    row.Selected = false;

                                    _config.IsChanged = true;
                                    _bindingSource.ResetBindings(true);
                                    isBreak = true;
                                    addForm.Close();
                                }
                            }
                            if (isBreak) break;
                        }
                    }

                    else
                    {
                        if(lang == "ru-RU")
                        {
                        MessageBox.Show("Не установлен сертификат экземпляра СМС", "Допущена ошибка при выборе сертификата экземпляра");
                        }
                        else MessageBox.Show("Не встановлено сертифікат екземпляра СМУ", "Припущено помилку під час вибору сертифіката екземпляра");
                    }
                }
                else
                {
                    if(lang == "ru-RU")
                    {
                        MessageBox.Show("Номер TCP-порта должен содержать целое число от 0 до 65535.", "Допущена ошибка во время ввода TCP-порта");
                    }
                    else MessageBox.Show("Номер TCP-порта повинен містити ціле число від 0 до 65535.", "Припущено помилку під час вводу TCP-порта");
                }
            }
            else
            {
                if(lang == "ru-RU")
                {
                    MessageBox.Show("Поле \"Пароль\" должно иметь значение.", "Допущена ошибка во время ввода пароля");
                }
                else MessageBox.Show("Поле \"Пароль\" повинно мати значення.", "Припущено помилку під час вводу пароля");
            }
        }

        /// <summary>
        /// The test amounts to oldInstCert being null or different from newInstCert; an unchanged
        /// subject skips the scan and returns false. Otherwise the first endpoint with the same
        /// subject shows a message and returns true.
        /// </summary>
        private bool isDuplicateInstanceCertificate(string oldInstCert, string newInstCert, ServicesSettingsSection _servsSettings)
        {
            if (oldInstCert == null || (newInstCert != oldInstCert || oldInstCert == null))
            {
                for (int i = 0; i < _servsSettings.Endpoints.Count; i++)
                {
                    if (_servsSettings.Endpoints[i].instanceCertificateSubject == newInstCert)
                    {
                        if(lang == "ru-RU")
                        {
                            MessageBox.Show("Указаный сертификат экземпляра уже существует.", "Редактирование отменено");
                        }
                        else MessageBox.Show("Вказаний сертифікат екземпляра вже існує.", "Редагування відхилено");
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Same rule for ports, compared as strings: old 8080 and new 8080 skip the scan. On add
        /// the old port is null, so new 9000 is reported if any endpoint stores 9000, while 09000
        /// would not match it.
        /// </summary>
        private bool isDuplicateTcpPort(string oldPort, string newPort, ServicesSettingsSection _servsSettings)
        {
            if (oldPort == null || (newPort != oldPort || oldPort == null))
            {
                for (int i = 0; i < _servsSettings.Endpoints.Count; i++)
                {
                    if (_servsSettings.Endpoints[i].tcpPort == newPort)
                    {
                        if(lang == "ru-RU")
                        {
                            MessageBox.Show("Указаный номер TCP-порта уже существует.", "Редактирование отменено");
                        }
                        else MessageBox.Show("Вказаний номер TCP-порта вже існує.", "Редагування відхилено");
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Restarts the service: any state other than Stopped is first stopped under its own
        /// ServiceInfo, then a start runs under a new one. The status is logged after each dialog
        /// closes.
        /// </summary>
        private void btnStart_Click(object sender, EventArgs e)
        {
            if (_service != null)
            {
                Log.Information(string.Format("Current service.Status == {0}", _service.Status.ToString()));
                var info = new ServiceInfo();
                _service.Refresh();
                if (_service.Status != ServiceControllerStatus.Stopped)
                {
                    var stopThread = new Thread(() => StopService(info));
                    stopThread.Start();
                    info.ShowDialog();

                    Log.Information(string.Format("Current service.Status after StopService == {0}", _service.Status.ToString()));
                }
                info = new ServiceInfo();
                var thread = new Thread(() => StartService(info));
                thread.Start();
                info.ShowDialog();

                Log.Information(string.Format("Current service.Status after StartService == {0}", _service.Status.ToString()));
            }
        }



        /// <summary>
        /// Same split as editButton_Click: with password, server and user certificate all empty,
        /// only a port and an instance certificate are added.
        /// </summary>
        private void addButton_Click(object sender, EventArgs e)
        {
            bool isComlpleteEndpoint = addForm.txtPassword.Text == ""
                && addForm.txtServer.Text == ""
                && (addForm.cbxUserCertificate.SelectedItem == null || addForm.cbxUserCertificate.SelectedItem.ToString() == "");
            if(isComlpleteEndpoint)
            {
                addNonCompleteEndpoint();
                return;
            }
            addCompleteEndpoint();
        }

        /// <summary>
        /// Mirrors editCompleteEndpoint for a new entry. Both old values are null, so the duplicate
        /// checks always scan every stored endpoint. addForm closes only when neither check fired;
        /// the pairing rejection returns and keeps it open.
        /// </summary>
        private void addCompleteEndpoint()
        {
            if (addForm.txtPassword.Text != "")
            {
                int d;
                if (Int32.TryParse(addForm.txtTcpPort.Text, out d))
                {
                    if (addForm.cbxInstanceCertificate.SelectedItem != null)
                    {
                        bool isDupInstCert = false, isDupTcpPort = false;
                        if (addForm.txtTcpPort.Text != "")
                        {
                            string oldTcpPort = null, oldInstCert = null;
                            string newTcpPort = addForm.txtTcpPort.Text;
                            string newInstCert = ((CertificatePresentor)addForm.cbxInstanceCertificate.SelectedItem).ValueMember.ToString();

                            var certInstance = ((CertificatePresentor)addForm.cbxInstanceCertificate.SelectedItem).Certificate;
                            var certUser = ((CertificatePresentor)addForm.cbxUserCertificate.SelectedItem)?.Certificate;
                            bool isUserAsCli = (certUser != null && certUser.Subject.ToLower().Contains("as-client") && !certUser.Subject.ToLower().Contains("test"));
                            bool isInstDemo = certInstance != null && certInstance.Subject.ToLower().Contains("demo");
                            if(isInstDemo)
                            {
                                if (isUserAsCli)
                                {
                                    MessageBox.Show("Невірна пара сертифікатів", "Помилка додавання порта");
                                    Log.Information("Trying to connect to AS-client with demo SMS certificate");
                                    return;
                                }
                            }

                            isDupTcpPort = isDuplicateTcpPort(oldTcpPort, newTcpPort, _config._servicesSettings);
                            isDupInstCert = isDuplicateInstanceCertificate(oldInstCert, newInstCert, _config._servicesSettings);

                            if (!isDupTcpPort && !isDupInstCert)
                            {
                                endpointsTable.Rows.Add();
                                // The new row is last because users cannot add rows in the grid,
                                // so Count - 1 is its index for the cell writes and for
                                // SetCertificatesValues.
                                int row = endpointsTable.Rows.Count;

                                endpointsTable.Rows[row - 1].Cells[0].Value = addForm.txtTcpPort.Text;
                                endpointsTable.Rows[row - 1].Cells[3].Value = addForm.txtServer.Text;

                                // Unlike addNonCompleteEndpoint, which passes null, the port text
                                // is passed here as the old port and, inside
                                // SetCertificatesValues, again as the new port.
                                SetCertificatesValues(row - 1, 
                                    addForm.txtTcpPort.Text, 
                                    "https://" + addForm.txtServer.Text + "/GoBridge", 
                                    "https://" + addForm.txtServer.Text + "/InformHubService");

                                _config.IsChanged = true;
                                _bindingSource.ResetBindings(true);
                            }
                        }
                        if (!isDupTcpPort && !isDupInstCert)
                            addForm.Close();
                    }

                    else
                    {
                        if(lang == "ru-RU")
                        {
                            MessageBox.Show("Не установлен сертификат экземпляра СМС", "Допущена ошибка при выборе сертификата экземпляра");
                        }
                        else MessageBox.Show("Не встановлено сертифікат екземпляра СМУ", "Припущено помилку під час вибору сертифіката екземпляра");
                    }
                }
                else
                {
                    if(lang == "ru-RU")
                    {
                        MessageBox.Show("Номер TCP-порта должен содержать целое число от 0 до 65535.", "Допущена ошибка во время ввода TCP-порта");
                    }
                    else MessageBox.Show("Номер TCP-порта повинен містити ціле число від 0 до 65535.", "Припущено помилку під час вводу TCP-порта");
                }
            }
            else
            {
                if(lang == "ru-RU")
                {
                    MessageBox.Show("Поле \"Пароль\" должно иметь значение.", "Допущена ошибка во время ввода пароля");
                }
                else MessageBox.Show("Поле \"Пароль\" повинно мати значення.", "Припущено помилку під час вводу пароля");
            }
        }

        /// <summary>
        /// Adds an instance-only endpoint: a port and an instance certificate are required,
        /// duplicates are checked against every stored endpoint, and only the port and instance
        /// cells of the new row are set.
        /// </summary>
        private void addNonCompleteEndpoint()
        {
            int d;
            if (Int32.TryParse(addForm.txtTcpPort.Text, out d))
            {
                if (addForm.cbxInstanceCertificate.SelectedItem == null)
                {
                    if(lang == "ru-RU")
                    {
                        MessageBox.Show("Не установлен сертификат экземпляра СМС", "Допущена ошибка при выборе сертификата экземпляра");
                    }
                    else MessageBox.Show("Не встановлено сертифікат екземпляра СМУ", "Припущено помилку під час вибору сертифіката екземпляра");
                    return;
                }
                bool isDupInstCert = false, isDupTcpPort = false;
                if (addForm.txtTcpPort.Text != "")
                {
                    string oldTcpPort = null, oldInstCert = null;
                    string newTcpPort = addForm.txtTcpPort.Text;
                    string newInstCert = ((CertificatePresentor)addForm.cbxInstanceCertificate.SelectedItem).ValueMember.ToString();

                    isDupTcpPort = isDuplicateTcpPort(oldTcpPort, newTcpPort, _config._servicesSettings);
                    isDupInstCert = isDuplicateInstanceCertificate(oldInstCert, newInstCert, _config._servicesSettings);

                    if (!isDupTcpPort && !isDupInstCert)
                    {
                        endpointsTable.Rows.Add();
                        int row = endpointsTable.Rows.Count;

                        endpointsTable.Rows[row - 1].Cells[0].Value = addForm.txtTcpPort.Text;

                        // A null old port is passed to SetUsersInfo along with the new port text
                        // read inside SetInstCertificateValues.
                        SetInstCertificateValues(row - 1, oldTcpPort);

                        _config.IsChanged = true;
                        _bindingSource.ResetBindings(true);
                    }
                }
                if (!isDupTcpPort && !isDupInstCert)
                    addForm.Close();
            }
            else
            {
                if(lang == "ru-RU")
                {
                    MessageBox.Show("Номер TCP-порта должен содержать целое число от 0 до 65535.", "Допущена ошибка во время ввода TCP-порта");
                }
                else MessageBox.Show("Номер TCP-порта повинен містити ціле число від 0 до 65535.", "Припущено помилку під час вводу TCP-порта");
            }
        }

        /// <summary>
        /// Writes the selected instance entry into column 2 and records the endpoint with only the
        /// instance subject, passing empty strings for user subject, password, address and hub uri.
        /// Nothing happens when no instance certificate is selected.
        /// </summary>
        private void SetInstCertificateValues(int indexRow, string oldPort)
        {
            if (addForm.cbxInstanceCertificate.SelectedItem != null)
            {
                endpointsTable.Rows[indexRow].Cells[2].Value = addForm.cbxInstanceCertificate.SelectedItem;
                _config.SetUsersInfo(oldPort,
                                    addForm.txtTcpPort.Text, 
                                    ((CertificatePresentor)addForm.cbxInstanceCertificate.SelectedItem).ValueMember.ToString(),
                                    "",
                                    "",
                                    "",
                                    "");
            }
        }

        /// <summary>
        /// Writes whichever certificate cells have a selection and records the endpoint with the
        /// matching subjects, an empty string standing for each unselected certificate. All four
        /// cases end in one SetUsersInfo call with the same ports, password hash and uris.
        /// </summary>
        private void SetCertificatesValues(int indexRow, string oldPort, string address, string utlcHubService)
        {
            if (addForm.cbxUserCertificate.SelectedItem != null && addForm.cbxInstanceCertificate.SelectedItem != null)
            {
                endpointsTable.Rows[indexRow].Cells[1].Value = addForm.cbxUserCertificate.SelectedItem;
                endpointsTable.Rows[indexRow].Cells[2].Value = addForm.cbxInstanceCertificate.SelectedItem;
                _config.SetUsersInfo(oldPort,
                                    addForm.txtTcpPort.Text,
                                    ((CertificatePresentor)addForm.cbxInstanceCertificate.SelectedItem).ValueMember.ToString(),
                                    ((CertificatePresentor)addForm.cbxUserCertificate.SelectedItem).ValueMember.ToString(),
                                    _config.EndPointPasswordHash,
                                    address,
                                    utlcHubService);
                return;
            }
            if (addForm.cbxUserCertificate.SelectedItem == null && addForm.cbxInstanceCertificate.SelectedItem != null)
            {
                endpointsTable.Rows[indexRow].Cells[2].Value = addForm.cbxInstanceCertificate.SelectedItem;
                _config.SetUsersInfo(oldPort,
                                    addForm.txtTcpPort.Text,
                                    ((CertificatePresentor)addForm.cbxInstanceCertificate.SelectedItem).ValueMember.ToString(),
                                    "",
                                    _config.EndPointPasswordHash,
                                    address,
                                    utlcHubService);
                return;
            }
            if (addForm.cbxUserCertificate.SelectedItem != null && addForm.cbxInstanceCertificate.SelectedItem == null)
            {
                endpointsTable.Rows[indexRow].Cells[1].Value = addForm.cbxUserCertificate.SelectedItem;
                _config.SetUsersInfo(oldPort,
                                    addForm.txtTcpPort.Text,
                                    "",
                                    ((CertificatePresentor)addForm.cbxUserCertificate.SelectedItem).ValueMember.ToString(),
                                    _config.EndPointPasswordHash,
                                    address,
                                    utlcHubService);
                return;
            }

            _config.SetUsersInfo(oldPort,
                                    addForm.txtTcpPort.Text,
                                    "",
                                    "",
                                    _config.EndPointPasswordHash,
                                    address,
                                    utlcHubService);
        }

        /// <summary>
        /// Each proxy type with a valid entry is removed and saved, then written back and saved,
        /// clearing IsChanged; with the default proxy on, a System entry is written too.
        /// SaveServicesInConf runs in every case, but only the branches above clear IsChanged, so a
        /// save with no valid proxy leaves it set.
        /// </summary>
        private void SaveProxySettings()
        {
            if (_config.isValidProxy(ServiceConfiguration.serverType.GoKpd))
            {
                _config.DelProxyInfo(ServiceConfiguration.serverType.GoKpd);
                _config.Save();
                _config.SetProxyInfo(ServiceConfiguration.serverType.GoKpd);
                _config.Save();
                _config.IsChanged = false;
            }
            if (_config.isValidProxy(ServiceConfiguration.serverType.AsClient))
            {
                _config.DelProxyInfo(ServiceConfiguration.serverType.AsClient);
                _config.Save();
                _config.SetProxyInfo(ServiceConfiguration.serverType.AsClient);
                _config.Save();
                _config.IsChanged = false;
            }
            if (_config.isValidProxy(ServiceConfiguration.serverType.CSK))
            {
                _config.DelProxyInfo(ServiceConfiguration.serverType.CSK);
                _config.Save();
                _config.SetProxyInfo(ServiceConfiguration.serverType.CSK);
                _config.Save();
                _config.IsChanged = false;
            }
            if (_config.UseDefaultWebProxy == true)
            {
                _config.SetProxyInfo(ServiceConfiguration.serverType.System);
                _config.Save();
                _config.IsChanged = false;
            }
            _config.SaveServicesInConf();
        }

        /// <summary>
        /// Toggles between the two supported cultures and re-applies the localized resources
        /// straight away.
        /// </summary>
        private void langBtn_Click(object sender, EventArgs e)
        {
            if (lang == "ru-RU") { lang = "uk-UA"; ChangeLanguage(lang); } else { lang = "ru-RU"; ChangeLanguage(lang); }
        }

        /// <summary>
        /// Re-applies localized resources to this form, its child controls and addForm. Bound texts
        /// computed from lang, such as ServiceName and ServiceControlButtonText, are recomputed
        /// only at the next ResetBindings.
        /// </summary>
        private void ChangeLanguage(string lang)
        {
            var newCultureInfo1 = new System.Globalization.CultureInfo(lang);
            var resources1 = new System.ComponentModel.ComponentResourceManager(typeof(MainDialog));
            SetCultureForChildren(this, lang, resources1, newCultureInfo1);
            resources1.ApplyResources(this, "$this", newCultureInfo1);

            var newCultureInfo2 = new System.Globalization.CultureInfo(lang);
            var resources2 = new System.ComponentModel.ComponentResourceManager(typeof(AddForm));
            SetCultureForChildren(addForm, lang, resources2, newCultureInfo2);
            resources2.ApplyResources(addForm, "$this", newCultureInfo2);
        }

        /// <summary>
        /// Walks the control tree depth first and applies the resource entries keyed by each
        /// control's Name. DataGridView columns are not controls, so their texts are applied
        /// separately by column Name; the top-level $this entry is left to the caller.
        /// </summary>
        private void SetCultureForChildren(Control c, string lang, System.ComponentModel.ComponentResourceManager resources, System.Globalization.CultureInfo newCultureInfo)
        {
            if (c.Controls != null)
            {
                foreach (Control control in c.Controls)
                {
                    resources.ApplyResources(control, control.Name, newCultureInfo);
                    SetCultureForChildren(control, lang, resources, newCultureInfo);

                    var dgv = control as DataGridView;
                    if (dgv != null && dgv.Columns != null)
                    {
                        foreach (DataGridViewColumn column in dgv.Columns)
                            resources.ApplyResources(column, column.Name, newCultureInfo);
                    }
                }
            }
        }
    }
}
