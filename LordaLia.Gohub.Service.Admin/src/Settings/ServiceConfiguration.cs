/*
 * Reads and edits the service's settings in the .config file next to the service executable. These
 * are user settings for ports, certificate subjects and one proxy, an endpoint list, a proxy list
 * keyed by server type, and two client application sections. The constructor calls Load, which
 * opens the file, caches the sections and creates the endpoint and proxy sections when they are
 * absent. Setters and the Set/Del methods change only the cached objects and raise IsChanged, Save
 * folds the host and proxy toggles into the settings, and SaveServicesInConf writes the file.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Configuration;
using System.IO;
using System.Reflection;
using System.Security;
using System.ServiceModel;
using System.ServiceModel.Description;
using System.Text.RegularExpressions;
using System.Xml;

using LordaLia.Gohub.Common;
using LordaLia.Gohub.Service;
using LordaLia.Gohub.Service.Properties;
using LordaLia.Gohub.Servs.Properties;
using LordaLia.Gohub.Proxy.Properties;
using System.ServiceModel.Configuration;

namespace LordaLia.Gohub.Service.Settings
{
	public class ServiceConfiguration
	{
		/// <summary>
		/// GoKpd, AsClient and CSK name proxy entries by their text. System has no entry, so
		/// SetProxyInfo and DelProxyInfo do nothing for it.
		/// </summary>
		public enum serverType
		{
			GoKpd,
			AsClient,
			CSK,
			System
		};
		public const string ExeName = "LordaLia.Gohub.Service.exe";
		/// <summary>
		/// Computed once when the type loads: the executing assembly's folder joined with ExeName,
		/// so the service executable's config is used whichever process loads this code.
		/// </summary>
		public static string ConfigPath = GetConfigPath();		
		/// <summary>
		/// Held only in memory; no member here writes it to the file.
		/// </summary>
		private string _endPointPasswordHash = null;
		/// <summary>
		/// Load sets enabled when ProxyServerHost is present, and authorized when the proxy is
		/// enabled and ProxyServerUser is present as well.
		/// </summary>
		private bool _ProxyServerEnabled;
		private bool _ProxyServerAuthorized;
		private Configuration _configuration;
		private ClientSettingsSection _userSettings;
		public ServicesSettingsSection _servicesSettings;
		private ProxySettingsSection _proxySettings;
		private ClientSettingsSection _wosClientSettings;
		private ClientSettingsSection _ticketsClientSettings;
		/// <summary>
		/// Host part of the HubServiceUri client setting, or null when that URI is missing or not
		/// https.
		/// </summary>
		private string _AsClientHost;
		private string _ProxyServerGoKpd;
		private string _ProxyServerAsClient;
		private string _ProxyServerCsk;
		/// <summary>
		/// Load never reads the per-server proxy fields, so they keep their defaults (null, 0,
		/// false) until set through their properties. A port of 0 means unset.
		/// </summary>
		private int _TcpPortGoKpd;
		private int _TcpPortAsClient;
		private int _TcpPortCsk;
		private bool _ProxyAuthorizedGoKpd;
		private bool _ProxyAuthorizedAsClient;
		private bool _ProxyAuthorizedCsk;
		private string _UserGoKpd;
		private string _UserAsClient;
		private string _UserCsk;
		private string _PasswordGoKpd;
		private string _PasswordAsClient;
		private string _PasswordCsk;
		/// <summary>
		/// Raised by any change that should be saved; Load and SaveServicesInConf reset it.
		/// </summary>
		private bool _changed;

		//** Constructors
		public ServiceConfiguration() 
		{
			Load();
		}

		//** Methods
		
		public void Load()
		{
			// OpenExeConfiguration reads the file at ConfigPath with ".config" appended. The
			// userSettings group must exist, or reading its sections throws.
			_configuration = ConfigurationManager.OpenExeConfiguration(ConfigPath);
			var grp = (UserSettingsGroup)_configuration.SectionGroups["userSettings"];
			_userSettings = (ClientSettingsSection)grp.Sections["LordaLia.Gohub.Service.Properties.Settings"];
			_servicesSettings = (ServicesSettingsSection)grp.Sections["LordaLia.Gohub.Servs.Properties.Settings"];
			// Missing sections are created and registered so later edits have a place to go, and
			// the forced save in SaveServicesInConf writes them.
			if (_servicesSettings == null)
			{
				_servicesSettings = new ServicesSettingsSection();
				grp.Sections.Add("LordaLia.Gohub.Servs.Properties.Settings", _servicesSettings);
			}				
			_proxySettings = (ProxySettingsSection)grp.Sections["LordaLia.Gohub.Proxy.Properties.Settings"];
			if (_proxySettings == null)
			{
				_proxySettings = new ProxySettingsSection();
				grp.Sections.Add("LordaLia.Gohub.Proxy.Properties.Settings", _proxySettings);
			}
			// Reset after the sections are added, so a load that had to create sections still
			// reports no change.
			_changed = false;

			// Both client sections must exist, because GetClientSettings reads a section without a
			// null check and UseDefaultWebProxy reads both.
			var agrp = (ApplicationSettingsGroup)_configuration.SectionGroups["applicationSettings"];
			_wosClientSettings = (ClientSettingsSection)agrp.Sections["LordaLia.WebOffice.Client.Properties.Settings"];
			_AsClientHost  = TryGetHostName(GetClientSettings("HubServiceUri", _wosClientSettings));
			_ticketsClientSettings = (ClientSettingsSection)agrp.Sections["LordaLia.TicketServer.Client.Properties.Settings"];

			// Only the presence of a host decides enabled; the port is not checked here.
			_ProxyServerEnabled = !string.IsNullOrEmpty(ProxyServerHost);
			_ProxyServerAuthorized = _ProxyServerEnabled && !string.IsNullOrEmpty(ProxyServerUser);
		}

		public bool IsChanged
		{
			get { return _changed; }
			set { _changed = value;}
		}

		public bool IsValid
		{
			get
			{
				// A null UseDefaultWebProxy, from mixed or missing values, counts as false.
				return 
					isValidProxy(serverType.GoKpd) ||
					isValidProxy(serverType.AsClient) ||
					isValidProxy(serverType.CSK) ||
					(UseDefaultWebProxy ?? false);
			}
		}
		/// <summary>
		/// For GoKpd and AsClient, a proxy needs a host and a nonzero port, plus a user and
		/// password when it is marked authorized. System always gives false.
		/// </summary>
		public bool isValidProxy(serverType server)
		{
			switch (server)
			{
				case serverType.GoKpd:
					if (!string.IsNullOrEmpty(_ProxyServerGoKpd) && _TcpPortGoKpd != 0)
					{
						if((_ProxyAuthorizedGoKpd && !string.IsNullOrEmpty(_UserGoKpd) && !string.IsNullOrEmpty(_PasswordGoKpd)) || !_ProxyAuthorizedGoKpd)
						return true;
					}
					break;
				case serverType.AsClient:
					if (!string.IsNullOrEmpty(_ProxyServerAsClient) && _TcpPortAsClient != 0)
					{
						if ((_ProxyAuthorizedAsClient && !string.IsNullOrEmpty(_UserAsClient) && !string.IsNullOrEmpty(_PasswordAsClient)) || !_ProxyAuthorizedAsClient)
							return true;
					}
					break;
				case serverType.CSK:
					if ((_ProxyAuthorizedCsk && !string.IsNullOrEmpty(_UserCsk) && !string.IsNullOrEmpty(_PasswordCsk)) || !_ProxyAuthorizedCsk)
						return true;
					break;
				default: break;
			}
			return false;
		}
		public bool ProxyServerIsValid
		{
			get
			{
				// && binds tighter than ||, so a disabled proxy is always valid. An enabled one
				// needs a host and a nonzero port, and also a user and password when it is
				// authorized.
				return !ProxyServerEnabled ||
					!string.IsNullOrEmpty(ProxyServerHost) &&
					ProxyServerPort != 0 &&
					(
						!ProxyServerAuthorized ||
						!string.IsNullOrEmpty(ProxyServerUser) && !string.IsNullOrEmpty(ProxyServerPassword)
					);
			}
		}

		public string AsClientHost
		{
			get { return _AsClientHost; }
			set
			{
				// Unlike the per-server setters below, this one marks a change only when the value
				// differs.
				if (_AsClientHost != value)
				{
					_AsClientHost = value;
					_changed = true;
				}
			}
		}
		public int TcpPort
		{
			get
			{
				int val;
				// Missing or non-numeric stored text reads as 0, and the setter stores the decimal
				// text.
				return int.TryParse(this["TcpPort"], out val) ? val : 0;
			}
			set { this["TcpPort"] = value.ToString(); }
		}
		public string ProxyServerGoKpd
		{
			get { return _ProxyServerGoKpd; }
			set { _ProxyServerGoKpd = value; _changed = true;}
		}
		public string ProxyServerAsClient
		{
			get { return _ProxyServerAsClient; }
			set { _ProxyServerAsClient = value; _changed = true;}
		}
		public string ProxyServerCsk
		{
			get { return _ProxyServerCsk; }
			set { _ProxyServerCsk = value; _changed = true; }
		}
		public int TcpPortGoKpd
		{
			get { return _TcpPortGoKpd; }
			set { _TcpPortGoKpd = value; _changed = true; }
		}
		public int TcpPortAsClient
		{
			get { return _TcpPortAsClient; }
			set { _TcpPortAsClient = value; _changed = true; }
		}
		public int TcpPortCsk
		{
			get { return _TcpPortCsk; }
			set { _TcpPortCsk = value; _changed = true; }
		}
		/// <summary>
		/// The three ProxyAuthorized setters do not raise IsChanged.
		/// </summary>
		public bool ProxyAuthorizedGoKpd
		{
			get { return _ProxyAuthorizedGoKpd; }
			set { _ProxyAuthorizedGoKpd = value; }
		}
		public bool ProxyAuthorizedAsClient
		{
			get { return _ProxyAuthorizedAsClient; }
			set { _ProxyAuthorizedAsClient = value; }
		}
		public bool ProxyAuthorizedCsk
		{
			get { return _ProxyAuthorizedCsk; }
			set { _ProxyAuthorizedCsk = value; }
		}
		public string UserGoKpd
		{
			get { return _UserGoKpd; }
			set { _UserGoKpd = value; _changed = true; }
		}
		public string UserAsClient
		{
			get { return _UserAsClient; }
			set { _UserAsClient = value; _changed = true; }
		}
		public string UserCsk
		{
			get { return _UserCsk; }
			set { _UserCsk = value; _changed = true; }
		}
		public string PasswordGoKpd
		{
			get { return _PasswordGoKpd; }
			set { _PasswordGoKpd = value; _changed = true; }
		}
		public string PasswordAsClient
		{
			get { return _PasswordAsClient; }
			set { _PasswordAsClient = value; _changed = true; }
		}
		public string PasswordCsk
		{
			get { return _PasswordCsk; }
			set { _PasswordCsk = value; _changed = true; }
		}
		public string UserCertificate
		{
			get { return this["UserCertificateSubject"]; }
			set { this["UserCertificateSubject"] = value; }
		}
		public string InstanceCertificate
		{
			get { return this["InstanceCertificateSubject"]; }
			set { this["InstanceCertificateSubject"] = value; }
		}
		public string UserPasswordHash
		{
			get { return this["UserPasswordHash"]; }
			// Stores the result of CertificateManager.MakePasswordHash rather than the given text,
			// and the getter returns that stored hash.
			set { this["UserPasswordHash"] = CertificateManager.MakePasswordHash(value); }
		}
		public string EndPointPasswordHash
		{
			get { return _endPointPasswordHash; }
			set { _endPointPasswordHash = CertificateManager.MakePasswordHash(value); }
		}
		public string CAServer
		{
			get { return this["CAServer"]; }
			set { this["CAServer"] = value; }
		}
		public bool ProxyServerEnabled
		{
			get { return _ProxyServerEnabled; }
			set { _changed = true; _ProxyServerEnabled = value; }
		}
		public bool ProxyServerAuthorized
		{
			// Reads as false whenever the proxy is disabled, whatever value was set.
			get { return _ProxyServerEnabled && _ProxyServerAuthorized; }
			set { _changed = true; _ProxyServerAuthorized = value; }
		}
		public string ProxyServerHost
		{
			get { return this["ProxyServerHost"]; }
			set { this["ProxyServerHost"] = value; }
		}
		public int ProxyServerPort
		{
			get
			{
				int val;
				return int.TryParse(this["ProxyServerPort"], out val) ? val : 0;
			}
			set { this["ProxyServerPort"] = value.ToString(); }
		}
		public string ProxyServerUser
		{
			get { return this["ProxyServerUser"]; }
			set { this["ProxyServerUser"] = value; }
		}
		public string ProxyServerPassword
		{
			get { return this["ProxyServerPassword"]; }
			set { this["ProxyServerPassword"] = value; }
		}

		public bool? UseDefaultWebProxy
		{
			get
			{
				// Returns true or false only when both client sections hold that exact text. For
				// example, "True" and "False", or one section lacking the key, read as null.
				if (GetClientSettings("UseDefaultWebProxy", _wosClientSettings) == "True" &&
					GetClientSettings("UseDefaultWebProxy", _ticketsClientSettings) == "True") return true;
				if (GetClientSettings("UseDefaultWebProxy", _wosClientSettings) == "False" &&
					GetClientSettings("UseDefaultWebProxy", _ticketsClientSettings) == "False") return false;
				return null;
			}
			set
			{
				// Null is written as the text "Null", which is not empty, so SetClientSettings
				// stores it in both sections instead of removing the key.
				var val = value == null ? "Null" : (value.Value == true ? "True" : "False");
				SetClientSettings("UseDefaultWebProxy", val, _wosClientSettings);
				SetClientSettings("UseDefaultWebProxy", val, _ticketsClientSettings);
				// Raised even when both sections already held val, although SetClientSettings
				// would not have marked a change in that case.
				_changed = true;
			}

		}

		public void DelUsersInfoAt(int userIndex)
		{
			// An index outside the endpoint list is ignored.
			if (_servicesSettings.Endpoints.Count != 0 && _servicesSettings.Endpoints.Count > userIndex)
			{
				EndpointsElement element = _servicesSettings.Endpoints[userIndex];
				if (element != null)
					_servicesSettings.Endpoints.Remove(element);
			}
		}
		/// <summary>
		/// Finds the endpoint whose port equals oldPort, or adds one for newPort, and then brings
		/// its fields and XML up to date. An empty newPort makes the call do nothing.
		/// </summary>
		public void SetUsersInfo(string oldPort, string newPort, string apCert, string usCert, string password, string hubServiceUri, string utlcHubServiceUri)
		{
			EndpointsElement element = null;
			if (!string.IsNullOrEmpty(newPort))
			{
				for (int i = 0; i < _servicesSettings.Endpoints.Count; i++)
				{
					if (_servicesSettings.Endpoints[i].tcpPort == oldPort)
					{
						element = _servicesSettings.Endpoints[i];
						break;
					}
				}
				if (element == null)
				{
					// A new entry starts from an XML template whose attributes are all empty.
					element = new EndpointsElement(newPort, apCert, usCert, password, hubServiceUri, utlcHubServiceUri);
					XmlDocument doc = new XmlDocument();
					doc.LoadXml("<add tcpPort=\"\" instanceCertificateSubject=\"\" userCertificateSubject=\"\" endPointPasswordHash=\"\" hubServiceUri=\"\" utlcHubServiceUri=\"\"/>");
					element.Value.ValueXml = doc.DocumentElement;
					_servicesSettings.Endpoints.Add(element);
				}
				// An entry missing apCert, usCert or password is removed, even one just added,
				// when usCert, password or either URI is given. For example, apCert alone keeps
				// the entry, while usCert without apCert drops it.
				if (string.IsNullOrEmpty(apCert) || string.IsNullOrEmpty(usCert) || string.IsNullOrEmpty(password))
				{
					if (!string.IsNullOrEmpty(usCert) || !string.IsNullOrEmpty(password) || !string.IsNullOrEmpty(hubServiceUri) || !string.IsNullOrEmpty(utlcHubServiceUri))
					{
						if (element != null)
							_servicesSettings.Endpoints.Remove(element);
						return;
					}
				}
				// The XML is rebuilt only when some field differs, and each argument passes
				// through SecurityElement.Escape, so quotes, ampersands and angle brackets become
				// entities inside the attributes.
				if (element.tcpPort != newPort ||
				    element.instanceCertificateSubject != apCert ||
				    element.userCertificateSubject != usCert ||
				    element.endPointPasswordHash != password ||
				    element.hubServiceUri != hubServiceUri ||
				    element.utlcHubServiceUri != utlcHubServiceUri)
				{
					element.tcpPort = newPort;
					element.instanceCertificateSubject = apCert;
					element.userCertificateSubject = usCert;
					element.endPointPasswordHash = password;
					element.hubServiceUri = hubServiceUri;
					element.utlcHubServiceUri = utlcHubServiceUri;
					element.Value = new SettingValueElement();
					XmlDocument doc = new XmlDocument();
					doc.LoadXml("<add tcpPort= \"" + System.Security.SecurityElement.Escape(newPort) + "\" instanceCertificateSubject=\"" + System.Security.SecurityElement.Escape(apCert) + "\" userCertificateSubject= \"" + System.Security.SecurityElement.Escape(usCert) +
					            "\" endPointPasswordHash= \"" + System.Security.SecurityElement.Escape(password) + "\" hubServiceUri= \"" + System.Security.SecurityElement.Escape(hubServiceUri) + "\" utlcHubServiceUri= \"" + System.Security.SecurityElement.Escape(utlcHubServiceUri) + "\"/>");
					element.Value.ValueXml = doc.DocumentElement;
				}
			}
		}
		/// <summary>
		/// Copies one server's in-memory proxy fields into the proxy section by replacing that
		/// server's entry.
		/// </summary>
		public void SetProxyInfo(serverType proxy)
		{
			string _ServerType = (proxy == serverType.CSK) ? "CSK" : (proxy == serverType.AsClient) ? "AsClient" : (proxy == serverType.GoKpd) ? "GoKpd" : "System";
			int _tcpPort = (proxy == serverType.CSK) ? _TcpPortCsk : (proxy == serverType.AsClient) ? _TcpPortAsClient : (proxy == serverType.GoKpd) ? _TcpPortGoKpd : 0;
			string _serverAddress = (proxy == serverType.CSK) ? _ProxyServerCsk : (proxy == serverType.AsClient) ? _ProxyServerAsClient : (proxy == serverType.GoKpd) ? _ProxyServerGoKpd : "";
			string _userName = (proxy == serverType.CSK) ? _UserCsk : (proxy == serverType.AsClient) ? _UserAsClient : (proxy == serverType.GoKpd) ? _UserGoKpd : "";
			string _userPassword = (proxy == serverType.CSK) ? _PasswordCsk : (proxy == serverType.AsClient) ? _PasswordAsClient : (proxy == serverType.GoKpd) ? _PasswordGoKpd : "";

			// A port of 0 becomes empty text.
			string _tcpPortStr = (_tcpPort == 0) ? "" : _tcpPort.ToString();
			// When the chosen server is not marked authorized, the user and password are blanked
			// so no credentials go into the entry.
			if ((_ProxyAuthorizedGoKpd == false && _ServerType == "GoKpd") ||
				(_ProxyAuthorizedAsClient == false && _ServerType == "AsClient") ||
				(_ProxyAuthorizedCsk == false && _ServerType == "CSK"))
			{
				_userPassword = "";
				_userName = "";
			}
			ProxyElement element = null;
			if (_ServerType != "System")
			{
				for (int i = 0; i < _proxySettings.Proxies.Count; i++)
				{
					if (_proxySettings.Proxies[i].serverType == _ServerType)
					{
						element = _proxySettings.Proxies[i];
						break;
					}
				}

				// An existing entry is removed first, and with no host or port it stays removed,
				// which is how a cleared proxy gets deleted.
				if (element != null)
				{
					_proxySettings.Proxies.Remove(element);
					if (string.IsNullOrEmpty(_serverAddress) || string.IsNullOrEmpty(_tcpPortStr))
						return;
					element = null;
				}

				if (element == null)
				{
					element = new ProxyElement(_ServerType, _tcpPortStr, _serverAddress, _userName, _userPassword);
					XmlDocument doc = new XmlDocument();
					doc.LoadXml("<add serverType=\"\" tcpPort=\"\" serverAddress=\"\" userName=\"\" userPassword=\"\"/>");
					element.Value.ValueXml = doc.DocumentElement;
					_proxySettings.Proxies.Add(element);
				}
			}
		}
		public void DelProxyInfo(serverType proxy)
		{
			// Removes only the first entry of that type, and System removes nothing.
			string _ServerType = (proxy == serverType.CSK) ? "CSK" : (proxy == serverType.AsClient) ? "AsClient" : (proxy == serverType.GoKpd) ? "GoKpd" : "System";
			if (_ServerType != "System")
			{
				for (int i = 0; i < _proxySettings.Proxies.Count; i++)
				{
					if (_proxySettings.Proxies[i].serverType == _ServerType)
					{
						ProxyElement element = _proxySettings.Proxies[i];
						_proxySettings.Proxies.Remove(element);
						return;
					}
				}
			}
		}

		/// <summary>
		/// Reads and writes the Service user settings by key, and a missing key reads as null.
		/// </summary>
		public string this[string key]
		{
			get
			{
				SettingElement element = _userSettings.Settings.Get(key);
				string val = element != null ? element.Value.ValueXml.InnerText : null;
				return val;
			}
			set
			{
				SettingElement element = _userSettings.Settings.Get(key);
				// Null or empty input removes the setting rather than storing empty text, so it
				// later reads as null.
				if (string.IsNullOrEmpty(value))
				{
					if (element != null)
					{
						_userSettings.Settings.Remove(element);
						_changed = true;
					}
					return;
				}

				if (element == null)
				{
					// A new key gets an empty <value/> node before its text is assigned.
					element = new SettingElement(key, SettingsSerializeAs.String);
					XmlDocument doc = new XmlDocument();
					doc.LoadXml("<value/>");
					element.Value.ValueXml = doc.DocumentElement;
					_userSettings.Settings.Add(element);
				}

				// IsChanged is raised only when the text actually differs.
				if (element.Value.ValueXml.InnerText != value)
				{
					_changed = true;
					element.Value.ValueXml.InnerText = value;
				}
			}
		}

		/// <summary>
		/// Follows the same read and write rules as the indexer for any section passed in, and the
		/// section must not be null.
		/// </summary>
		public string GetClientSettings(string key, ClientSettingsSection section)
		{
			SettingElement element = section.Settings.Get(key);
			string val = element != null ? element.Value.ValueXml.InnerText : null;
			return val;
		}
		public void SetClientSettings(string key, string val, ClientSettingsSection section)
		{
			SettingElement element = section.Settings.Get(key);
			if (string.IsNullOrEmpty(val))
			{
				if (element != null)
				{
					section.Settings.Remove(element);
					_changed = true;
				}
				return;
			}

			if (element == null)
			{
				element = new SettingElement(key, SettingsSerializeAs.String);
				XmlDocument doc = new XmlDocument();
				doc.LoadXml("<value/>");
				element.Value.ValueXml = doc.DocumentElement;
				section.Settings.Add(element);
			}

			if (element.Value.ValueXml.InnerText != val)
			{
				_changed = true;
				element.Value.ValueXml.InnerText = val;
			}
		}


		private static string TryGetHostName(string uri)
		{
			try
			{
				// Only https URIs match, and the host is everything up to the first slash,
				// including any port. A null uri makes Regex.Match throw ArgumentNullException,
				// which is caught so the method returns null.
				Match m = Regex.Match(uri, @"^https://([^/]+)", RegexOptions.IgnoreCase);
				return m.Success ? m.Groups[1].Value : null;
			}
			catch (ArgumentNullException)
			{
			}
			catch (TimeoutException)
			{
			}
			return null;
		}


		/// <summary>
		/// Prepares the cached settings but writes nothing, so SaveServicesInConf must follow. An
		/// empty AsClientHost leaves the stored HubServiceUri unchanged.
		/// </summary>
		public void Save()
		{
			if (!string.IsNullOrEmpty(_AsClientHost))
			{
				string uri = "https://" + _AsClientHost + "/GoBridge";
				SetClientSettings("HubServiceUri", uri, _wosClientSettings);
			}
			// Clearing through the setters removes the stored values and raises IsChanged when
			// they existed. This check runs first, so turning the proxy off also clears the user
			// and password below.
			if (!_ProxyServerEnabled)
			{
				ProxyServerHost = null;
				_ProxyServerAuthorized = false;
			}
			if (!_ProxyServerAuthorized)
			{
				ProxyServerUser = null;
				ProxyServerPassword = null;
			}
		}
		public void SaveServicesInConf()
		{
			// Writes only modified sections, and forcing the save also writes sections that were
			// added but never loaded from the file. Mono drops every loaded section that holds no
			// modified value from a Modified save, and a later save of the same object writes the
			// values as loaded again, so under Mono the whole file is written and then reopened.
			bool mono = Type.GetType("Mono.Runtime") != null;
			_configuration.Save(mono ? ConfigurationSaveMode.Full : ConfigurationSaveMode.Modified, true);
			// Load also clears IsChanged and works out the proxy toggles again from the saved
			// file.
			if (mono)
				Load();
			_changed = false;
		}
		private static string GetConfigPath()
		{
			Assembly thisAssembly = Assembly.GetExecutingAssembly();
			string thisDir = Path.GetDirectoryName(thisAssembly.Location);
			string path = Path.Combine(thisDir, ExeName);
			return path;
		}
		/// <summary>
		/// Returns the first configured binding named "DocumentService", or null. The foreach casts
		/// every element to WSHttpBindingElement.
		/// </summary>
		private static WSHttpBindingElement FindWSHttpBindingElement(ReadOnlyCollection<IBindingConfigurationElement> configuredBindings)
		{
			foreach (WSHttpBindingElement element in configuredBindings)
				if (element.Name == "DocumentService")
					return element;
			return null;
		}
	}
}
