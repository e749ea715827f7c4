/*
 * Carries a form string plus company, schedule and schedule task ids and a QR code, with its
 * questionnaires as a list that is null until assigned.
 */
using QualeMex.Base;
using System.Collections.Generic;

namespace QualeMex.Formularios
{
    public class FormularioExternoDTO : BaseDTO
    {
        public string Formulario { get; set; }
        public int IdEmpresa { get; set; }
        public int IdFacilitiesCronograma { get; set; }
        public int IdFacilitiesCronogramaTarefa { get; set; }
        public string QRCode { get; set; }
        public List<QuestionarioDTO> ListaQuestionario { get; set; }
    }
}
