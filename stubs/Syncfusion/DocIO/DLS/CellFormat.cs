// Stand-in for Syncfusion DocIO's CellFormat: the format of one table cell.
namespace Syncfusion.DocIO.DLS
{
    public class CellFormat
    {
        /// <summary>
        /// Se o texto é reduzido para caber na largura da célula.
        /// </summary>
        public bool FitText { get; set; }

        public Paddings Paddings { get; private set; } = new Paddings();

        internal CellFormat Copiar()
        {
            return new CellFormat { FitText = FitText, Paddings = Paddings.Copiar() };
        }
    }
}
