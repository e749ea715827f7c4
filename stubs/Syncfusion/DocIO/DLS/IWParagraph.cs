// Stand-in for Syncfusion DocIO's IWParagraph: a paragraph of text ranges, pictures and breaks.
using System.Drawing;

namespace Syncfusion.DocIO.DLS
{
    public interface IWParagraph
    {
        WParagraphFormat ParagraphFormat { get; }

        IWTextRange AppendText(string text);

        Break AppendBreak(BreakType breakType);

        IWPicture AppendPicture(Image image);
    }
}
