/*
 * Describes a quotation to create, with its date, an optional QuotationCode and the list of items
 * it contains.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace Draberix.ProductQuotation.Application.Dtos.Commands
{
    public class QuotationCreateCommand
    {
        [Required(AllowEmptyStrings = false), MinLength(1), MaxLength(50)]
        public string QuotationId { get; set; }

        [Required]
        public DateTime Date { get; set; }

        /// <summary>
        /// Has no attributes, so QuotationCode may be null or of any length.
        /// </summary>
        public string QuotationCode { get; set; }

        /// <summary>
        /// Itens da cotacao a ser sincronizada
        /// </summary>
        [Required]
        public List<QuotationItemCreateCommand> Items { get; set; }
    }
}
