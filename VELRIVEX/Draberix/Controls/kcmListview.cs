/*
 * Details-mode ListView that is filled either from raw string arrays or from the first table of a
 * DataSet. For DataSet rows, each column's Name is matched to a field and its Tag is used as a
 * format string. Every item goes through Adiciona, which picks the stripe color from the item
 * count before insertion, so striping holds only while items are appended. getField and setField
 * find a cell by the column's field name and throw ArgumentException when no column carries that
 * name.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Draberix.Class;

namespace Draberix.Controls
{
    /// <summary>
    /// ListView em modo de detalhes cujas colunas podem ter o nome de um campo (e um formato), para
    /// encher as linhas a partir de um DataSet e ler uma célula pelo nome do campo. As linhas
    /// alternam entre ItemBackColor e ItemAlternateBackColor.
    /// </summary>
    public class kcmListview : ListView
    {
        public kcmListview()
        {
            View = View.Details;
            FullRowSelect = true;
            GridLines = true;
            HideSelection = false;
            MultiSelect = false;
        }

        /// <summary>
        /// Both colors default to Window, so stripes appear only once the alternate color is
        /// changed.
        /// </summary>
        public Color ItemBackColor { get; set; } = SystemColors.Window;

        public Color ItemAlternateBackColor { get; set; } = SystemColors.Window;

        public void AddColumn(string caption, int width)
        {
            AddColumn(caption, width, HorizontalAlignment.Left);
        }

        /// <summary>
        /// Columns added this way have no field name, so AddItems leaves their cells blank and
        /// getField cannot reach them.
        /// </summary>
        public void AddColumn(string caption, int width, HorizontalAlignment alignment)
        {
            Columns.Add(caption, width, alignment);
        }

        public void AddColumn(string caption, string field, int width)
        {
            AddColumn(caption, field, width, "");
        }

        public void AddColumn(string caption, string field, int width, string format)
        {
            // Name is the key that AddItems and Coluna look for, and Tag holds the format that is
            // later passed to IFormattable.ToString.
            ColumnHeader col = Columns.Add(caption, width);
            col.Name = field;
            col.Tag = format;
        }

        public void AddGroup(string header)
        {
            Groups.Add(new ListViewGroup(header, header));
        }

        public void AddGroups(string[] headers)
        {
            foreach (string header in headers)
                AddGroup(header);
        }

        public void ClearGroups()
        {
            Groups.Clear();
        }

        public void AddItems(params string[] values)
        {
            Adiciona(new ListViewItem(values));
        }

        /// <summary>
        /// Acrescenta as linhas da primeira tabela, cada coluna da lista com o campo de mesmo nome,
        /// no grupo cujo título é group.
        /// </summary>
        public void AddItems(DataSet ds, string group)
        {
            if (ds == null || ds.Tables.Count == 0)
                return;
            DataTable tabela = ds.Tables[0];
            foreach (DataRow row in tabela.Rows)
            {
                string[] valores = new string[Columns.Count];
                for (int i = 0; i < Columns.Count; i++)
                {
                    string campo = Columns[i].Name;
                    valores[i] = "";
                    // A column with no field, a field missing from the table, or a DBNull cell
                    // yields an empty string, so every item keeps exactly Columns.Count cells.
                    if (!string.IsNullOrEmpty(campo) && tabela.Columns.Contains(campo) && row[campo] != DBNull.Value)
                    {
                        string formato = Columns[i].Tag as string;
                        IFormattable valor = row[campo] as IFormattable;
                        // The format applies only to IFormattable values, using the current
                        // culture; a decimal 1234.5 with "N2" shows as 1,234.50 in an en-US
                        // culture. All other values use plain ToString.
                        valores[i] = !string.IsNullOrEmpty(formato) && valor != null ? valor.ToString(formato, null) : row[campo].ToString();
                    }
                }
                ListViewItem item = new ListViewItem(valores);
                // Groups are looked up by key, and AddGroup made each key equal to its header.
                item.Group = Groups[group];
                Adiciona(item);
            }
        }

        public ConvertValue getField(string field, int index)
        {
            // The cell text is wrapped so that callers convert it under ConvertValue's empty-value
            // rules; an empty cell reads as 0 or false.
            return new ConvertValue(Items[index].SubItems[Coluna(field)].Text);
        }

        public void setField(string field, string value, int index)
        {
            Items[index].SubItems[Coluna(field)].Text = value;
        }

        private int Coluna(string field)
        {
            int idx = Columns.IndexOfKey(field);
            if (idx < 0)
                throw new ArgumentException("Campo não encontrado na lista: " + field, "field");
            return idx;
        }

        /// <summary>
        /// Os formulários ligam OwnerDraw; cabeçalhos e linhas são desenhados do modo padrão.
        /// </summary>
        protected override void OnDrawColumnHeader(DrawListViewColumnHeaderEventArgs e)
        {
            e.DrawDefault = true;
            base.OnDrawColumnHeader(e);
        }

        protected override void OnDrawItem(DrawListViewItemEventArgs e)
        {
            e.DrawDefault = true;
            base.OnDrawItem(e);
        }

        protected override void OnDrawSubItem(DrawListViewSubItemEventArgs e)
        {
            e.DrawDefault = true;
            base.OnDrawSubItem(e);
        }

        private void Adiciona(ListViewItem item)
        {
            item.UseItemStyleForSubItems = true;
            // The count before the add picks the color: the first item (count 0) gets
            // ItemBackColor and the second (count 1) gets ItemAlternateBackColor.
            item.BackColor = Items.Count % 2 == 0 ? ItemBackColor : ItemAlternateBackColor;
            Items.Add(item);
        }
    }
}
