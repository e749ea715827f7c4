// Stand-in for Syncfusion DocIO's IWTextRange: a run of text with one font.
namespace Syncfusion.DocIO.DLS
{
    public interface IWTextRange
    {
        string Text { get; set; }

        WCharacterFormat CharacterFormat { get; }

        WParagraph OwnerParagraph { get; }
    }
}
