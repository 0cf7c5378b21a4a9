/*
 * Helpers for Windows Forms text boxes that hold decimal numbers written with a comma as the
 * decimal separator. The SomenteNumero overloads are keystroke filters: each returns true for a
 * character that should be refused, and the more specific overloads build on the plain digit
 * check. The FormataNumero overloads then rewrite a box's text to a fixed number of decimals.
 * RetMascara, IsDecimal and InRange are small standalone number helpers.
 */
using System;
using System.Windows.Forms;

namespace VELRIVEX
{
    public static class FNC
    {
        /// <summary>
        /// Builds a numeric format with thousands grouping and exactly value decimals, e.g. value 2
        /// gives "#,##0.00"; value 0 or less leaves the trailing "." with no decimal digits.
        /// </summary>
        public static string RetMascara(int value)
        {
            string Mascara = "#,##0.";
            for (int i = 0; i <= value - 1; i++)
            {
                Mascara = Mascara + "0";
            }
            return Mascara;
        }

        #region Verifica se o caracter digitado e numerico

        /// <summary>
        /// Returns false (accept) for the digits 0 to 9 and true (refuse) for anything else. The
        /// separators and Backspace are then let through below.
        /// </summary>
        private static bool SomenteNumero(char Valor, bool ProcessaFrac)
        {
            bool Retorno = false;
            
            switch (Valor)
            {
                case '0': Retorno = false;
                	break;
                case '1': Retorno = false;
                	break;
                case '2' :Retorno = false;
                	break;
                case '3': Retorno = false;
                	break;
                case '4':Retorno = false;
                	break;
                case '5':Retorno = false;
                	break;
                case '6':Retorno = false;
                	break;
                case '7':Retorno = false;
                	break;
                case '8':Retorno = false;
                	break;
                case '9':Retorno = false;
                	break;
                default:Retorno = true;
                	break;
            }

            // Only when fractions are allowed are ',' and '.' accepted; otherwise they fall into
            // the default case above and stay refused.
            if (ProcessaFrac)
            {
                switch (Valor)
                {
                    case ',':Retorno = false;
                    	break;
                    case '.':Retorno = false;
                    	break;
                }
            }
            
            // Backspace is always accepted so the user can still delete characters.
            if (Valor == (char)Keys.Back) Retorno = false;

            return Retorno;
        }

        /// <summary>
        /// Integer-only filter: digits and Backspace are accepted, and both separators are refused.
        /// </summary>
        public static bool SomenteNumero(char Valor)
        {
            return SomenteNumero(Valor, false);
        }

        /// <summary>
        /// Adds separator handling on top of the fraction-aware check, using Texto as the box's
        /// current text.
        /// </summary>
        public static bool SomenteNumero(String Texto, char Valor, bool ProcessaFrac)
        {
            bool Retorno = SomenteNumero(Valor, ProcessaFrac);
            if (!Retorno)
            {
                // A typed '.' is refused and a ',' keystroke is sent in its place, so either key
                // ends up entering a comma.
                if (Valor == '.')
                {
                    Retorno = true;
                    SendKeys.Send(",");
                }
                else if (Valor == ',')
                    if (Texto.IndexOf(Valor.ToString()) >= 0)
                        Retorno = true;
            }
            return Retorno;
        }

        /// <summary>
        /// Also caps the decimals at QtdDigitos. With text "12,34", QtdDigitos 2 and no selection,
        /// a digit typed with the caret after the comma is refused, but one typed before the comma
        /// is accepted.
        /// </summary>
        public static bool SomenteNumero(TextBox Txt, char Valor, int QtdDigitos)
        {
            bool Retorno = SomenteNumero(Txt.Text, Valor, true);
            // A comma is refused while text is selected, even if the selection would remove the
            // existing comma.
            if (Txt.SelectionLength > 0)
                if (Valor == ',')
                    Retorno = false;

            if (!Retorno)
            {
                if (Txt.Text.IndexOf(",") >= 0)
                {
                    string frac = Txt.Text.Substring(Txt.Text.IndexOf(",") + 1);
                    if (frac.Length >= QtdDigitos)
                    {
                        // Once the fraction is full, typing after the comma is allowed only while
                        // a selection exists, because the typed digit replaces the selected text
                        // instead of lengthening the fraction.
                        if (Txt.Text.IndexOf(",") < Txt.SelectionStart)
                            Retorno = Txt.SelectionLength <= 0;
                        else
                            Retorno = false;
                    }
                    else
                        Retorno = false;
                }
                else
                    Retorno = false;
            }
            // Backspace is re-accepted here because the fraction checks above can set Retorno to
            // true for it.
            if (Valor == (char)Keys.Back) Retorno = false;
            return Retorno;
        }

        /// <summary>
        /// Normalises the fraction in place: "12," becomes "12"; with QtdDigitos 2, "1,2345"
        /// becomes "1,23", "1,2" becomes "1,20" and ",5" becomes "0,50". Text with no comma, and
        /// empty text, are left unchanged.
        /// </summary>
        public static void FormataNumero(TextBox aTextBox, int QtdDigitos)
        {
            TextBox NewTextBox = new TextBox();

            // NewTextBox now refers to the caller's control, so every assignment to its Text below
            // changes aTextBox.
            NewTextBox = aTextBox;
            if (NewTextBox.Text != "")
            {
                if (NewTextBox.Text.IndexOf(",") >= 0)
                {
                    string frac = NewTextBox.Text.Substring(NewTextBox.Text.IndexOf(",") + 1);
                    if (frac == "")
                    {
                        frac = NewTextBox.Text.Substring(0, NewTextBox.Text.IndexOf(","));
                        NewTextBox.Text = frac;
                    }
                    else
                    {
                        string strfrac = "";
                        if (frac.Length > QtdDigitos)
                        {
                            // Truncation keeps only the first QtdDigitos fraction digits and does
                            // not round them.
                            NewTextBox.Text = NewTextBox.Text.Substring(0, NewTextBox.Text.IndexOf(",") + 1);
                            for (int i = 0; i <= QtdDigitos - 1; i++)
                            {
                                strfrac = strfrac + frac[i].ToString();
                            }
                        }
                        else if (frac.Length < QtdDigitos)
                        {
                            while (frac.Length + strfrac.Length < QtdDigitos)
                            {
                                strfrac = strfrac + "0";
                            }
                        }
                        NewTextBox.Text = NewTextBox.Text + strfrac;
                        // The leading zero is added only on this branch, so a lone "," has already
                        // been cut to an empty string above.
                        if (NewTextBox.Text[0] == ',')
                        {
                            NewTextBox.Text = "0" + NewTextBox.Text;
                        }
                    }

                }
            }
        }

        /// <summary>
        /// With ForceFinal, a number that still has no comma gets QtdDigitos zeros appended: "12"
        /// becomes "12,00" and empty text becomes "0,00". Because the one-argument overload runs
        /// first, "12," is also reduced to "12" and then becomes "12,00".
        /// </summary>
        public static void FormataNumero(TextBox aTextBox, int QtdDigitos, bool ForceFinal)
        {
            FormataNumero(aTextBox, QtdDigitos);
            if (ForceFinal)
            {
                if (aTextBox.Text.IndexOf(",") == -1)
                {
                    string res = "";
                    while (res.Length < QtdDigitos)
                    {
                        res = res + "0";
                    }
                    if (aTextBox.Text != "")
                        aTextBox.Text = aTextBox.Text + "," + res;
                    else
                        aTextBox.Text = aTextBox.Text + "0," + res;
                }
            }
        }

        #endregion
        
        #region Atividades de Eventos Leave
        
        public static void Leave_Data(Object sender, EventArgs e)
        {
        }


        #endregion

        #region Atividades de Eventos KeyPress

        public static void KeyPress_Data(Object sender, KeyPressEventArgs e){
        }

        #endregion

        /// <summary>
        /// Checks for a comma in the current-culture string of the value. Decimals keep their
        /// scale, so under a comma-separator culture 2.00m gives "2,00" and counts as decimal,
        /// while 2m does not.
        /// </summary>
        public static bool IsDecimal(decimal Vlr)
        {
            return Vlr.ToString().IndexOf(",") != -1;
        }

        /// <summary>
        /// Both bounds are inclusive.
        /// </summary>
        public static bool InRange(decimal vlr, decimal vlrmin, decimal vlrmax)
        {
            return (vlr >= vlrmin) && (vlr <= vlrmax);
        }

    }
}
