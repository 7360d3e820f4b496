namespace AkteImporter.UI.Pages.SelectColumnsUI
{
    /// <summary>
    /// Validationhandler for the header selection page.
    /// </summary>
    /// <param name="sender">The invoking Sender.</param>
    /// <param name="isValid">
    /// True if something is valid, false if not.
    /// </param>
    public delegate void SelectedColumnsValidation(object sender, bool isValid);

    /// <summary>
    /// Public validation changed eventhandler.
    /// </summary>
    /// <param name="sender">The invoking sender.</param>
    /// <param name="isValid">Valid: True else false.</param>
    public delegate void ValidationChanged(object sender, bool isValid);
}
