namespace AkteImporter.IO.Export
{
    /// <summary>
    /// A enumeration describing the format it expects to validate against.
    /// </summary>
    public enum HeaderFormat
    {
        /// <summary>
        /// Does validate against content of type integer.
        /// </summary>
        Numeric,

        /// <summary>
        /// Does validate against content that is any number and Chars
        /// </summary>
        AlphaNumeric,

        /// <summary>
        /// Does validate against content that is either a number or Chars.
        /// <example>"Buch-Wert" = 3 --> Validation successful "Buch-Wert" = 3abc --> Validation successful</example>
        /// </summary>
        NumericAlphaNumeric,

        /// <summary>
        /// Does validate against content that is a date in a given format.
        /// </summary>
        Date,

        /// <summary>
        /// Does validate against content that is an optional date in the given format.
        /// </summary>
        DateOptional,

        /// <summary>
        /// Does validate against nothing. Always valid.
        /// </summary>
        Empty,

        /// <summary>
        /// Does validate against a valid ReWe account. Uses all 3 sections of account number.
        /// </summary>
        Account,

        /// <summary>
        /// Does validate against invoice number and uses DMS system to check if exists.
        /// </summary>
        Buchungsbeleg
    }
}
