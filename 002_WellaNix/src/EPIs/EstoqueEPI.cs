/*
 * Entity for the stock of one material at a client, with quantity, status id and status text,
 * owning company and the users involved.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;
using WellaNix.Base;

namespace WellaNix.EPIs
{
    /// <summary>
    /// Stock of a protective equipment item at a client.
    /// </summary>
    public class EstoqueEPI : BaseEntidade
    {
        public int IdMaterial { get; set; }
        /// <summary>
        /// Qtde is an int, so partial units cannot be stored; it reads 0 when unset.
        /// </summary>
        public int Qtde { get; set; }
        public int IdTipoStatusEstoqueEPI { get; set; }
        public int IdCliente { get; set; }
        public string StatusEPI { get; set; }
        public int IdEmpresa { get; set; }
        public int IdUsuarioInclusao { get; set; }
        public int IdUsuario { get; set; }
        public int IdAtualizacaoEstoqueEPI { get; set; }
        /// <summary>
        /// This flag reads false when not set.
        /// </summary>
        public bool UtilizaMidia { get; set; }
    }
}
