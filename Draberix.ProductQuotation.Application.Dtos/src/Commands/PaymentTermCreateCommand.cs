/*
 * Holds the validated fields for creating a payment term.
 */
using System.ComponentModel.DataAnnotations;

namespace Draberix.ProductQuotation.Application.Dtos.Commands
{
    public class PaymentTermCreateCommand
    {
        [Required(AllowEmptyStrings = false), MinLength(1), MaxLength(50)]
        public string PaymentTermId { get; set; }

        [Required(AllowEmptyStrings = false), MinLength(1), MaxLength(30)]
        public string Description { get; set; }

        /// <summary>
        /// Required never fails on a non-nullable int, so the Range is what rejects an unset Weight
        /// of 0 or any negative value.
        /// </summary>
        [Required, Range(1, int.MaxValue)]
        public int Weight { get; set; }
    }
}
