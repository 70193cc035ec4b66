/*
 * Reads the obsavel.reporting/design configuration section through IConfigurationSectionHandler,
 * taking the type attribute of its context element into contextType. Current returns the Settings
 * built from that section, or the static default when the section is absent.
 * ReportContext.CreateContext uses ContextType to choose which context class to create.
 */
using System.Configuration;
using System.Xml;

namespace OBSAVEL.Reporting.Design
{
    public class Settings : IConfigurationSectionHandler
    {
        static Settings()
        {
	        // This is the fallback when the config file has no obsavel.reporting/design section,
	        // so ContextType is then null and the plain ReportContext is used.
	        DefaultSettings = new Settings();
            DefaultSettings.contextType = null;
        }

        internal string ContextType
        {
            get { return contextType; }
        }

        internal static Settings Current
        {
            get
            {
				// Looks the section up on every access rather than keeping it in a field.
				Settings settings = (Settings)ConfigurationManager.GetSection("obsavel.reporting/design");
				return settings != null ? settings : DefaultSettings;
            }
        }

        #region IConfigurationSectionHandler Members

        public object Create(object parent, object configContext, XmlNode section)
        {
            Settings settings = new Settings();
            // If the context element or its type attribute is missing, contextType stays null.
            // Parent and configContext are ignored, so nothing is inherited from a parent
            // configuration.
            XmlNode contextTypeNode = section.SelectSingleNode("context/@type");
            if (contextTypeNode != null)
                settings.contextType = contextTypeNode.Value;
            return settings;
        }

        #endregion

        private string contextType;

        private static Settings DefaultSettings;
    }
}
