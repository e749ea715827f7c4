/*
 * Each instance holds report titles and form data next to one Questionario and Resposta pair, so a
 * list of rows repeats the header values on every row.
 */
using ZenraVel.Atributos;

namespace QualeMex.Relatorios
{
    public class RetornoFormularioEditavelDTO
    {
        public string TituloRelatorio { get; set; }
        public string SubTituloRelatorio { get; set; }
        /// <summary>
        /// Id is a string here, while IdQuestionario, IdResposta and IdStatus are ints.
        /// </summary>
        public string Id { get; set; }
        public string Formulario { get; set; }
        public int IdQuestionario { get; set; }
        public int IdResposta { get; set; }
        public string Assunto { get; set; }
        public string Questionario { get; set; }
        public string Resposta { get; set; }
        public string Descricao { get; set; }
        public string Executor { get; set; }        
        public string Avaliador { get; set; }
        public string Cliente { get; set; }
        public int IdStatus { get; set; }
        public string Status { get; set; }
        public string DataAtualizacao { get; set; }
        public string HoraAtualizacao { get; set; }
        /// <summary>
        /// Ordem is an int, so rows sort by it numerically.
        /// </summary>
        public int Ordem { get; set; }
    }
}
