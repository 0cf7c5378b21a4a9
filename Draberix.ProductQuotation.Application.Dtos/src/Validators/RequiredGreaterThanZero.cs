/*
 * Passes only values whose text parses as a decimal above zero; null, 0 and negatives fail.
 */
using System.ComponentModel.DataAnnotations;

namespace Draberix.ProductQuotation.Application.Dtos.Validators
{
    public class RequiredGreaterThanZero : ValidationAttribute
    {
        public override bool IsValid(object value)
        {
            return (value != null && decimal.TryParse(value.ToString(), out var number) && number > 0);
        }
    }
}
