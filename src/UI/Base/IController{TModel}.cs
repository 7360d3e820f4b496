namespace AkteImporter.UI.Base
{
    using System.ComponentModel;

    /// <summary>
    /// A controller for <see cref="IView"/>s.
    /// </summary>
    /// <typeparam name="TModel">
    /// The Model associated to the controller.
    /// </typeparam>
    public interface IController<TModel> : IController
    {
        #region [Properties]

        /// <summary>
        /// Gets or sets the Model.
        /// </summary>
        [Bindable(false)]
        [Browsable(false)]
        TModel Model { get; set; }
        #endregion
    }
}
