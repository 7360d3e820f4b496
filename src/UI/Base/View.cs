/*
 * DevExpress user control implementing IView, holding a caption, a description and a controller
 * that only the protected constructor sets.
 */
using DevExpress.XtraEditors;

namespace AkteImporter.UI.Base
{
    public class View : XtraUserControl, IView
    {
        public IController Controller { get; private set; }
        public string Caption { get; set; }
        public string Description { get; set; }
        /// <summary>
        /// Leaves Controller null.
        /// </summary>
        public View() { }

        protected View(IController controller)
        {
            this.Controller = controller;
        }
    }
}
