/*
 * Runs a sequence of AppPage instances as a wizard. Each page type's PageInfoAttribute supplies
 * the page's index, caption and description, a side menu of clickable labels mirrors the pages,
 * and the current page's view fills the host panel. Forward moves and label clicks first ask the
 * current page to validate and switch only in page_Validated, while backward moves switch at once.
 * The previous and next buttons and the optional description control are passed in and kept in
 * step with the shown page and the current controller's validity.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using AkteImporter.UI.Base;
using AkteImporter.UI.Controls.Pagination;
using DevExpress.LookAndFeel;
using DevExpress.XtraEditors;

namespace AkteImporter.UI.Controls
{
    public partial class PaginationControl : XtraUserControl
    {
        /// <summary>
        /// Keyed by the attribute read from each page's type, so adding a page with an equal key
        /// makes Dictionary.Add throw.
        /// </summary>
        private Dictionary<PageInfoAttribute, AppPage> _Pages;
        /// <summary>
        /// Until a page with index 1 is added this is the default pair, so CurrentPage returns null
        /// and CurrentPageIndex throws.
        /// </summary>
        private KeyValuePair<PageInfoAttribute, AppPage> _CurrentPage;
        private IPageDescription _PageDescriptionControl;
        private SimpleButton _btnPrev;
        private SimpleButton _btnNext;
        /// <summary>
        /// Target index of a pending move, where -1 means no move is pending.
        /// </summary>
        int _nextPageID = -1;

        public int CurrentPageIndex
        {
            get { return _CurrentPage.Key.PageIndex; }
        }

        public AppPage CurrentPage
        {
            get { return _CurrentPage.Value; }
        }

        public bool AllPagesValidated
        {
            get
            {
                // Stops at the first page whose Validate returns false, and returns true when
                // there are no pages.
                bool valid = true;
                foreach (var p in _Pages.Values)
                {
                    valid = p.Validate();
                    if (!valid) break;
                }
                return valid;
            }
        }

        public PaginationControl()
        {
            _Pages = new Dictionary<PageInfoAttribute, AppPage>();
            InitializeComponent();
        }

        /// <summary>
        /// AddPage and navigation use these buttons, so only this constructor leaves the control
        /// able to take pages.
        /// </summary>
        public PaginationControl(IPageDescription pageDescriptionControl, SimpleButton btnPrevious,
            SimpleButton btnNext)
            : this()
        {
            _PageDescriptionControl = pageDescriptionControl;
            _btnPrev = btnPrevious;
            _btnNext = btnNext;
            _btnNext.Enabled = true;
            _btnNext.Click += _btnNext_Click;
            _btnPrev.Click += _btnPrev_Click;
        }

        void _btnPrev_Click(object sender, EventArgs e)
        {
            PreviousPage();
        }

        void _btnNext_Click(object sender, EventArgs e)
        {
            NextPage();
        }

        public void RefreshAllPages()
        {
            foreach (var p in _Pages)
            {
                p.Value.Refresh();
            }
        }

        public void AddPage(AppPage page)
        {
            // First throws if the page type has no PageInfoAttribute.
            PageInfoAttribute attribute =
                (PageInfoAttribute)
                    page.GetType().GetCustomAttributes(typeof (PageInfoAttribute), true).First();
            page.Controller.PropertyChanged += Controller_PropertyChanged;
            _Pages.Add(attribute, page);
            AddLabel(attribute.Caption, attribute.PageIndex);
            page.Validated += page_Validated;

            // Next stays disabled after each add until a page view is shown or a controller
            // reports a change.
            _btnNext.Enabled = false;
            if (attribute.PageIndex == 1)
            {
                SetPageView(1);
            }
        }

        /// <summary>
        /// A change on any page's controller, not only the current one, rechecks the current page.
        /// </summary>
        private void Controller_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            UpdateCommandStates();
        }

        private void UpdateCommandStates()
        {
            // Example: if there are pages 1 to 3 and the current page is 2, Next is enabled when
            // page 2's controller is valid. On page 3 it stays disabled.
            _btnNext.Enabled = CurrentPage.Controller.IsValid && CurrentPageIndex != GetLastPageIndex();
        }

        public void NextPage()
        {
            // Only records the target. The switch happens in page_Validated after the page reports
            // its validation.
            _nextPageID = this.CurrentPageIndex + 1;
            CurrentPage.Validate();
        }

        public void PreviousPage()
        {
            // Going back skips validation. The previous button is disabled on page 1, which keeps
            // the target from becoming 0.
            _nextPageID = this.CurrentPageIndex - 1;
            SetPageView(_nextPageID);
        }

        public void SetPage(int pageNumber)
        {
            _nextPageID = pageNumber;
            CurrentPage.Validate();
        }

        private void SetPageView(int pageNumber)
        {
            // -1 is the marker for no pending move.
            if (pageNumber == -1)
                return;

            foreach (Control c in flpSideMenu.Controls)
            {
                if (c is Label)
                {
                    var lbl = c as Label;

                    if ((int)lbl.Tag == pageNumber)
                    {
                        lbl.ForeColor = Color.Teal;
                    }
                    else
                    {
                        lbl.ForeColor = Color.Black;
                    }
                }
            }
            _btnPrev.Enabled = true;
            _btnNext.Enabled = true;

            // A number that matches no page gives the default pair with a null Key and Value, and
            // the Refresh call below would then throw.
            KeyValuePair<PageInfoAttribute, AppPage> page =
                _Pages.Where(p => p.Key.PageIndex == pageNumber).FirstOrDefault();
            _CurrentPage = page;
            CurrentPage.Refresh();
            pnlPageViewHost.Controls.Clear();
            pnlPageViewHost.Controls.Add(CurrentPage.View);
            CurrentPage.View.Dock = DockStyle.Fill;
            // Both buttons were enabled above, and these checks close them only at the ends. Next
            // is therefore enabled even for an invalid page until UpdateCommandStates runs.
            if (_CurrentPage.Key.PageIndex == 1)
            {
                _btnPrev.Enabled = false;
            }
            if (_CurrentPage.Key.PageIndex == GetLastPageIndex())
            {
                _btnNext.Enabled = false;
            }
            if (_PageDescriptionControl != null)
            {
                _PageDescriptionControl.DescriptionText = _CurrentPage.Key.Description;
            }
        }

        private int GetLastPageIndex()
        {
            // Max throws on an empty dictionary. Callers reach it only after a page has been
            // added.
            return _Pages.Keys.Max(p => p.PageIndex);
        }

        private void AddLabel(string text, int pageNumber)
        {
            Label lbl = new Label();
            lbl.Text = text;
            // The width grows by 100 px per character, so a six-letter caption gives a label 600
            // by 40.
            lbl.Size = new Size(text.Length*100, 40);
            // LblOnClick and the highlighting in SetPageView both cast this tag back to the page
            // index.
            lbl.Tag = pageNumber;
            lbl.Click += LblOnClick;
            lbl.MouseEnter += LblOnMouseEnter;
            lbl.MouseLeave += LblOnMouseLeave;
            flpSideMenu.Controls.Add(lbl);
        }

        private void LblOnMouseEnter(object sender, EventArgs eventArgs)
        {
            var lbl = sender as Label;
            if (!(sender is Label))
                throw new Exception("Ungültiges Label");

            var oldFont = lbl.Font;
            // new Font(oldFont, style) keeps the family and size and changes only the style.
            lbl.Font = new Font(oldFont, FontStyle.Underline);
            // Only fonts made here are disposed; the inherited font belongs to the parent.
            if (oldFont != lbl.Parent.Font)
                oldFont.Dispose();
        }

        private void LblOnMouseLeave(object sender, EventArgs eventArgs)
        {
            var lbl = sender as Label;
            if (!(sender is Label))
                throw new Exception("Ungültiges Label");

            var oldFont = lbl.Font;
            lbl.Font = new Font(oldFont, FontStyle.Regular);
            if (oldFont != lbl.Parent.Font)
                oldFont.Dispose();
        }

        private void LblOnClick(object sender, EventArgs eventArgs)
        {
            var lbl = sender as Label;
            if (!(sender is Label))
                throw new Exception("Ungültiges Label");

            var pageID = (int)lbl.Tag;

            // Goes through SetPage, so a label click follows the same validation rule as Next.
            this.SetPage(pageID);
        }

        void page_Validated(object sender, PageValidatedEventArgs e)
        {
            // A successful validation always moves. A failed one still moves when the target is
            // the current page or an earlier one. Example: on page 3, clicking page 2 moves even
            // if page 3 is invalid, while clicking page 4 shows the page's error message.
            if (e.HadSuccess == true || 
                ((CurrentPageIndex >= _nextPageID) && 
                 (_nextPageID != -1)))
            {
                SetPageView(_nextPageID);
            }
            else
            {
                XtraMessageBox.Show(
                    new UserLookAndFeel(this) {SkinName = "Visual Studio 2013 Light", UseDefaultLookAndFeel = false},
                    e.ErrorMessage, "Information",
                    MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            // Clearing the target means a later Validated event with no pending move cannot reuse
            // an old target.
            _nextPageID = -1;
        }
    }
}
