namespace AkteImporter.Annotations
{
    using System;

    /// <summary>
    /// This enumeration is used to specify what is marked with the <see cref="ImplicitUseKindFlags"/> attributes.
    /// It is a bit mask and can be combined using logical OR.
    /// </summary>
    [Flags]
    public enum ImplicitUseTargetFlags
    {
        /// <summary>
        /// Only entity marked with attribute is used.
        /// </summary>
        Itself = 1, 

        /// <summary>
        /// Indicates implicit assignment or usage of members.
        /// </summary>
        Members = 2, 

        /// <summary>
        /// This is a combination of the itself and members flag.
        /// </summary>
        WithMembers = Itself | Members, 

        /// <summary>
        /// This is is default meaning itself and that it implies that all members are used.
        /// </summary>
        Default = Itself, 
    }
}
