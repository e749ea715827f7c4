/*
 * Record of one external request with its task, QRCode, status and dates, plus a list of question
 * and answer rows. DataAtualizacao may be null.
 */
using System;
using System.Collections.Generic;

namespace QualeMex.ServicosFacilities
{
    public class RetornoSolicitacaoExternaDTO
    {
        public int Id { get; set; }
        public string Usuario { get; set; }
        public string QRCode { get; set; }
        public decimal Metragem { get; set; }
        public string Tarefa { get; set; }
        public string Status { get; set; }
        public string Justificativa { get; set; }
        public DateTime DataInclusao { get; set; }
        public DateTime? DataAtualizacao { get; set; }
        public string Questionario { get; set; }
        public string Resposta { get; set; }
        public string Ordem { get; set; }
        /// <summary>
        /// The list is created when the object is constructed, so rows can be added at once. It is
        /// never null unless a caller assigns null.
        /// </summary>
        public List<RetornoSolicitacaoExternaRespostaDTO> ListaResposta { get; set; } = new List<RetornoSolicitacaoExternaRespostaDTO>();
    }
}
