/*
 * TextBox whose AutoTypeValue decides which keystrokes it accepts and how its text is reformatted
 * on leaving. AsInt, AsDecimal and AsDateTime parse the current text in the current culture and
 * give 0 or DateTime.MinValue when it does not parse. Focus changes swap the background between
 * SelectedColor and UnSelectedColor. Enter moves to the next control, and decimal boxes turn red
 * on every text change while the value is negative.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace Draberix.Controls
{
    /// <summary>
    /// TextBox que lê e escreve o texto como inteiro, decimal ou data (AutoTypeValue), aceita só os
    /// caracteres do tipo, troca a cor de fundo com o foco e passa ao próximo controle com Enter.
    /// </summary>
    public class kcmTextBox : TextBox
    {
        private const string FormatoData = "dd/MM/yyyy";
        /// <summary>
        /// Always two decimals and up to four when present: 1234.5 shows as 1,234.50 and 2.125 as
        /// 2.125 in an en-US culture.
        /// </summary>
        private const string FormatoDecimal = "#,##0.00##";

        public kcmTextBox()
        {
        }

        public kcmTextBox(IContainer container)
        {
            // Registering with the container lets it dispose the box together with its other
            // components.
            container.Add(this);
        }

        public enmAutoTypeValue AutoTypeValue { get; set; }

        public bool AutoFormat { get; set; } = true;

        public bool AutoSelectNextControl { get; set; } = true;

        public bool DestacaValorNegativo { get; set; } = true;

        public Color SelectedColor { get; set; } = SystemColors.Info;

        public Color UnSelectedColor { get; set; } = SystemColors.Window;

        public int AsInt
        {
            get
            {
                int valor;
                // NumberStyles.Integer rejects group and decimal separators, so "1,000" reads as 0
                // here.
                return int.TryParse(Text.Trim(), NumberStyles.Integer, CultureInfo.CurrentCulture, out valor) ? valor : 0;
            }
            set { Text = value.ToString(); }
        }

        /// <summary>
        /// Atribuir o valor que a caixa já tem (zero numa caixa vazia) deixa o texto como está.
        /// </summary>
        public decimal AsDecimal
        {
            get
            {
                decimal valor;
                return decimal.TryParse(Text.Trim(), NumberStyles.Number, CultureInfo.CurrentCulture, out valor) ? valor : 0;
            }
            set
            {
                // Assigning an equal value is skipped, so setting 0 on an empty box does not write
                // "0" and an unchanged value keeps the user's formatting.
                if (value == AsDecimal)
                    return;
                Text = AutoTypeValue == enmAutoTypeValue.Decimal && AutoFormat ? value.ToString(FormatoDecimal) : value.ToString();
            }
        }

        /// <summary>
        /// A data só é escrita numa caixa de data; uma caixa vazia ou inválida vale DateTime.MinValue.
        /// </summary>
        public DateTime AsDateTime
        {
            get
            {
                DateTime valor;
                return DateTime.TryParse(Text.Trim(), CultureInfo.CurrentCulture, DateTimeStyles.None, out valor) ? valor : DateTime.MinValue;
            }
            set
            {
                // Other box types ignore the assignment, and the date is written day/month/year.
                if (AutoTypeValue == enmAutoTypeValue.StringDate)
                    Text = value.ToString(FormatoData);
            }
        }

        protected override void OnEnter(EventArgs e)
        {
            BackColor = SelectedColor;
            base.OnEnter(e);
        }

        protected override void OnLeave(EventArgs e)
        {
            BackColor = UnSelectedColor;
            if (AutoFormat && Text.Trim() != "")
            {
                // A date that fails to parse is left as typed. Unparsable decimal text becomes 0
                // formatted with FormatoDecimal.
                if (AutoTypeValue == enmAutoTypeValue.StringDate && AsDateTime != DateTime.MinValue)
                    Text = AsDateTime.ToString(FormatoData);
                else if (AutoTypeValue == enmAutoTypeValue.Decimal)
                    Text = AsDecimal.ToString(FormatoDecimal);
            }
            base.OnLeave(e);
        }

        protected override void OnTextChanged(EventArgs e)
        {
            if (DestacaValorNegativo && AutoTypeValue == enmAutoTypeValue.Decimal)
                ForeColor = AsDecimal < 0 ? Color.Red : SystemColors.WindowText;
            base.OnTextChanged(e);
        }

        protected override bool ProcessDialogKey(Keys keyData)
        {
            // Only single-line boxes on a form forward Enter. The move goes forward through tab
            // stops, enters nested containers and wraps around at the end.
            if (keyData == Keys.Return && AutoSelectNextControl && !Multiline && FindForm() != null)
                return FindForm().SelectNextControl(this, true, true, true, true);
            return base.ProcessDialogKey(keyData);
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            if (!char.IsControl(e.KeyChar) && !Aceita(e.KeyChar))
                e.Handled = true;
            base.OnKeyPress(e);
        }

        private bool Aceita(char c)
        {
            switch (AutoTypeValue)
            {
                case enmAutoTypeValue.Integer:
                    return char.IsDigit(c);
                case enmAutoTypeValue.Decimal:
                    // The minus sign and both separators are accepted at any position and may
                    // repeat, so a key sequence can still produce text that AsDecimal reads as 0.
                    return char.IsDigit(c) || c == '-' || c.ToString() == CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator
                        || c.ToString() == CultureInfo.CurrentCulture.NumberFormat.NumberGroupSeparator;
                case enmAutoTypeValue.StringDate:
                    return char.IsDigit(c) || c == '/';
                default:
                    return true;
            }
        }
    }
}
