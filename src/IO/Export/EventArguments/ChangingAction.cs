namespace AkteImporter.IO.Export.EventArguments
{
    /// <summary>
    /// Describes if a change is adding headers to export record, removes one or needs a refresh.
    /// </summary>
    public enum ChangingAction
    {
        /// <summary>
        /// Adds a header.
        /// </summary>
        Add,

        /// <summary>
        /// Removes a header.
        /// </summary>
        Remove,

        /// <summary>
        /// Refresh is comming.
        /// </summary>
        Refresh
    }
}
