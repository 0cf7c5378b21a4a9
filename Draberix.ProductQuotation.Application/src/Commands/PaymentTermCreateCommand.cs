/*
 * Payment term creation input; string lengths and Weight are checked by DataAnnotations when the
 * object is validated.
 */
using System.ComponentModel.DataAnnotations;

namespace Draberix.ProductQuotation.Application.Commands
{
    public class PaymentTermCreateCommand
    {
        [Required( AllowEmptyStrings = false )]
        [MinLength( 1 )]
        [MaxLength( 50 )]
        public string PaymentTermId { get; set; }

        [Required( AllowEmptyStrings = false )]
        [MinLength( 1 )]
        [MaxLength( 30 )]
        public string Description { get; set; }

        /// <summary>
        /// Required never fails on an int, so Range does the check, rejecting 0 and negatives.
        /// </summary>
        [Required]
        [Range( 1, int.MaxValue )]
        public int Weight { get; set; }
    }
}
