/*
 * An id and description pair in which the id is held as a string.
 */
namespace QualeMex.Clientes.ConsultaCNPJ
{
    public class NaturezaJuridica
    {
        public string id { get; set; }
        public string descricao { get; set; }
    }
}
