/*
 * Wraps a single ClienteRequisicaoDTO under a Cliente property and adds nothing else.
 */
using QualeMex.Base;

namespace QualeMex.Clientes
{
    public class ClienteProspeccaoRequisicaoDTO 
    {
        public ClienteRequisicaoDTO Cliente { get; set; }
    }
}
