/*
 * Attribute carrying a page's index and caption, fixed by the constructor, plus a description that
 * stays settable afterwards.
 */
using System;

namespace AkteImporter.UI.Base
{
    public class PageInfoAttribute : Attribute
    {
        public int PageIndex { get; private set; }

        public string Caption { get; private set; }

        public string Description { get; set; }

        public PageInfoAttribute(int pageIndex, string caption)
        {
            PageIndex = pageIndex;
            Caption = caption;
        }
    }
}
