/*
 * An id and description pair, but here the id is an int that reads 0 when unset.
 */
namespace QualeMex.Clientes.ConsultaCNPJ
{
    public class QualificacaoDoResponsavel
    {
        public int id { get; set; }
        public string descricao { get; set; }
    }
}
