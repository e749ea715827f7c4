/*
 * Declares one flat order-line shape that repeats its header on each item. In the novos campos
 * region it presets idTabPreco, idEmpresa, fgEntregaRetira, tipo, fgTipoFrete and idLocal.
 */
using System;

namespace QualeMex.Integracao.Cyvilia
{
    /// <summary>
    /// Has no access modifier, so it is internal and only code in the same assembly can use it.
    /// </summary>
    class SelectPedidoCyviliaDTO
    {
        /// <summary>
        /// idPedido is a string here, whereas SelectPedidoIntegracaoCyvilia holds it as an int.
        /// </summary>
        public string idPedido { get; set; }
        public int idCliente { get; set; }
        public int idVendedor { get; set; }
        public int idCondPag { get; set; }
        public int idGrupEnd { get; set; }
        public int idCentro { get; set; }
        public string historico { get; set; }
        public DateTime data { get; set; }
        public DateTime? dtPda { get; set; }
        public DateTime? previsao { get; set; }
        public DateTime? dataEntrega { get; set; }
        public string freteFonteCliente { get; set; }
        public decimal vrTotal { get; set; }
        public decimal vrFrete { get; set; }
        public string fgStatusPreEsp { get; set; }
        public string fgMobile { get; set; }
        public decimal vrAcresFlex { get; set; }
        public decimal vrDescFlex { get; set; }
        public string obs { get; set; }
        public int idProduto { get; set; }
        public int idTabela { get; set; }
        public int idPrecoTabela { get; set; }
        public int idDescQtdeIt { get; set; }
        public int quantidade { get; set; }
        /// <summary>
        /// uniLiquido is an int here but a decimal in SelectPedidoIntegracaoCyvilia, so copying
        /// between the two must convert and will drop fractions going this way.
        /// </summary>
        public int uniLiquido { get; set; }
        public decimal vrProm { get; set; }
        public int tabelaPreco { get; set; }
        public string fgPrecoEspecial { get; set; }
        public int vrPercComissao { get; set; }
        public decimal vrAcresFlexItem { get; set; }
        public decimal vrDescFlexItem { get; set; }
        public int vrDescontoi { get; set; }
        public string obsMobile { get; set; }

        #region novos campos
        /// <summary>
        /// These presets are on every new instance, so an order built without setting them gets
        /// idTabPreco 2, idEmpresa 1 and idLocal 2 rather than 0.
        /// </summary>
        public int idTabPreco { get; set; } = 2;
        public int idEmpresa { get; set; } = 1;
        public string fgEntregaRetira { get; set; } = "E";
        public int tipo { get; set; } = 1;
        public string fgTipoFrete { get; set; } = "1";
        public int idLocal { get; set; } = 2;

        /// <summary>
        /// descricao has no preset and stays null until assigned.
        /// </summary>
        public string descricao { get; set; }
        #endregion
    }
}
