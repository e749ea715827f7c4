/*
 * The same string pair of code and description as AtividadePrincipal_old.
 */
namespace QualeMex.Clientes.ConsultaCNPJ
{
    public class AtividadesSecundarias_old
    {
        public string Codigo { get; set; }
        public string Descricao { get; set; }
    }
}
