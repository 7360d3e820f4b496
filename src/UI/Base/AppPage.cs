/*
 * Base for a page that holds a database API, a view and a controller, and reports validation to
 * subscribers. Validate asks the controller for IsValid and ErrorMessage, raises Validated with
 * the outcome and returns it, so a subclass must assign Controller before Validate is called.
 */
using System;
using System.Windows.Forms;
using AkteImporter.Data;

namespace AkteImporter.UI.Base
{
    public abstract class AppPage
    {
        public event EventHandler<PageValidatedEventArgs> Validated;

        public abstract void Refresh();

        protected AkteImporterDB Api { get; set; }
        
        public UserControl View { get; protected set; }
        
        public IController Controller { get; protected set; }

        public AppPage(AkteImporterDB api)
        {
            Api = api;
        }
        
        /// <summary>
        /// Führt die Validierung mit dem Controller durch
        /// </summary>
        public virtual bool Validate()
        {
            bool success = true;
            // A passing page sends an empty message, not null.
            string errorMessage = "";
            if (!Controller.IsValid)
            {
                success = false;
                errorMessage = Controller.ErrorMessage;
            }
            OnValidate(success, errorMessage);
            return success;
        }

        protected void OnValidate(bool hasSuccess, string errorMessage)
        {
            // With no subscriber nothing is raised, but Validate still returns the result.
            if (Validated == null) return;
            Validated(this, new PageValidatedEventArgs(errorMessage, hasSuccess));
        }
    }
}
