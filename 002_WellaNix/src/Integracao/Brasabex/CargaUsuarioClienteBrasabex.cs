/*
 * Holds one user-to-customer link: the user's code, name and type, the customer's code and type,
 * and an integer code for the customer's representative.
 */
using System.ComponentModel.DataAnnotations.Schema;
using WellaNix.Global;

namespace WellaNix.Integracao.Brasabex
{
    public class CargaUsuarioClienteBrasabex : Base.BaseEntidade
    {
        public int CodigoUsuario { get; set; }
        public string NomeUsuario { get; set; }
        public string TipoUsuario { get; set; }
        public string CodigoCliente { get; set; }
        public string TipoCliente { get; set; }
        public int CodigoRepresentanteCliente { get; set; }
    }
}
