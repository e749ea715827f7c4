/*
 * Entity for the header of a property evaluation: its place in the directorate, regional and
 * branch hierarchy, the optional chain of managers above the executor, type, status, app version,
 * send and completion dates, and the plain and signed PDFs. Client visits and answers refer back
 * to it through IdAvaliacaoImovel.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;
using WellaNix.Base;

namespace WellaNix.AvaliacaoImovels
{
    /// <summary>
    /// A property evaluation made by an executor within the company hierarchy.
    /// </summary>
    public class AvaliacaoImovel : BaseEntidade
    {
        public int IdDiretoria { get; set; }
        public int IdRegional { get; set; }
        public int IdFilial { get; set; }
        /// <summary>
        /// Each manager level is optional, while the directorate, regional and branch ids above are
        /// required ints.
        /// </summary>
        public int? IdDiretor { get; set; }
        public int? IdGerenteRegional { get; set; }
        public int? IdGerenteFilial { get; set; }
        public int? IdSupervisor { get; set; }
        public int IdExecutor { get; set; }
        public int IdCargoExecutor { get; set; }
        public int IdTipoAvaliacaoImovel { get; set; }
        public int IdEmpresa { get; set; }
        public string Observacao { get; set; }
        public string GUID { get; set; }
        public int IdJsonRetorno { get; set; }
        public string VersaoApp { get; set; }
        /// <summary>
        /// Send date and completion date are kept apart, so a record can be completed at one time
        /// and sent at another.
        /// </summary>
        public DateTime DataEnvio { get; set; }
        public DateTime DataRealizacao { get; set; }
        public int IdStatusAvaliacaoImovel { get; set; }
        /// <summary>
        /// Both PDFs are stored as strings; this class does not produce or check them.
        /// </summary>
        public string PDFAvaliacao { get; set; }
        public string PDFAvaliacaoAssinado { get; set; }
    }
}
