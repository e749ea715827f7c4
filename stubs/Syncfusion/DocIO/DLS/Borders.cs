// Stand-in for Syncfusion DocIO's Borders: the borders of a table, drawn as single lines around
// every cell unless BorderType is None.
namespace Syncfusion.DocIO.DLS
{
    public class Borders
    {
        public BorderStyle BorderType { get; set; } = BorderStyle.Single;

        internal Borders Copiar()
        {
            return (Borders)MemberwiseClone();
        }
    }
}
