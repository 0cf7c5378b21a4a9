/*
 * Holds the validated fields for creating a product, including the IntegrationId of the group it
 * belongs to.
 */
using Draberix.ProductQuotation.Application.Dtos.Validators;
using System.ComponentModel.DataAnnotations;

namespace Draberix.ProductQuotation.Application.Dtos.Commands
{
    public class ProductCreateCommand
    {
        [Required(AllowEmptyStrings = false), MinLength(1), MaxLength(50)]
        public string ProductId { get; set; }

        [Required, MinLength(1), MaxLength(60)]
        public string Description { get; set; }

        [Required, MinLength(1), MaxLength(20)]
        public string BarCode { get; set; }

        [Required, MinLength(1), MaxLength(3)]
        public string Unit { get; set; }

        /// <summary>
        /// Required cannot fail on a decimal, which is never null, so RequiredGreaterThanZero is
        /// what rejects the default 0 and negatives here and on Quantity.
        /// </summary>
        [Required, RequiredGreaterThanZero]
        public decimal Price { get; set; }

        [Required, RequiredGreaterThanZero]
        public decimal Quantity { get; set; }

        [Required(AllowEmptyStrings = false), MinLength(1), MaxLength(50)]
        public string GroupIntegrationId { get; set; }
    }
}
