/*
 * Declares one settable description text for a pagination page.
 */
namespace AkteImporter.UI.Controls.Pagination
{
    public interface IPageDescription
    {
        #region [Properties]
        string DescriptionText { get; set; }
        #endregion
    }
}
