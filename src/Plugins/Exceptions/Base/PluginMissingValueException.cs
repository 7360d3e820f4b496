/*
 * An application exception carrying two key/value string pairs set after construction. It has the
 * same shape as PluginDoubleValueException but is a separate type, so a catch block can tell the
 * two apart.
 */
using System;
using System.Collections.Generic;

namespace AkteImporter.Plugins.Exceptions.Base
{
    public class PluginMissingValueException : System.ApplicationException
    {
        public PluginMissingValueException()
        {
        }
        public PluginMissingValueException(string message) : base(message)
        {
        }
        public PluginMissingValueException(string message, Exception inner) : base(message, inner)
        {
        }
        public KeyValuePair<string, string> AffectedKeyValue1 { get; set; }
        public KeyValuePair<string, string> AffectedKeyValue2 { get; set; }
    }
}
