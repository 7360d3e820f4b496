namespace AkteImporter.Data
{
    using AkteImporter.Modules;

    /// <summary>
    /// Delegate for calling convert completed events.
    /// </summary>
    /// <param name="sender">The sender calling the event.</param>
    /// <param name="result">Convert result</param>
    public delegate void ConvertCompletedEventHandler(object sender, ConvertResult result);
}
