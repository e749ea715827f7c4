// Stand-in for Syncfusion DocIO's WTextBody: the paragraphs and tables of a section or a cell.
using System.Collections.Generic;
using System.Linq;

namespace Syncfusion.DocIO.DLS
{
    public class WTextBody : Entity, IWTextBody
    {
        public EntityCollection ChildEntities { get; } = new EntityCollection();

        /// <summary>
        /// Os parágrafos do corpo, na ordem (sem os que estão dentro de tabelas).
        /// </summary>
        public IList<WParagraph> Paragraphs => ChildEntities.OfType<WParagraph>().ToList().AsReadOnly();

        /// <summary>
        /// As tabelas do corpo, na ordem.
        /// </summary>
        public IList<WTable> Tables => ChildEntities.OfType<WTable>().ToList().AsReadOnly();

        public IWParagraph AddParagraph()
        {
            var paragrafo = new WParagraph();
            ChildEntities.Add(paragrafo);
            return paragrafo;
        }

        public IWTable AddTable()
        {
            var tabela = new WTable();
            ChildEntities.Add(tabela);
            return tabela;
        }

        internal override Entity Copiar()
        {
            var copia = new WTextBody();
            CopiarFilhosPara(copia);
            return copia;
        }

        internal void CopiarFilhosPara(WTextBody destino)
        {
            foreach (var filho in ChildEntities)
                destino.ChildEntities.Add(filho.Copiar());
        }
    }
}
