/*
 * Carries a product as embedded in a quotation item update: both identifiers, descriptive text,
 * and positive Price and Quantity, with no Unit or group.
 */
using Draberix.ProductQuotation.Application.Dtos.Validators;
using System.ComponentModel.DataAnnotations;

namespace Draberix.ProductQuotation.Application.Dtos.Commands
{
    public class ProductQuotationItemUpdateCommand
    {
        [Required(AllowEmptyStrings = false), MinLength(1), MaxLength(50)]
        public string ProductId { get; set; }

        [Required(AllowEmptyStrings = false), MinLength(1), MaxLength(50)]
        public string IntegrationId { get; set; }

        [Required, MinLength(1), MaxLength(60)]
        public string Description { get; set; }

        [Required, MinLength(1), MaxLength(20)]
        public string BarCode { get; set; }

        /// <summary>
        /// Price and Quantity must each parse as a decimal above zero, so 0.00 fails while 0.01
        /// passes.
        /// </summary>
        [Required, RequiredGreaterThanZero]
        public decimal Price { get; set; }

        [Required, RequiredGreaterThanZero]
        public decimal Quantity { get; set; }
    }
}
