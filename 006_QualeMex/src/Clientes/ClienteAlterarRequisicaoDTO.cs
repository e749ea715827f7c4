/*
 * Carries a change request for one client: the client key, optional user and tipologia ids, a
 * responsible name, and replacement address and contact lists.
 */
using QualeMex.Global;
using System.Collections.Generic;

using System.ComponentModel.DataAnnotations;

namespace QualeMex.Clientes
{  
    public class ClienteAlterarRequisicaoDTO
    { 
        public int? IdUsuario { get; set; } 
    
        /// <summary>
        /// IdCliente is a plain int, so an omitted value reads as 0 rather than null.
        /// </summary>
        public int IdCliente { get; set; }
         
        public int? IdTipologia { get; set; }

        public string Responsavel { get; set; }

        public List<EnderecoDTO> ListaEndereco { get; set; }

        public List<ContatoDTO> ListaContato { get; set; }

    }
}
