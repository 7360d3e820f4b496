/*
 * Finds export plugin classes by reflection in the running assembly and creates instances of them
 * on request. The constructor registers each class in the AkteImporter.Plugins namespace that
 * derives from ExportPluginBase and carries a PluginInfoAttribute, keyed by that attribute.
 * AvailablePlugins filters the registered attributes by the ImportType set through
 * SetPluginFilter. CreateExportPluginInstance creates only plugins that pass this filter and
 * remembers the last one created until UnLoadPlugin clears it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using AkteImporter.Plugins.Base;
using AkteImporter.Plugins.Base.Enums;

namespace AkteImporter.Modules
{
    public class PluginLoader
    {
        private readonly Dictionary<PluginInfoAttribute, Type> _exportDictionary;
        
        public ImportType Filter { get; private set; }
        
        public IEnumerable<string> AvailableExportFormatNames
        {
            get
            {
                foreach (PluginInfoAttribute key in this.AvailablePlugins)
                {
                    yield return key.PluginName;
                }
            }
        }

        public IEnumerable<PluginInfoAttribute> AvailablePlugins
        {
            get
            {
                foreach (PluginInfoAttribute key in this._exportDictionary.Keys)
                {
                    // With a filter set, plugins of type NONE are hidden, and a plugin is listed
                    // only if all its ImportType flags are in the filter. For example, filter A|B
                    // lists a plugin of type B but not one of type A|C. Without a filter, every
                    // plugin except KostBuchung is listed.
                    if (this.Filter != ImportType.NONE)  
                    {
                        if(key.ImportType == ImportType.NONE)
                        {
                            continue;
                        }
                        
                        if ((this.Filter & key.ImportType) == key.ImportType)
                        {
                            yield return key;
                        }

                        continue;
                    }
                    
                    if (key.ImportType == ImportType.KostBuchung)
                    {
                        continue;
                    }        
                    
                    yield return key;
                }
            }
        }

        public KeyValuePair<PluginInfoAttribute, ExportPluginBase>? LoadedExportInstanceInfos { get; private set; }

        public PluginLoader()
        {
            _exportDictionary = new Dictionary<PluginInfoAttribute, Type>();
            // The namespace match is ordinal and exact, so classes in sub-namespaces are not
            // found.
            foreach (Type type in this.GetTypesFromAssembly(Assembly.GetExecutingAssembly(), "AkteImporter.Plugins"))
            {
                var customAttributes = type.GetCustomAttributes(
                    typeof(PluginInfoAttribute),
                    false);

                // Only an attribute declared on the class itself counts, and the first one is used
                // if there are several. Add throws if an equal attribute is already registered.
                if (customAttributes.Count() >= 1 && customAttributes[0] is PluginInfoAttribute exportAttribute && type.IsSubclassOf(typeof(ExportPluginBase)))
                {
                        this._exportDictionary.Add(exportAttribute, type);
                }
            }
        }

        private Type[] GetTypesFromAssembly(Assembly assembly, string nameSpace)
        {
            return (from Type obj in assembly.GetTypes()
                    where string.Equals(obj.Namespace, nameSpace, StringComparison.Ordinal) 
                    && obj.IsSubclassOf(typeof(ExportPluginBase))
                    select obj).ToArray();
        }

        public ExportPluginBase CreateExportPluginInstance(PluginInfoAttribute pluginInfo)
        {
            // Name and version must both match, and the search runs over the filtered list, so a
            // plugin hidden by the current filter raises an ArgumentException.
            PluginInfoAttribute selectedExportPlugin = AvailablePlugins.Where(
                ap => ap.PluginName == pluginInfo.PluginName && ap.PluginVersion == pluginInfo.PluginVersion).FirstOrDefault();

            if (selectedExportPlugin == null)
            {
                throw new ArgumentException("Es wurde kein passender Typ gefunden");
            }

            // Activator.CreateInstance needs a public parameterless constructor on the plugin
            // class.
            ExportPluginBase instance = Activator.CreateInstance(_exportDictionary[selectedExportPlugin]) as ExportPluginBase;
            LoadedExportInstanceInfos = new KeyValuePair
                <PluginInfoAttribute, ExportPluginBase>(selectedExportPlugin, instance);

            return instance;
        }

        public void SetPluginFilter(ImportType importType)
        {
            Filter = importType;
        }

        public void UnLoadPlugin()
        {
            LoadedExportInstanceInfos = null;
        }
    }
}
