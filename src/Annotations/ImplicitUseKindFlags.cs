namespace AkteImporter.Annotations
{
    using System;

    /// <summary>
    /// This enumeration is used to specify the kind for a declared symbol.
    /// It is a bit mask and can be combined using logical OR.
    /// </summary>
    [Flags]
    public enum ImplicitUseKindFlags
    {
        /// <summary>
        /// Symbol is instantiated, accessed, or its member is assigned. This is default.
        /// </summary>
        Default = Access | Assign | InstantiatedWithFixedConstructorSignature,

        /// <summary>
        /// Symbol (property, field) is assigned somewhere.
        /// </summary>
        Assign = 2, 

        /// <summary>
        /// Symbol, or its member is accessed somewhere.
        /// </summary>
        Access = 1, 

        /// <summary>
        /// Symbol (implicitly or explicitly declared constructor) is instantiated in the code with known constructor signature.
        /// </summary>
        InstantiatedWithFixedConstructorSignature = 4, 

        /// <summary>
        /// Symbol (implicitly or explicitly declared constructor) is instantiated in the code, signature is not known, this is the case for dependency injection frameworks.
        /// </summary>
        InstantiatedNoFixedConstructorSignature = 8,
    }
}
