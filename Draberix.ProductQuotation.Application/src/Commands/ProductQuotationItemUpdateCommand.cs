/*
 * Product data carried inside a quotation item update: identifiers, description, bar code, price
 * and quantity, without the Unit and group link of ProductCreateCommand.
 */
using Draberix.ProductQuotation.Application.Dtos.Validators;
using System.ComponentModel.DataAnnotations;

namespace Draberix.ProductQuotation.Application.Commands
{
    public class ProductQuotationItemUpdateCommand
    {
        [Required( AllowEmptyStrings = false )]
        [MinLength( 1 )]
        [MaxLength( 50 )]
        public string ProductId { get; set; }

        [Required( AllowEmptyStrings = false )]
        [MinLength( 1 )]
        [MaxLength( 50 )]
        public string IntegrationId { get; set; }

        [Required]
        [MinLength( 1 )]
        [MaxLength( 60 )]
        public string Description { get; set; }

        [Required]
        [MinLength( 1 )]
        [MaxLength( 20 )]
        public string BarCode { get; set; }

        /// <summary>
        /// As on the other commands, Required never rejects a decimal; a Price of 0 passes it.
        /// </summary>
        [Required]
        [RequiredGreaterThanZero]
        public decimal Price { get; set; }

        [Required]
        [RequiredGreaterThanZero]
        public decimal Quantity { get; set; }
    }
}
