/*
 * Checks an IBAN's mod-97 checksum after removing spaces, and returns false for null, empty or
 * short input or for invalid characters.
 */
using System;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace AkteImporter.Helpers
{
    public static class Validators
    {
        public static bool ValidateIbanChecksum(string iban)
        {
            if (string.IsNullOrEmpty(iban))
                return false;

            iban = iban.ToUpper();

            // First check if string contains any invalid characters
            if (!Regex.IsMatch(iban, "^[A-Z0-9 ]+$"))
                return false;

            // Kundeneingaben => Keine Leerzeichen
            iban = iban.Replace(" ", string.Empty);

            if (iban.Length < 4)
                return false;

            // Neuanordnung der IBAN
            string ibanNeuanordnung = iban.Substring(4, iban.Length - 4) + iban.Substring(0, 4);

            StringBuilder ncString = new StringBuilder();
            const char A = 'A';
            foreach (char ch in ibanNeuanordnung)
            {
                int charValue = Char.IsLetter(ch)
                    ? ((int)ch - A + 10)
                    : Int32.Parse(ch.ToString());
                ncString.Append(charValue);
            }

            string ibanNcString = ncString.ToString();

            if (!int.TryParse(ibanNcString.Substring(0, 1), out int ergebnis))
                return false;

            // Keeps only the running remainder, which stays below 97, so the long digit string
            // never overflows an int.
            for (int i = 1; i < ibanNcString.Length; ++i)
            {
                ergebnis *= 10;
                ergebnis += int.Parse(ibanNcString.Substring(i, 1));
                ergebnis %= 97;
            }
            return ergebnis == 1;
        }
    }
}
