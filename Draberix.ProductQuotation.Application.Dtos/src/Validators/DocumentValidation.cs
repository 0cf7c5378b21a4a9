/*
 * Validates a document string according to the DocumentType held in another property of the same
 * object, read by reflection at validation time.
 */
using Draberix.ProductQuotation.Application.Dtos.Enums;
using Draberix.ProductQuotation.Application.Dtos.Extensions;
using System.ComponentModel.DataAnnotations;
using System.Reflection;

namespace Draberix.ProductQuotation.Application.Dtos.Validators
{
    public class DocumentValidation : ValidationAttribute
    {
        /// <summary>
        /// Must name a public property of the validated type whose value is a DocumentType.
        /// </summary>
        private readonly string _otherProperty;

        public DocumentValidation(string otherProperty)
        {
            _otherProperty = otherProperty;
        }

        protected override ValidationResult IsValid(object value, ValidationContext validationContext)
        {
            // Null or empty values pass; presence is left to Required.
            if (value == null || (value as string) == string.Empty) return ValidationResult.Success;

            string error = null;
            PropertyInfo property = validationContext.ObjectType.GetProperty(_otherProperty);
            object documentType = property.GetValue(validationContext.ObjectInstance, null);

            if (documentType == null || (documentType as string) == string.Empty) error = "Tipo do documento não informado";
            else
            {
                // Cpf and Cnpj route to the matching check-digit routine; any other integer cast
                // to the enum falls to default.
                switch ((DocumentType)documentType)
                {
                    case DocumentType.Cpf:
                        if (!value.ToString().ValidCpf()) error = "CPF inválido";
                        break;
                    case DocumentType.Cnpj:
                        if (!value.ToString().ValidCnpj()) error = "CNPJ inválido";
                        break;
                    default:
                        error = "Tipo do documento inválido";
                        break;
                }
            }
            // Failures attach to the validated member's display name, so the message appears under
            // Document.
            if (error == null) return ValidationResult.Success;
            else return new ValidationResult(error, new[] { validationContext.DisplayName });
        }
    }
}
