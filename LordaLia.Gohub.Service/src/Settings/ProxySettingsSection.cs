using System.Configuration;

namespace LordaLia.Gohub.Service.Settings
{
    /// <summary>
    /// ProxySettingsSection unit
    /// </summary>
    public sealed class ProxySettingsSection : ConfigurationSection
    {
        /// <summary>
        /// ProxySettingsSection - return config section
        /// </summary>
        /// <returns></returns>
        public static ProxySettingsSection GetProxyConfig()
        {
            // Falls back to an empty section when the configuration has no such section, so
            // callers never get null.
            return (ProxySettingsSection)ConfigurationManager.GetSection("LordaLia.Gohub.Proxy.Properties.Settings") ?? new ProxySettingsSection();
        }

        /// <summary>
        /// Proxies list 
        /// </summary>
        [ConfigurationProperty("Proxies")]
        public ProxyCollection Proxies
        {
            get
            {
                return (ProxyCollection)base["Proxies"];
            }
        }
    }

    /// <summary>
    /// ProxyCollection unit
    /// </summary>
    public class ProxyCollection : ConfigurationElementCollection
    {
        /// <summary>
        /// ConfigurationElement - create new proxy element
        /// </summary>
        /// <returns></returns>
        protected override ConfigurationElement CreateNewElement()
        {
            return new ProxyElement();
        }

        /// <summary>
        /// object - get proxy element key (server type)
        /// </summary>
        /// <param name="element">Element</param>
        /// <returns></returns>
        protected override object GetElementKey(ConfigurationElement element)
        {
            // Elements are keyed by serverType, so two proxies with the same server type clash
            // when added.
            return ((ProxyElement)element).serverType;
        }

        /// <summary>
        /// ProxyElement - get or set proxy element by index
        /// </summary>
        /// <param name="index">Value</param>
        /// <returns></returns>
        public ProxyElement this[int index]
        {
            get
            {
                return (ProxyElement)BaseGet(index);
            }

            set
            {
                // Assigning by index replaces the element at that position. An index past the end
                // adds the element there instead.
                if (BaseGet(index) != null)
                    BaseRemoveAt(index);
                BaseAdd(index, value);
            }
        }

        /// <summary>
        /// void - remove element
        /// </summary>
        /// <param name="element">Element</param>
        public void Remove(ProxyElement element)
        {
            // Removes by key, not by position. Any element with the same serverType is the one
            // taken out.
            if (BaseIndexOf(element) >= 0)
                BaseRemove(element.serverType);
        }

        /// <summary>
        /// void - add element
        /// </summary>
        /// <param name="element">Element</param>
        public void Add(ProxyElement element)
        {
            BaseAdd(element);
        }
    }

    /// <summary>
    /// ProxyElement unit
    /// </summary>
    public class ProxyElement : ConfigurationElement
    {
        /// <summary>
        /// ProxyElement - create empty instance
        /// </summary>
        public ProxyElement()
        {
            // All attributes start out null, and Value stays null. Only the full constructor
            // creates Value.
            serverType = null;
            tcpPort = null;
            serverAddress = null;
            userName = null;
            userPassword = null;
        }

        /// <summary>
        /// ProxyElement - create new instance
        /// </summary>
        /// <param name="servType"></param>
        /// <param name="port"></param>
        /// <param name="address"></param>
        /// <param name="user"></param>
        /// <param name="password"></param>
        public ProxyElement(string servType, string port, string address, string user, string password)
        {
            serverType = servType;
            tcpPort = port;
            serverAddress = address;
            userName = user;
            userPassword = password;
            Value = new SettingValueElement();
        }

        /// <summary>
        /// Value
        /// </summary>
        public SettingValueElement Value { get; set; }

        /// <summary>
        /// Server Type
        /// </summary>
        [ConfigurationProperty("serverType")]
        public string serverType
        {
            get
            {
                return (string)base["serverType"];
            }
            set
            {
                base["serverType"] = value;
            }
        }

        /// <summary>
        /// Host port
        /// </summary>
        [ConfigurationProperty("tcpPort")]
        public string tcpPort
        {
            get
            {
                return (string)base["tcpPort"];
            }
            set
            {
                base["tcpPort"] = value;
            }
        }

        /// <summary>
        /// Server Address
        /// </summary>
        [ConfigurationProperty("serverAddress")]
        public string serverAddress
        {
            get
            {
                return (string)base["serverAddress"];
            }
            set
            {
                base["serverAddress"] = value;
            }
        }

        /// <summary>
        /// user to connect to proxy
        /// </summary>
        [ConfigurationProperty("userName")]
        public string userName
        {
            get
            {
                return (string)base["userName"];
            }
            set
            {
                base["userName"] = value;
            }
        }

        /// <summary>
        /// user password hash
        /// </summary>
        [ConfigurationProperty("userPassword")]
        public string userPassword
        {
            get
            {
                return (string)base["userPassword"];
            }
            set
            {
                base["userPassword"] = value;
            }
        }
    }
}
