/*
 * Holds the input for creating a supplier as data-annotation rules that the DataAnnotations
 * validator checks. Most strings have length limits, and some fields are optional. The Document
 * field is checked against the value of DocumentType.
 */
using Draberix.ProductQuotation.Application.Dtos.Enums;
using Draberix.ProductQuotation.Application.Dtos.Validators;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace Draberix.ProductQuotation.Application.Commands
{
    public class SupplierCreateCommand
    {
        /// <summary>
        /// Because AllowEmptyStrings is false, Required rejects null, empty and whitespace-only
        /// strings, so a string that passes already has at least one character.
        /// </summary>
        [Required(AllowEmptyStrings = false)]
        [MinLength(1)]
        [MaxLength(50)]
        public string SupplierId { get; set; }

        [Required(AllowEmptyStrings = false)]
        [MinLength(1)]
        [MaxLength(60)]        
        public string Name { get; set; }

        [MaxLength(60)]
        public string TradingName { get; set; }

        /// <summary>
        /// Required cannot fail on a non-nullable enum, so EnumDataType is the check that rejects
        /// numbers not defined in DocumentType.
        /// </summary>
        [Required(AllowEmptyStrings = false)]
        [EnumDataType(typeof(DocumentType))]
        public DocumentType DocumentType { get; set; }

        [Required(AllowEmptyStrings = false)]
        [DocumentValidation("DocumentType")]
        public string Document { get; set; }

        [Required(AllowEmptyStrings = false)]
        [MinLength(1)]
        [MaxLength(60)]
        public string Address { get; set; }

        [Required(AllowEmptyStrings = false)]
        [MinLength(1)]
        [MaxLength(20)]
        public string AddressNumber { get; set; }

        [Required(AllowEmptyStrings = false)]
        [MinLength(1)]
        [MaxLength(60)]
        public string Neighborhood { get; set; }

        [Required(AllowEmptyStrings = false)]
        [MinLength(1)]
        [MaxLength(60)]
        public string City { get; set; }

        /// <summary>
        /// MinLength and MaxLength of 2 together require exactly two characters, so "SP" passes and
        /// "S" or "SPX" fails.
        /// </summary>
        [Required(AllowEmptyStrings = false)]
        [MinLength(2)]
        [MaxLength(2)]
        public string State { get; set; }

        [MaxLength(20)]
        public string CellPhone { get; set; }

        [MaxLength(20)]
        public string Telephone { get; set; }

        [Required(AllowEmptyStrings = false)]
        [EmailAddress]
        public string Email { get; set; }

        /// <summary>
        /// Required rejects only a null list, so an empty list passes.
        /// </summary>
        [Required()]
        public List<string> GroupIntegrationIds { get; set; }

    }
}
