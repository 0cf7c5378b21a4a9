/*
 * Quotation item update input: item identifier, IntegrationId, and product data as
 * ProductQuotationItemUpdateCommand.
 */
using System.ComponentModel.DataAnnotations;

namespace Draberix.ProductQuotation.Application.Commands
{
    public class QuotationItemUpdateCommand
    {
        [Required( AllowEmptyStrings = false )]
        [MinLength( 1 )]
        [MaxLength( 50 )]
        public string QuotationItemId { get; set; }

        [Required( AllowEmptyStrings = false )]
        [MinLength( 1 )]
        [MaxLength( 50 )]
        public string IntegrationId { get; set; }

        /// <summary>
        /// Required rejects only a null Product.
        /// </summary>
        [Required]
        public ProductQuotationItemUpdateCommand Product { get; set; }
    }
}
