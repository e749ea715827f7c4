/*
 * A plain pair of code and description, both held as strings.
 */
namespace QualeMex.Clientes.ConsultaCNPJ
{
    public class AtividadePrincipal_old
    {
        public string Codigo { get; set; }
        public string Descricao { get; set; }
    }
}
