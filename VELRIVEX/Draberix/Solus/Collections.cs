namespace Draberix.Solus
{
    public static class Collections
    {
        /// <summary>
        /// Par código/descrição para listas de seleção (ValueMember "Codigo", DisplayMember "Descricao").
        /// </summary>
        public class Code_Description<TCodigo, TDescricao>
        {
            public TCodigo Codigo { get; set; }
            public TDescricao Descricao { get; set; }

            public Code_Description(TCodigo codigo, TDescricao descricao)
            {
                Codigo = codigo;
                Descricao = descricao;
            }
        }
    }
}
