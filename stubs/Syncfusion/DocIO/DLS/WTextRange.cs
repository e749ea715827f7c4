// Stand-in for Syncfusion DocIO's WTextRange: a run of text with one font.
namespace Syncfusion.DocIO.DLS
{
    public class WTextRange : ParagraphItem, IWTextRange
    {
        public string Text { get; set; } = string.Empty;

        public WCharacterFormat CharacterFormat { get; private set; } = new WCharacterFormat();

        internal override Entity Copiar()
        {
            return new WTextRange { Text = Text, CharacterFormat = CharacterFormat.Copiar() };
        }
    }
}
