namespace AkteImporter.UI.Base
{
    /// <summary>
    /// Interface for a user interface.
    /// </summary>
    public interface IView
    {
        #region [Properties]
        /// <summary>
        /// Controller holding the view's data and validation state.
        /// </summary>
        IController Controller { get; }

        /// <summary>
        /// Gets or sets Caption.
        /// </summary>
        string Caption { get; set; }

        /// <summary>
        /// Gets or sets the description.
        /// </summary>
        string Description { get; set; }
        #endregion
    }
}
