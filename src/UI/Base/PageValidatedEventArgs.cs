/*
 * Event data for Validated, holding the error message and whether validation succeeded, both fixed
 * at construction.
 */
using System;

namespace AkteImporter.UI.Base
{
    public class PageValidatedEventArgs : EventArgs
    {
        public string ErrorMessage { get; private set; }

        public bool HadSuccess { get; private set; }

        public PageValidatedEventArgs(string errorMessage, bool hadSucess)
        {
            this.ErrorMessage = errorMessage;
            this.HadSuccess = hadSucess;
        }
    }
}
