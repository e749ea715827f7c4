/*
 * Record derived from BaseDTO that adds user, client, status and evaluator fields, with each id
 * next to a display string.
 */
using QualeMex.Base;

namespace QualeMex.Relatorios
{
    public class RelatorioFinalDTO : BaseDTO
    {
        public int IdUsuario { get; set; }
        public string Usuario { get; set; }
        public int IdEmpresa { get; set; }
        public int IdCliente { get; set; }
        public string Cliente { get; set; }
        public int IdStatus { get; set; }
        public string Status { get; set; }
        public string Descricao { get; set; }
        /// <summary>
        /// IdAvaliador is the only nullable id here, so it stays null when none is assigned.
        /// </summary>
        public int? IdAvaliador { get; set; }
        public string Avaliador { get; set; }
        public string Observacao { get; set; }
    }
}
