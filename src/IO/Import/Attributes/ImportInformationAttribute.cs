/*
 * Marks an import format class, at most once, with three flags saying whether importing it needs a
 * separator, formatting and skipped lines. The constructor sets all three; the DefaultValue
 * annotations do not assign anything.
 */
using System;
using System.ComponentModel;


namespace AkteImporter.IO.Import.Attributes
{
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
    public class ImportInformationAttribute : Attribute
    {
        [DefaultValue(true)]
        public bool NeedSeparator
        {
            get;
            private set;
        }

        [DefaultValue(true)]
        public bool NeedFormatting
        {
            get;
            private set;
        }

        [DefaultValue(true)]
        public bool NeedSkipLines
        {
            get;
            private set;
        }

        public ImportInformationAttribute(bool needSeparator, bool needFormatting, bool needSkipLines)
        {
            NeedSeparator = needSeparator;
            NeedFormatting = needFormatting;
            NeedSkipLines = needSkipLines;
        }
    }
}
