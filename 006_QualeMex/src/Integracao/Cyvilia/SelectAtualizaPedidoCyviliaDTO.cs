/*
 * Pairs a record Id with its CodigoIntegracao string and an industria flag of the same name as the
 * payload's ignored flag.
 */
namespace QualeMex.Integracao.Cyvilia
{
    public class SelectAtualizaPedidoCyviliaDTO
    {
        public int Id { get; set; }

        public string CodigoIntegracao { get; set; }

        public bool industria { get; set; }
    }
}
