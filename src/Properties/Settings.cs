/*
 * Per-user settings: the last source and output paths plus two web addresses, read and written
 * through one shared Default instance.
 */
using System.Configuration;

namespace PDFSuperToolkit.Properties
{
    internal sealed class Settings : ApplicationSettingsBase
    {
        /// <summary>
        /// Synchronized returns a wrapper that locks around property access, and this one wrapper
        /// is what Default hands out.
        /// </summary>
        public static Settings Default { get; } = (Settings)Synchronized(new Settings());

        /// <summary>
        /// An empty default means no path has been remembered yet.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("")]
        public string SourcePath { get => (string)this["SourcePath"]; set => this["SourcePath"] = value; }

        [UserScopedSetting, DefaultSettingValue("")]
        public string OutputPath { get => (string)this["OutputPath"]; set => this["OutputPath"] = value; }

        [UserScopedSetting, DefaultSettingValue("https://www.pdfsupertoolkit.com/version.txt")]
        public string SoftwareUpdateFileSource { get => (string)this["SoftwareUpdateFileSource"]; set => this["SoftwareUpdateFileSource"] = value; }

        [UserScopedSetting, DefaultSettingValue("https://www.pdfsupertoolkit.com/")]
        public string BusinessWebsite { get => (string)this["BusinessWebsite"]; set => this["BusinessWebsite"] = value; }

        /// <summary>
        /// Save the settings; one still at its default is saved as its default (Mono would save it empty).
        /// </summary>
        public override void Save()
        {
            // Runs before base.Save, so every property the user never changed is saved with its
            // default text instead of being left out or stored empty.
            foreach (SettingsPropertyValue value in PropertyValues)
                if (value.UsingDefaultValue) value.SerializedValue = value.Property.DefaultValue;
            base.Save();
        }
    }
}
