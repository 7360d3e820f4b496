/*
 * Attribute placed once on a plugin class to describe it: name, titles, version, file dialog
 * filter and extension. The public constructor fills in defaults for all but the name and title.
 */
using AkteImporter.Plugins.Base.Enums;
using System;
using System.Xml.Serialization;

namespace AkteImporter.Plugins.Base
{
	[Serializable()]
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
	public class PluginInfoAttribute : Attribute
	{
		private string _pluginExtension;
		public string PluginName { get; set; }
		public string PluginTitle { get; set; }
		public string PluginTitlePlural { get; set; }
		public double PluginVersion { get; set; }
		public string PluginFilter { get; set; }
		public string PluginExtension
		{
			get { return _pluginExtension; }
			// Strips leading and trailing dots, so ".dat" is stored as "dat". A null value throws.
			set { _pluginExtension = value.Trim(new char[] { '.' }); }
		}
		/// <summary>
		/// Excluded from XML serialization.
		/// </summary>
		[XmlIgnore]
		public ImportType ImportType { get; set; }
		public PluginInfoAttribute Self { get { return this; } }
		
		private PluginInfoAttribute() { }
		public PluginInfoAttribute(string pluginName, string pluginTitle)
		{
			PluginName = pluginName;
			PluginTitle = pluginTitle;
			// PluginTitlePlural is still null here, so the plural is always the title plus "s". A
			// named argument in the attribute usage can replace it afterwards.
			if (string.IsNullOrEmpty(PluginTitlePlural))
			{
				PluginTitlePlural = PluginTitle + "s";
			}
			PluginVersion = 1.0;
			PluginFilter = "Alle Dateien (*.*) | *.*";
			PluginExtension = "dat";
		}
	}
}
