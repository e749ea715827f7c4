// Stand-in for Syncfusion DocIO's RowFormat: the format of a table (IWTable.TableFormat).
namespace Syncfusion.DocIO.DLS
{
    public class RowFormat
    {
        public RowFormat()
        {
            Paddings = new Paddings { Left = 5.4f, Right = 5.4f, Top = 0f, Bottom = 0f };
        }

        /// <summary>
        /// Se as colunas se ajustam ao conteúdo; no PDF as colunas ocupam a largura da página.
        /// </summary>
        public bool IsAutoResized { get; set; }

        public Paddings Paddings { get; private set; }

        public Borders Borders { get; private set; } = new Borders();

        internal RowFormat Copiar()
        {
            return new RowFormat { IsAutoResized = IsAutoResized, Paddings = Paddings.Copiar(), Borders = Borders.Copiar() };
        }
    }
}
