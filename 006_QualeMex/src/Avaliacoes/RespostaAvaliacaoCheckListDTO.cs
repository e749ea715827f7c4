/*
 * Flat row for a checklist answer: Usuario, Rotina, a numeric Status and the completion date as
 * text.
 */
namespace QualeMex.Avaliacoes
{
    public class RespostaAvaliacaoCheckListDTO
    {
        public string Usuario { get; set; }
        public string Rotina { get; set; }
        public int Status { get; set; }
        public string DataRealizacao { get; set; }
    }
}
