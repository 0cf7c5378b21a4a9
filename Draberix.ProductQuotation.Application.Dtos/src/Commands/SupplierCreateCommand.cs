/*
 * Carries a supplier to create: name, document, address, contacts and the groups it serves.
 * DocumentValidation reads DocumentType from the same instance to pick the check-digit rule for
 * Document, so the two must agree.
 */
using Draberix.ProductQuotation.Application.Dtos.Enums;
using Draberix.ProductQuotation.Application.Dtos.Validators;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace Draberix.ProductQuotation.Application.Dtos.Commands
{
    public class SupplierCreateCommand
    {
        [Required(AllowEmptyStrings = false), MinLength(1), MaxLength(50)]
        public string SupplierId { get; set; }

        [Required(AllowEmptyStrings = false), MinLength(1), MaxLength(60)]
        public string Name { get; set; }

        [MaxLength(60)]
        public string TradingName { get; set; }

        /// <summary>
        /// EnumDataType rejects integer values outside the defined members, such as
        /// (DocumentType)2; Required cannot fail here because an enum is never null.
        /// </summary>
        [Required(AllowEmptyStrings = false), EnumDataType(typeof(DocumentType))]
        public DocumentType DocumentType { get; set; }

        /// <summary>
        /// Document may contain punctuation; the check strips non-digits first, so
        /// "11.222.333/0001-81" passes as a CNPJ.
        /// </summary>
        [Required(AllowEmptyStrings = false), DocumentValidation("DocumentType")]
        public string Document { get; set; }

        [Required(AllowEmptyStrings = false), MinLength(1), MaxLength(60)]
        public string Address { get; set; }

        [Required(AllowEmptyStrings = false), MinLength(1), MaxLength(20)]
        public string AddressNumber { get; set; }

        [Required(AllowEmptyStrings = false), MinLength(1), MaxLength(60)]
        public string Neighborhood { get; set; }

        [Required(AllowEmptyStrings = false), MinLength(1), MaxLength(60)]
        public string City { get; set; }

        /// <summary>
        /// Exactly two characters, because the minimum and maximum lengths are equal.
        /// </summary>
        [Required(AllowEmptyStrings = false), MinLength(2), MaxLength(2)]
        public string State { get; set; }

        [MaxLength(20)]
        public string CellPhone { get; set; }

        [MaxLength(20)]
        public string Telephone { get; set; }

        [Required(AllowEmptyStrings = false), EmailAddress]
        public string Email { get; set; }

        /// <summary>
        /// Required fails only on a null list; an empty list passes.
        /// </summary>
        [Required]
        public List<string> GroupIntegrationIds { get; set; }
    }
}
