/*
 * An application exception that always needs a message and can carry an affected record header
 * name and value, both plain strings set after construction.
 */
using System;

namespace AkteImporter.Plugins.Exceptions.Base
{
    public class PluginException : System.ApplicationException
    {
        public PluginException(string message) : base(message)
        {
        } 
        public PluginException(string message, Exception inner) : base(message, inner)
        {
        }
        public string AffectedRecordHeader { get; set; }
        public string AffectedValue { get; set; }
    }
}
