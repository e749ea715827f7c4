// Stand-in for Syncfusion DocIO's IWTable: a table, addressed by row and column.
namespace Syncfusion.DocIO.DLS
{
    public interface IWTable
    {
        RowFormat TableFormat { get; }

        WTableCell this[int row, int column] { get; }

        void ResetCells(int rowsCount, int columnsCount);
    }
}
