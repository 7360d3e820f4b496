/*
 * Represents an account number with an optional sub-account number, parsed from text such as
 * "1234.5" or built from numbers. Both constructors run the range check, so no Account holds an
 * out-of-range pair.
 */
using System;
using System.Linq;

namespace AkteImporter.Data.Types
{
    public class Account
    {
        /// <summary>
        /// Largest nine-digit value; also the limit for the main number times 100 plus the sub
        /// number.
        /// </summary>
        const uint MaxAccountNumber = 999_999_999;
        public uint Number { get; private set; }
        public uint? SubAccountNumber { get; private set; }
        public bool HasSubAccount
        {
            get
            {
                return SubAccountNumber.HasValue;
            }
        }
        /// <summary>
        /// Accepts only digits and dots; an empty string passes because the loop never runs.
        /// </summary>
        public static bool IsAccountString(string source)
        {
            string validCharactersForAccountString = "0123456789.";
            foreach (char character in source)
            {
                if (!validCharactersForAccountString.Contains(character))
                {
                    return false;
                }
            }
            return true;
        }
        private bool IsInRange(uint accountNumber, uint? subAccountNumber = null)
        {
            if (accountNumber > MaxAccountNumber)
            {
                return false;
            }
            if (subAccountNumber != null)
            {
                // Main and sub number together must fit in nine digits. Example: 1234567 with sub
                // 89 gives 123456789, which is accepted; 10000000 with sub 5 gives 1000000005,
                // which is rejected. Computed in ulong so a large main number cannot wrap around.
                var totalAccountNumber = ((ulong)accountNumber * 100) + subAccountNumber;
                if (totalAccountNumber > MaxAccountNumber)
                {
                    return false;
                }
            }
            return true;
        }
        public static Account ParseAndCreate(string accountString)
        {
            // The length limit counts the dot. Example: "12345.678" passes and becomes Number
            // 12345 with sub 678, and the range check computes 1234500 + 678 = 1235178.
            if (!IsAccountString(accountString) || accountString.Length > 9)
            {
                throw new ArgumentException($"accountString: is not Numeric");
            }
            string[] splitted = accountString.Split('.');
            string mainPart = splitted[0];
            // No dot gives a single part and a plain account; with a dot, only the text between
            // the first and second dot is read as the sub number.
            if (splitted.Count() <= 1)
            {
                return new Account(Convert.ToUInt32(mainPart));
            }
            string subPart = splitted[1];
            return new Account(Convert.ToUInt32(mainPart), Convert.ToUInt32(subPart));
        }
        public Account(uint accountNumber) : this(accountNumber, null)
        {
        }
        public Account(uint accountNumber, uint? subAccountNumber)
        {
            if (!IsInRange(accountNumber, subAccountNumber))
            {
                throw new ArgumentException($"accountNumber: subAccountNumber: Out of Range");
            }
            Number = accountNumber;
            SubAccountNumber = subAccountNumber;
        }
    }
}
