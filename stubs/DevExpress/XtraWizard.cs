// Stand-in for DevExpress WinForms (DevExpress.XtraWizard): small working replacement on
// System.Windows.Forms, only the members AkteImporter uses. The wizard is a TabControl and its
// pages are TabPages.

using System.ComponentModel;
using System.Windows.Forms;

namespace DevExpress.XtraWizard
{
    public class BaseWizardPage : TabPage
    {
    }

    public class WelcomeWizardPage : BaseWizardPage
    {
    }

    public class WizardPage : BaseWizardPage
    {
    }

    public class CompletionWizardPage : BaseWizardPage
    {
    }

    /// <summary>The wizard's pages: the TabControl's pages, each added once.</summary>
    public class WizardPageCollection
    {
        private readonly TabControl owner;

        internal WizardPageCollection(TabControl owner)
        {
            this.owner = owner;
        }

        public void AddRange(BaseWizardPage[] pages)
        {
            foreach (BaseWizardPage page in pages)
            {
                if (!owner.TabPages.Contains(page))
                {
                    owner.TabPages.Add(page);
                }
            }
        }
    }

    public class WizardControl : TabControl, ISupportInitialize
    {
        public WizardControl()
        {
            Pages = new WizardPageCollection(this);
        }

        public WizardPageCollection Pages { get; }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }
}
