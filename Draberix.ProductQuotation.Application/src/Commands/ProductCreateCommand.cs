/*
 * Product creation input; each string has a length cap, and the product links to its group through
 * GroupIntegrationId.
 */
using Draberix.ProductQuotation.Application.Dtos.Validators;
using System.ComponentModel.DataAnnotations;

namespace Draberix.ProductQuotation.Application.Commands
{
    public class ProductCreateCommand
    {
        [Required( AllowEmptyStrings = false )]
        [MinLength( 1 )]
        [MaxLength( 50 )]
        public string ProductId { get; set; }

        /// <summary>
        /// Required without arguments already rejects empty and whitespace-only strings, as the
        /// explicit form on ProductId does.
        /// </summary>
        [Required]
        [MinLength( 1 )]
        [MaxLength( 60 )]
        public string Description { get; set; }

        [Required]
        [MinLength( 1 )]
        [MaxLength( 20 )]
        public string BarCode { get; set; }

        [Required]
        [MinLength( 1 )]
        [MaxLength( 3 )]
        public string Unit { get; set; }

        /// <summary>
        /// Required never fails on a decimal, which is never null, so a Price of 0 passes it.
        /// </summary>
        [Required]
        [RequiredGreaterThanZero]
        public decimal Price { get; set; }

        [Required]
        [RequiredGreaterThanZero]
        public decimal Quantity { get; set; }

        [Required( AllowEmptyStrings = false )]
        [MinLength( 1 )]
        [MaxLength( 50 )]
        public string GroupIntegrationId { get; set; }
    }
}
