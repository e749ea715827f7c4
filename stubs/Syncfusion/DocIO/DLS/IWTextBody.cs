// Stand-in for Syncfusion DocIO's IWTextBody: a body of paragraphs and tables (a section's body or
// a table cell).
namespace Syncfusion.DocIO.DLS
{
    public interface IWTextBody
    {
        EntityCollection ChildEntities { get; }

        IWParagraph AddParagraph();
    }
}
