/*
 * An application exception that can carry two key/value string pairs. The pairs are set through
 * properties after construction, and a pair left unset keeps its default, with a null key and
 * value.
 */
using System;
using System.Collections.Generic;

namespace AkteImporter.Plugins.Exceptions.Base
{
    public class PluginDoubleValueException : System.ApplicationException
    {
        public PluginDoubleValueException()
        {
        }
        public PluginDoubleValueException(string message) : base(message)
        {
        }
        public PluginDoubleValueException(string message, Exception inner) : base(message, inner)
        {
        }
        public KeyValuePair< string, string> AffectedKeyValue1 { get; set; }
        public KeyValuePair< string, string> AffectedKeyValue2 { get; set; }
    }
}
