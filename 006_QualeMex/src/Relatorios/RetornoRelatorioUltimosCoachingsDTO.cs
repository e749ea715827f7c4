/*
 * Flat row whose fields cover all three RelatorioUltimosCoachings levels: hierarchy and user text,
 * the evaluation's id, client count, Nota and Data, and one step's Passo.
 */
using System;

namespace QualeMex.Relatorios
{
    #region RetornoRelatorioUltimosCoachingsDTO
    public class RetornoRelatorioUltimosCoachingsDTO
    {
        #region Propriedades
        public int IdAvaliacao { get; set; }

        public string Diretoria { get; set; }

        public string Regional { get; set; }

        public string Filial { get; set; }


        public string Superior { get; set; }

        public string Usuario { get; set; }

        public string Cargo { get; set; }

        public string QuantidadeClientes { get; set; }

        public decimal Nota { get; set; }

        public DateTime Data { get; set; }

        public string  Passo { get; set; }
        /// <summary>
        /// NotaPasso keeps the step's score apart from the evaluation's Nota within one row, since
        /// the nested types both call their score Nota.
        /// </summary>
        public decimal NotaPasso { get; set; }
        #endregion Propriedades
    }
    #endregion RetornoRelatorioUltimosCoachingsDTO
}
