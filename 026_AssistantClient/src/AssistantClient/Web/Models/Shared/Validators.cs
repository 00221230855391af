/*
 * Static validation methods with the DataAnnotations custom-validation signature (value plus
 * ValidationContext, returning ValidationResult); each public method returns
 * ValidationResult.Success.
 */
using System.Web;
using System.ComponentModel.DataAnnotations;

namespace AssistantClient.Web.Models.Shared
{
    public class Validators
    {
        public static ValidationResult ValidateEmail(string emailAddress, ValidationContext context)
        {
            return ValidationResult.Success;
        }

        public static ValidationResult ValidatePin(string pinNumber, ValidationContext context)
        {
            return ValidationResult.Success;
        }

        public static ValidationResult ValidateAuthID(string authID, ValidationContext context)
        {
            return ValidationResult.Success;
        }

        /// <summary>
        /// True only when the whole text is one or more characters matched by \d, so "1234" passes
        /// and "12a" or "" fail; .NET's \d also matches non-ASCII Unicode digits.
        /// </summary>
        private static bool IsNumber(string text)
        {
            System.Text.RegularExpressions.Regex regex = new System.Text.RegularExpressions.Regex("^\\d+$");
            return regex.IsMatch(text);
        }

        public static ValidationResult ValidateOrbitNo(string orbitNo, ValidationContext context)
        {
            return ValidationResult.Success;
        }
    }
}
