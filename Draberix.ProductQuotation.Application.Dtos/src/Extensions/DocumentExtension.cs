/*
 * Validates document numbers by recomputing their two mod-11 check digits from the leading digits
 * and comparing them with the last two. Both methods strip non-digits through OnlyNumbers first,
 * so formatted input such as "111.444.777-35" is accepted; ValidCnpj then requires exactly
 * fourteen digits.
 */
using System.Linq;
using System.Text.RegularExpressions;

namespace Draberix.ProductQuotation.Application.Dtos.Extensions
{
    public static class DocumentExtension
    {
        /// <summary>
        /// Returns false for null, empty, not eleven digits, all-identical or non-numeric input instead of
        /// throwing.
        /// </summary>
        public static bool ValidCpf(this string cpf)
        {
            int[] digitoVerificador = new int[2], digito = new int[9];
            bool valid = false;

            try
            {
                if (string.IsNullOrEmpty(cpf)) return false;

                string _cpf = OnlyNumbers(cpf), aux;
                // Needed because the arithmetic accepts repeated digits: eleven 1s yields check
                // digits 1 and 1.
                bool invalido = _cpf.Distinct().Count() == 1;

                if (!invalido && !string.IsNullOrEmpty(_cpf) && _cpf.Length == 11)
                {
                    for (int i = 0; i <= 8; i++) digito[i] = System.Convert.ToInt32(_cpf[i].ToString());
                    // For 111.444.777-35, weights 10 down to 2 give 162; 162 % 11 is 8, so the
                    // digit is 11 - 8 = 3. Results of 10 or 11 become 0.
                    digitoVerificador[0] = (digito[8] * 2) + (digito[7] * 3) + (digito[6] * 4) + (digito[5] * 5) + (digito[4] * 6) + (digito[3] * 7) + (digito[2] * 8) + (digito[1] * 9) + (digito[0] * 10);
                    digitoVerificador[0] = 11 - (digitoVerificador[0] % 11);
                    digitoVerificador[0] = digitoVerificador[0] >= 10 ? 0 : digitoVerificador[0];
                    // Weights 11 down to 3, plus the first check digit times 2: 198 + 6 = 204,
                    // remainder 6, digit 5, so "35" matches.
                    digitoVerificador[1] = (digitoVerificador[0] * 2) + (digito[8] * 3) + (digito[7] * 4) + (digito[6] * 5) + (digito[5] * 6) + (digito[4] * 7) + (digito[3] * 8) + (digito[2] * 9) + (digito[1] * 10) + (digito[0] * 11);
                    digitoVerificador[1] = 11 - (digitoVerificador[1] % 11);
                    digitoVerificador[1] = digitoVerificador[1] >= 10 ? 0 : digitoVerificador[1];
                    aux = digitoVerificador[0] + "" + digitoVerificador[1];
                    valid = aux == (_cpf[9] + "" + _cpf[10]);
                }
            }
            catch { valid = false; }
            return valid;
        }

        public static bool ValidCnpj(this string cnpj)
        {
            int[] multiplicador1 = new int[12] { 5, 4, 3, 2, 9, 8, 7, 6, 5, 4, 3, 2 };
            int[] multiplicador2 = new int[13] { 6, 5, 4, 3, 2, 9, 8, 7, 6, 5, 4, 3, 2 };

            cnpj = cnpj.Trim();
            cnpj = OnlyNumbers(cnpj);

            if (cnpj.Length != 14)
                return false;

            string tempCnpj = cnpj.Substring(0, 12);
            int soma = 0;

            // For 11.222.333/0001-81 the first sum is 102, remainder 3, digit 8; remainders 0 and
            // 1 give 0.
            for (int i = 0; i < 12; i++)
                soma += int.Parse(tempCnpj[i].ToString()) * multiplicador1[i];

            int resto = (soma % 11);
            if (resto < 2)
                resto = 0;
            else
                resto = 11 - resto;

            string digito = resto.ToString();
            tempCnpj += digito;
            soma = 0;
            // The second pass adds the first check digit as a thirteenth term: sum 120, remainder
            // 10, digit 1, so "81" is compared with the ending.
            for (int i = 0; i < 13; i++)
                soma += int.Parse(tempCnpj[i].ToString()) * multiplicador2[i];

            resto = (soma % 11);
            if (resto < 2)
                resto = 0;
            else
                resto = 11 - resto;

            digito += resto;

            return cnpj.EndsWith(digito);
        }

        private static string OnlyNumbers(string str)
        {
            // Removes every character that \d does not match, such as dots, dashes and slashes.
            Regex regex = new Regex(@"[^\d]");
            return regex.Replace(str, "");
        }
    }
}
