/*
 * Quotation creation input holding its identifier, date, optional code and item list.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace Draberix.ProductQuotation.Application.Commands
{
    public class QuotationCreateCommand
    {
        [Required( AllowEmptyStrings = false )]
        [MinLength( 1 )]
        [MaxLength( 50 )]
        public string QuotationId { get; set; }

        /// <summary>
        /// Required cannot fail on a DateTime, so default(DateTime) passes.
        /// </summary>
        [Required]
        public DateTime Date { get; set; }
        public string QuotationCode { get; set; }

        /// <summary>
        /// Only null is rejected; an empty list passes.
        /// </summary>
        [Required]
        public List<QuotationItemCreateCommand> Items { get; set; }
    }
}
