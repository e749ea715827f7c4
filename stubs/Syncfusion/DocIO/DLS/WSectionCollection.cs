// Stand-in for Syncfusion DocIO's WSectionCollection: the sections of a document, in order.
using System.Collections;
using System.Collections.Generic;

namespace Syncfusion.DocIO.DLS
{
    public class WSectionCollection : IEnumerable<WSection>
    {
        private readonly List<WSection> secoes = new List<WSection>();

        public int Count => secoes.Count;

        public WSection this[int index] => secoes[index];

        /// <summary>
        /// Acrescenta a seção no fim do documento.
        /// </summary>
        public int Add(IWSection section)
        {
            secoes.Add((WSection)section);
            return secoes.Count - 1;
        }

        public void Clear()
        {
            secoes.Clear();
        }

        public IEnumerator<WSection> GetEnumerator()
        {
            return secoes.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return secoes.GetEnumerator();
        }
    }
}
