/*
 * Holds the fields for creating a group; Required rejects empty or whitespace-only text and
 * MaxLength caps each string.
 */
using System.ComponentModel.DataAnnotations;

namespace Draberix.ProductQuotation.Application.Dtos.Commands
{
    public class GroupCreateCommand
    {
        [Required(AllowEmptyStrings = false), MinLength(1), MaxLength(50)]
        public string GroupId { get; set; }

        [Required(AllowEmptyStrings = false), MinLength(1), MaxLength(70)]
        public string Description { get; set; }
    }
}
