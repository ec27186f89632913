/*
 * Reads two boolean settings from the application configuration section named "DataBoy". A static
 * facade looks the section up again on every property read. The section class stores each setting
 * as a configuration property that defaults to "false". When the stored text does not parse as a
 * boolean, it writes false back and returns false.
 */
using System.Configuration;

namespace DataBoy.Configuration
{
    internal class DataBoyConfiguration
    {
        /// <summary>
        /// Public and not readonly, so assigning it sends every later lookup to another section
        /// name.
        /// </summary>
        public static string DataBoyConfigSectionName = "DataBoy";

        public static bool RememberSession
        {
            get { return GetConfigSection().RememberSession; }
        }

        public static bool PersistLoginInfoByDefault
        {
            get { return GetConfigSection().PersistLoginInfoByDefault; }
        }

        private static DataBoyConfigSection GetConfigSection()
        {
            // The as cast yields null when the section is missing or of another type, and both
            // static properties would then throw NullReferenceException.
            return ConfigurationManager.GetSection(DataBoyConfigSectionName) as DataBoyConfigSection;
        }
    }

    public class DataBoyConfigSection : ConfigurationSection
    {
        [ConfigurationProperty("RememberSession", DefaultValue = "false")]
        public bool RememberSession
        {
            get { return this.GetRememberSessionValue(); }
            set { this["RememberSession"] = value; }
        }

        private bool GetRememberSessionValue()
        {
            string value = this["RememberSession"].ToString();
            bool result;
            // Text such as "yes" or "1" fails bool.TryParse; the setter then stores false in the
            // section, so later reads find a valid value.
            if (!bool.TryParse(value, out result))
            {
                this.RememberSession = false;
                result = false;
            }
            return result;
        }

        [ConfigurationProperty("PersistLoginInfoByDefault", DefaultValue = "false")]
        public bool PersistLoginInfoByDefault
        {
            get { return this.GetPersistLoginInfoByDefaultValue(); }
            set { this["PersistLoginInfoByDefault"] = value; }
        }

        private bool GetPersistLoginInfoByDefaultValue()
        {
            string value = this["PersistLoginInfoByDefault"].ToString();
            bool result;
            if (!bool.TryParse(value, out result))
            {
                this.PersistLoginInfoByDefault = false;
                result = false;
            }
            return result;
        }
        
    }
}
