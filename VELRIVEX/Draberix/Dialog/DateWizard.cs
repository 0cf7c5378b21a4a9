/*
 * Shows a calendar dialog built in code and returns the chosen date without its time part, or the
 * starting date when the user cancels. A MinValue start is replaced by today so the calendar opens
 * on a valid month.
 */
using System;
using System.Windows.Forms;

namespace Draberix.Dialog
{
    /// <summary>
    /// Calendário para escolher uma data; cancelado, devolve a data inicial.
    /// </summary>
    public static class DateWizard
    {
        public static DateTime SelectDate()
        {
            return SelectDate(DateTime.Today);
        }

        public static DateTime SelectDate(DateTime initial)
        {
            if (initial == DateTime.MinValue)
                initial = DateTime.Today;
            using (Form frm = new Form())
            {
                MonthCalendar calendario = new MonthCalendar { MaxSelectionCount = 1, Location = new System.Drawing.Point(4, 4) };
                calendario.SetDate(initial);
                // Clicking a day closes the dialog at once as a confirmation, so OK is needed only
                // to accept the preselected date.
                calendario.DateSelected += (s, e) => frm.DialogResult = DialogResult.OK;
                Button btnOk = new Button { Text = "OK", DialogResult = DialogResult.OK };
                Button btnCancelar = new Button { Text = "Cancelar", DialogResult = DialogResult.Cancel };
                frm.Controls.Add(calendario);
                // The buttons are right-aligned under the calendar, with OK to the left of Cancel.
                // ClientSize is computed from their bottom edges, so it must come after this
                // positioning.
                btnOk.Location = new System.Drawing.Point(calendario.Right - 2 * btnOk.Width - 6, calendario.Bottom + 6);
                btnCancelar.Location = new System.Drawing.Point(calendario.Right - btnCancelar.Width, calendario.Bottom + 6);
                frm.Controls.Add(btnOk);
                frm.Controls.Add(btnCancelar);
                frm.Text = "Data";
                frm.AcceptButton = btnOk;
                frm.CancelButton = btnCancelar;
                frm.FormBorderStyle = FormBorderStyle.FixedDialog;
                frm.MaximizeBox = false;
                frm.MinimizeBox = false;
                frm.ShowInTaskbar = false;
                frm.StartPosition = FormStartPosition.CenterParent;
                frm.ClientSize = new System.Drawing.Size(calendario.Right + 4, btnOk.Bottom + 6);
                return frm.ShowDialog() == DialogResult.OK ? calendario.SelectionStart.Date : initial;
            }
        }
    }
}
