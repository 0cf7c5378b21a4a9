using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Draberix.Controls
{
    /// <summary>
    /// ComboBox que troca a cor de fundo ao receber e ao perder o foco.
    /// </summary>
    public class kcmCombobox : ComboBox
    {
        public kcmCombobox()
        {
        }

        public kcmCombobox(IContainer container)
        {
            container.Add(this);
        }

        public Color SelectedColor { get; set; } = SystemColors.Info;

        public Color UnSelectedColor { get; set; } = SystemColors.Window;

        protected override void OnEnter(EventArgs e)
        {
            BackColor = SelectedColor;
            base.OnEnter(e);
        }

        protected override void OnLeave(EventArgs e)
        {
            BackColor = UnSelectedColor;
            base.OnLeave(e);
        }
    }
}
