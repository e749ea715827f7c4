/*
 * Join entity that places a Cliente on a Rota. Ordem gives its position in the sequence and GUID
 * holds a string identifier.
 */
using WellaNix.Base;
using WellaNix.Clientes;
using System.ComponentModel.DataAnnotations.Schema;

namespace WellaNix.Roteirizacao
{
    public class RotaCliente : BaseEntidade
    {
        public int Ordem { get; set; }
        public int IdRota { get; set; }
        [ForeignKey("IdRota")]
        public virtual Rota Rota { get; set; }
        public int IdCliente { get; set; }
        [ForeignKey("IdCliente")]
        public virtual Cliente Cliente { get; set; }
        /// <summary>
        /// GUID is a plain string, and this class enforces no format or uniqueness on it.
        /// </summary>
        public string GUID { get; set; }
    }
}
