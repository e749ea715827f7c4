/*
 * Flat row for listing property evaluations: id, property and executor names, date, status id and
 * status name, and the two PDF strings, unsigned and signed.
 */
using System;

namespace QualeMex.AvaliacaoImovels
{
    public class AvaliacaoImovelListagemDTO
    {
        public int Id { get; set; }
        public string Imovel { get; set; }
        public string Executor { get; set; }
        public DateTime Data { get; set; }
        public int IdStatusAvaliacaoImovel { get; set; }
        public string StatusAvaliacaoImovel { get; set; }
        public string PDFAvaliacao { get; set; }
        public string PDFAvaliacaoAssinado { get; set; }
    }
}
