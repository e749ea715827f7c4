// Stand-in for Syncfusion DocIO's IWSection: a section of a document (its body and page).
using System.Collections.Generic;

namespace Syncfusion.DocIO.DLS
{
    public interface IWSection
    {
        WTextBody Body { get; }

        IList<WTable> Tables { get; }

        IWTable AddTable();

        WSection Clone();
    }
}
