/*
 * Holds the web editor's look and layout options: image URLs, CSS classes, button texts, column
 * placement and the column picker's size. Values come from the obsavel.reporting/webui section
 * when it is configured, parsed by Create. Otherwise they come from a shared default instance
 * built once when the type is first used. Either way the image paths pass through Format.Url
 * before use.
 */
using System;
using System.Web;
using System.Configuration;
using System.Xml;

using OBSAVEL.ComponentModel;
using OBSAVEL.Reporting.Design;
using OBSAVEL.Web.UI;

namespace OBSAVEL.Reporting.WebUI
{
    /// <summary>
    /// Reads the obsavel.reporting/webui configuration section; any attribute left out keeps the
    /// default declared on its field.
    /// </summary>
    public class Settings : IConfigurationSectionHandler
    {        
        /// <summary>
        /// Image paths start as application-relative '~/' paths; ResolveUrls rewrites these seven
        /// fields through Format.Url, so instances built by Create or the static constructor hold
        /// its result.
        /// </summary>
        string addImage = @"~/_images/add.gif";
        string deleteImage = @"~/_images/delete.gif";
        string upOnImage = @"~/_images/up.gif";
        string upOffImage = @"~/_images/upoff.gif";
        string downOnImage = @"~/_images/down.gif";
        string downOffImage = @"~/_images/downoff.gif";
        string helpImage = @"~/_images/help.gif";
        /// <summary>
        /// CSS classes default to empty; an empty help class makes ReportColumnEditor.CreateHelp
        /// use a title tooltip instead of a span.
        /// </summary>
        string deleteCssClass = "";
        string helpCssClass = "";
        string columnSelectorCssClass = "";
        string collapseButtonCssClass = "";
        string expandButtonCssClass = "";
        /// <summary>
        /// Button texts, like the CSS classes, are used as written and are not passed through
        /// Format.Url.
        /// </summary>
        string collapseButtonText = "Hide";
        string expandButtonText = "Show";
        /// <summary>
        /// Column picker dialog size in whatever unit DialogButton takes; AddColumnPicker passes
        /// both as strings.
        /// </summary>
        int columnPickerWidth = 400;
        int columnPickerHeight = 540;
        int numberOfColumns = 3;
        /// <summary>
        /// With Default, ReportColumnEditor puts the delete column first, as with First, and the
        /// move column at index 1.
        /// </summary>
        ColumnLocation deleteColumnLocation = ColumnLocation.Default;
        ColumnLocation moveUpDownColumnLocation = ColumnLocation.Default;
        /// <summary>
        /// Default gives the drop-down AddColumnTemplate and Picker the dialog AddColumnPicker;
        /// ReportColumnEditor throws on any other value.
        /// </summary>
        ColumnSelectionMethod columnSelector = ColumnSelectionMethod.Default;
        ButtonType collapseButtonType = ButtonType.Link;
        
        /// <summary>
        /// Initializes a new instance of the <see cref="Settings"/> class.
        /// </summary>
        public Settings()
        {
        }

        /// <summary>
        /// Returned by Current whenever no section is configured; it is one shared instance, built
        /// with its URLs resolved in the static constructor.
        /// </summary>
        static Settings DefaultSettings;

        /// <summary>
        /// Runs once per application domain before Settings is first used, so the default URLs are
        /// resolved a single time.
        /// </summary>
        static Settings()
        {
            DefaultSettings = new Settings();
            DefaultSettings.ResolveUrls();
        }

        internal string DeleteCssClass
        {
            get	{ return deleteCssClass; }
        }

        internal string HelpCssClass
        {
            get	{ return helpCssClass; }
        }

        internal string AddImage
        {
            get { return addImage; }
        }

        internal string DeleteImage
        {
            get { return deleteImage; }
        }

        internal string UpOnImage
        {
            get { return upOnImage; }
        }

        internal string UpOffImage
        {
            get { return upOffImage; }
        }

        internal string DownOnImage
        {
            get { return downOnImage; }
        }

        internal string DownOffImage
        {
            get { return downOffImage; }
        }

        internal string HelpImage
        {
            get { return helpImage; }
        }

        internal string ColumnSelectorCssClass
        {
            get { return columnSelectorCssClass; }
        }

        internal string CollapseButtonCssClass
        {
	        get { return collapseButtonCssClass; }
        }

        internal string ExpandButtonCssClass
        {
	        get { return expandButtonCssClass; }
        }

        internal string CollapseButtonText
        {
	        get { return collapseButtonText; }
        }

        internal string ExpandButtonText
        {
	        get { return expandButtonText; }
        }

        internal ColumnLocation DeleteColumnLocation
        {
	        get { return deleteColumnLocation; }
        }

        internal ColumnLocation MoveUpDownColumnLocation
        {
	        get { return moveUpDownColumnLocation; }
        }

        internal ButtonType CollapseButtonType
        {
	        get { return collapseButtonType; }
        }

        internal ColumnSelectionMethod ColumnSelector
        {
	        get { return columnSelector; }
        }
	
        internal static Settings Current
        {
            get 
            {
                // ConfigurationManager caches loaded sections, so Create does not run on every
                // access. The cast throws if the section is registered with another handler.
                Settings settings = (Settings)ConfigurationManager.GetSection("obsavel.reporting/webui");
                return settings == null ? DefaultSettings : settings;
            }
        }

        internal int ColumnPickerWidth
        {
	        get { return columnPickerWidth; }
        }

        internal int ColumnPickerHeight
        {
	        get { return columnPickerHeight; }
        }

        internal int NumberOfColumns
        {
	        get { return numberOfColumns; }
        }

        #region IConfigurationSectionHandler Members

        /// <summary>
        /// parent and configContext are not read, so nothing is inherited from a parent
        /// configuration's section; a section with none of the four elements yields all defaults.
        /// </summary>
        public object Create(object parent, object configContext, XmlNode section)
        {
            Settings settings = new Settings();

            //
            // images
            //
            XmlNode images = section.SelectSingleNode("images");

            // Example: an images element with only a help attribute replaces helpImage alone, and
            // the six other images keep their defaults.
            if (images != null)
            {
                XmlAttribute attribute = images.Attributes["add"];
                if (attribute != null) settings.addImage = attribute.Value;

                attribute = images.Attributes["delete"];
                if (attribute != null) settings.deleteImage = attribute.Value;

                attribute = images.Attributes["upOn"];
                if (attribute != null) settings.upOnImage = attribute.Value;

                attribute = images.Attributes["upOff"];
                if (attribute != null) settings.upOffImage = attribute.Value;

                attribute = images.Attributes["downOn"];
                if (attribute != null) settings.downOnImage = attribute.Value;

                attribute = images.Attributes["downOff"];
                if (attribute != null) settings.downOffImage = attribute.Value;

                attribute = images.Attributes["help"];
                if (attribute != null) settings.helpImage = attribute.Value;
            }

            //
            // columns
            //
            XmlNode columns = section.SelectSingleNode("columns");

            if (columns != null)
            {
                XmlAttribute attribute = columns.Attributes["deleteLocation"];
                // Enum.Parse is case-sensitive here and throws on a name that is not a
                // ColumnLocation member, so a mistyped value fails the configuration load.
                if (attribute != null) settings.deleteColumnLocation = (ColumnLocation) Enum.Parse(typeof(ColumnLocation), attribute.Value);

                attribute = columns.Attributes["moveUpDownLocation"];
                if (attribute != null) settings.moveUpDownColumnLocation = (ColumnLocation) Enum.Parse(typeof(ColumnLocation), attribute.Value);

                attribute = columns.Attributes["columnSelector"];
                if (attribute != null) settings.columnSelector = (ColumnSelectionMethod) Enum.Parse(typeof(ColumnSelectionMethod), attribute.Value);
            }

            //
            // css
            //
            XmlNode css = section.SelectSingleNode("css");

            if (css != null)
            {
                XmlAttribute attribute = css.Attributes["delete"];
                if (attribute != null) settings.deleteCssClass = attribute.Value;

                attribute = css.Attributes["help"];
                if (attribute != null) settings.helpCssClass = attribute.Value;

                attribute = css.Attributes["columnSelector"];
                if (attribute != null) settings.columnSelectorCssClass = attribute.Value;

                attribute = css.Attributes["expandButton"];
                if (attribute != null) settings.expandButtonCssClass = attribute.Value;

                attribute = css.Attributes["collapseButton"];
                if (attribute != null) settings.collapseButtonCssClass = attribute.Value;
            }

            //
            // column picker
            //
            XmlNode columnPicker = section.SelectSingleNode("columnPicker");

            if (columnPicker != null)
            {
                XmlAttribute attribute = columnPicker.Attributes["width"];
                // int.Parse throws on non-numeric text; any integer, including zero or a negative
                // number, is accepted as is.
                if (attribute != null) settings.columnPickerWidth = int.Parse(attribute.Value);

                attribute = columnPicker.Attributes["height"];
                if (attribute != null) settings.columnPickerHeight = int.Parse(attribute.Value);

                attribute = columnPicker.Attributes["numberOfColumns"];
                if (attribute != null) settings.numberOfColumns = int.Parse(attribute.Value);

                attribute = columnPicker.Attributes["collapseButtonType"];
                if (attribute != null) settings.collapseButtonType = (ButtonType)Enum.Parse(typeof(ButtonType), attribute.Value);

                attribute = columnPicker.Attributes["collapseButtonText"];
                if (attribute != null) settings.collapseButtonText = attribute.Value;

                attribute = columnPicker.Attributes["expandButtonText"];
                if (attribute != null) settings.expandButtonText = attribute.Value;
            }

            // Runs after all attributes are read, so configured image paths get the same URL
            // treatment as the defaults.
            settings.ResolveUrls();
            return settings;
        }

        void ResolveUrls()
        {
            // Only the seven image paths go through Format.Url; CSS classes and texts are left as
            // written.
            addImage        = Format.Url(addImage);
            deleteImage     = Format.Url(deleteImage);
            upOnImage       = Format.Url(upOnImage);
            upOffImage      = Format.Url(upOffImage);
            downOnImage     = Format.Url(downOnImage);
            downOffImage    = Format.Url(downOffImage);
            helpImage       = Format.Url(helpImage);
        }
        #endregion
    }
}
