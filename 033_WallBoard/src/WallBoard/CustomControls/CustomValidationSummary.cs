/*
 * Lets server code show any error message in a ValidationSummary. AddErrorMessage adds a validator
 * to the page that is already invalid and belongs to the summary's validation group, so the
 * summary lists its message.
 */
using System.Web.UI.WebControls;

namespace WallBoard.CustomControls
{
    public class CustomValidationSummary : ValidationSummary
    {
        public void AddErrorMessage(string msg)
        {
            this.Page.Validators.Add(new Validator(this, msg));
        }
    }

    class Validator : BaseValidator
    {
        public Validator(ValidationSummary validationSummary, string errorMessage)
        {
            ValidationGroup = validationSummary.ValidationGroup;
            ErrorMessage = errorMessage;
            IsValid = false;
        }
        protected override bool EvaluateIsValid()
        {
            // Returning false keeps the message listed if the page runs validation again.
            return false;
        }
    }
}
