// Stand-in for Syncfusion DocIO's ParagraphItem: a piece of a paragraph (text range, picture, break).
namespace Syncfusion.DocIO.DLS
{
    public abstract class ParagraphItem : Entity
    {
        public WParagraph OwnerParagraph { get; internal set; }
    }
}
