using System.Configuration;

namespace LordaLia.Gohub.Service.Settings
{
    /// <summary>
    /// Класс, описывающий секции порта и адреса
    /// </summary>
    public sealed class ServicesSettingsSection : ConfigurationSection
    {
        /// <summary>
        /// Получает секцию настроек
        /// </summary>
        public static ServicesSettingsSection GetServicesConfig()
        {
            // Falls back to an empty default section when the config lacks it, so callers never
            // get null.
            return (ServicesSettingsSection)ConfigurationManager.GetSection("LordaLia.Gohub.Servs.Properties.Settings") ?? new ServicesSettingsSection();
        }

        /// <summary>
        /// Скписок эндпоинтов
        /// </summary>
        [ConfigurationProperty("Endpoints")]
        public EndpointsCollection Endpoints
        {
            get { return (EndpointsCollection)base["Endpoints"]; }
        }
    }
}
