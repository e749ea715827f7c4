/*
 * Entity that stores one Origem-to-Destino result and keeps each measure as text and as an
 * integer. It belongs to a required Empresa and may also belong to a Cliente.
 */
using WellaNix.Base;
using WellaNix.Clientes;
using WellaNix.Global;
using System.ComponentModel.DataAnnotations.Schema;

namespace WellaNix.Roteirizacao
{
    public class RespostaRotaGoogle : BaseEntidade
    {
        public string Origem { get; set; }
        public string Destino { get; set; }
        /// <summary>
        /// Distancia and Duracao hold the text forms, and DistanciaValor and DuracaoValor hold the
        /// integer forms. This class does not fix any units.
        /// </summary>
        public string Distancia { get; set; }
        public int DistanciaValor { get; set; }
        public string Duracao { get; set; }
        public int DuracaoValor { get; set; }

        public int IdEmpresa { get; set; }
        [ForeignKey("IdEmpresa")]
        public virtual Empresa Empresa { get; set; }
        /// <summary>
        /// The key is nullable, so a row can exist without a Cliente, unlike the required
        /// IdEmpresa.
        /// </summary>
        public int? IdCliente { get; set; }
        [ForeignKey("IdCliente")]
        public virtual Cliente Cliente { get; set; }
        public string CNPJ { get; set; }
        public string CPF { get; set; }
    }
}
