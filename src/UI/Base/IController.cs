namespace AkteImporter.UI.Base
{
    using System.ComponentModel;

    /// <summary>
    /// An interface for a controller that controls the data.
    /// </summary>
    public interface IController : INotifyPropertyChanged
    {
        #region [Properties]


        /// <summary>
        /// Gets a value indicating whether the model is valid.
        /// </summary>
        bool IsValid { get; }

        /// <summary>
        /// Gets or sets the error message.
        /// </summary>
        string ErrorMessage { get; set; }
        #endregion
    }
}
