/*
 * Input for creating a group, validated by DataAnnotations: GroupId up to 50 characters,
 * Description up to 70.
 */
using System.ComponentModel.DataAnnotations;

namespace Draberix.ProductQuotation.Application.Commands
{
    public class GroupCreateCommand
    {
        /// <summary>
        /// Whitespace-only values fail Required.
        /// </summary>
        [Required( AllowEmptyStrings = false )]
        [MinLength( 1 )]
        [MaxLength( 50 )]
        public string GroupId { get; set; }

        [Required( AllowEmptyStrings = false )]
        [MinLength( 1 )]
        [MaxLength( 70 )]
        public string Description { get; set; }
    }
}
