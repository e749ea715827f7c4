/*
 * An id and description pair whose id is a string, as in NaturezaJuridica.
 */
namespace QualeMex.Clientes.ConsultaCNPJ
{
    public class Porte
    {
        public string id { get; set; }
        public string descricao { get; set; }
    }
}
