/*
 * User control that shows a page description in a disabled memo box, with DescriptionText reading
 * and writing that box's text directly.
 */
using System.Windows.Forms;

namespace AkteImporter.UI.Controls.Pagination
{
    public partial class PageDescriptionControl : UserControl, IPageDescription
    {
        public PageDescriptionControl()
        {
            InitializeComponent();
        }

        public string DescriptionText
        {
            get { return txtPageDescription.Text; }
            set { txtPageDescription.Text = value; }
        }
    }
}
