/*
 * Per-form count row for the dashboard: evaluation and form-type ids, the form name, a quantity
 * and an evaluation total.
 */
namespace QualeMex.Painel
{
    public class PainelFormularioDTO
    {
        public int IdAvaliacao { get; set; }

        public string Formulario { get; set; }

        public int IdTipoFormulario { get; set; }

        public int Quantidade { get; set; }

        public int TotalAvaliacao { get; set; }
    }
}
