/*
 * Carries the header fields of FormularioExternoDTO side by side with one questionnaire's and one
 * criterion's columns in a single flat row. The criterion ids are nullable so a row can hold no
 * criterion. Pontuacao and Correta are not nullable, so if left unset they read as zero and false.
 */
namespace QualeMex.Formularios
{
    public class RetornoFormularioExternoDTO
    {
        public string Formulario { get; set; }
        public int IdEmpresa { get; set; }
        public int IdFacilitiesCronograma { get; set; }
        public int IdFacilitiesCronogramaTarefa { get; set; }
        public string QRCode { get; set; }
        public int IdQuestionario { get; set; }
        public string Questionario { get; set; }
        public string Descricao { get; set; }
        public int IdTipoQuestionario { get; set; }
        public int Ordem { get; set; }
        public bool Obrigatorio { get; set; }
        public int? IdTipoIndicador { get; set; }
        public int? IdCriterio { get; set; }
        public string Criterio { get; set; }
        public int? IdQuestionarioCriterio { get; set; }
        public decimal Pontuacao { get; set; }
        public bool Correta { get; set; }
        public int? IdTipoCriterio { get; set; }
    }
}
