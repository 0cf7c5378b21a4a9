/*
 * Shared display constants: date and number format strings, button captions, and the shortcut-key
 * labels paired with those captions by name.
 */
namespace VELRIVEX
{
    public static class Msk
        {
            //Mascaras
            public static readonly string mskData = @"dd/MM/yyyy";
            /// <summary>
            /// Groups thousands and always shows four decimals.
            /// </summary>
            public static readonly string mskValorLiteral = @"#,####0.0000";
            /// <summary>
            /// Shows at least two and at most four decimals, so 1.5 gives "1.50" and 1.23456 gives
            /// "1.2346", using the culture's separator.
            /// </summary>
            public static readonly string mskValorRelacional = @"0.00##";

            //Strings Tela
            public static readonly string txtBtnIncluir = @"Incluir";
            public static readonly string txtBtnAlterar = @"Alterar";
            public static readonly string txtBtnGravar = @"Confirmar";
            public static readonly string txtBtnCancelar = @"Cancelar";
            public static readonly string txtBtnExcluir = @"Excluir";
            public static readonly string txtBtnBuscar = @"Pesquisar";
            public static readonly string txtBtnSair = @"Sair";

            /// <summary>
            /// Each txtAtalho label matches the txtBtn caption with the same suffix.
            /// </summary>
            public static readonly string txtAtalhoIncluir = @"F2";
            public static readonly string txtAtalhoAlterar = @"F6";
            public static readonly string txtAtalhoGravar = @"F3";
            public static readonly string txtAtalhoCancelar = @"F4";
            public static readonly string txtAtalhoExcluir = @"F5";
            public static readonly string txtAtalhoBuscar = @"F7";
            public static readonly string txtAtalhoSair = @"Esc";

        }
}
