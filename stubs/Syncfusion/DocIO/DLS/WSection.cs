// Stand-in for Syncfusion DocIO's WSection: a section of a document, with its body, its header and
// footer, and its page size and margins (read from the .docx, in points).
using System.Collections.Generic;

namespace Syncfusion.DocIO.DLS
{
    public class WSection : Entity, IWSection
    {
        public WTextBody Body { get; } = new WTextBody();

        public IList<WTable> Tables => Body.Tables;

        /// <summary>
        /// Página da seção; A4 com margens de 2,5 cm quando o arquivo não diz outra coisa.
        /// </summary>
        internal PaginaSecao Pagina { get; set; } = new PaginaSecao();

        /// <summary>
        /// Cabeçalho e rodapé de cada página da seção (null quando não há).
        /// </summary>
        internal WTextBody Cabecalho { get; set; }

        internal WTextBody Rodape { get; set; }

        public IWTable AddTable()
        {
            return Body.AddTable();
        }

        public IWParagraph AddParagraph()
        {
            return Body.AddParagraph();
        }

        public WSection Clone()
        {
            return (WSection)Copiar();
        }

        internal override Entity Copiar()
        {
            var copia = new WSection
            {
                Pagina = Pagina.Copiar(),
                Cabecalho = (WTextBody)Cabecalho?.Copiar(),
                Rodape = (WTextBody)Rodape?.Copiar()
            };
            Body.CopiarFilhosPara(copia.Body);
            return copia;
        }
    }
}
