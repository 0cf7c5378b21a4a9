using Dominio = Draberix.Controls.Constantes.enmDominioControle ;

namespace VELRIVEX
{
    /// Classe que herda de TextBox onde a propriedade dominio é alterada para nova implementação
    /// do nosso produto onde alguns box tem valores minimos e maximos 
    ///Herança de textBox
    public class TextNF : System.Windows.Forms.TextBox
    {
        /// <summary>
        /// Defaults to Dominio.nenhum, so a box with no domain set carries no special value rule.
        /// </summary>
        public Dominio Dominio
        {
            get { return _Dominio; }
            set { _Dominio = value; }
        }
        private Dominio _Dominio=Dominio.nenhum;
    }
}
