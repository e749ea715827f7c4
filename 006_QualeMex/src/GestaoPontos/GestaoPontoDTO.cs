/*
 * A time-tracking day for one user and company: the date as a string, status as id and text, user,
 * approver, a justification and the list of punches.
 */
using QualeMex.Base;
using System.Collections.Generic;

namespace QualeMex.GestaoPontos
{
    public class GestaoPontoDTO : BaseDTO
    {
        public string Data { get; set; }
        public int IdStatusGestaoPonto { get; set; }
        public string StatusGestaoPonto { get; set; }
        public int IdUsuario { get; set; }
        public string Usuario { get; set; }
        public int IdEmpresa { get; set; }
        public int IdAprovador { get; set; }
        public string Aprovador { get; set; }
        public string Justificativa { get; set; }
        /// <summary>
        /// Has no initializer, so it is null until set; each entry carries an IdGestaoPonto field.
        /// </summary>
        public List<GestaoPontoApontamentoDTO> ListaGestaoPontoApontamentos { get; set; }
    }
}
