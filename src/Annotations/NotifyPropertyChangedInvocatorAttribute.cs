namespace AkteImporter.Annotations
{
    using System;

    /// <summary>
    /// Indicates that the method raises PropertyChanged for the property whose name it is given.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method)]
    public sealed class NotifyPropertyChangedInvocatorAttribute : Attribute
    {
    }
}
