/*
 * Declares two flat row shapes with no behaviour: one customer record, and one order line that
 * repeats its order header. Field names mix cases and underscores as they stand. Several fields
 * start with preset values, so a new instance already carries them.
 */
using System;

namespace QualeMex.Integracao.Brasabex
{
    /// <summary>
    /// id_grupo starts at 1, while id_tabela, tipo_empresa, canal and cluster read as 0 when not
    /// set.
    /// </summary>
    public class SelectClienteIntegracaoCyvilia
    {
        public int idCliente { get; set; }
        public int cod_vendedor { get; set; }
        public string razao { get; set; }
        public string fantasia { get; set; }
        public string cnpjcpf { get; set; }
        public string inscricaoestadual { get; set; }
        public string obs { get; set; }
        public string e_mail { get; set; }
        public string fgrevenda { get; set; }
        public string fgcontribicms { get; set; }
        public string emailnfeauto { get; set; }
        public string tipocontrib { get; set; }
        public int id_tabela { get; set; }
        public int id_grupo { get; set; } = 1;
        public string telefone { get; set; }
        public int tipo_empresa { get; set; }
        public int canal { get; set; }
        public int cluster { get; set; }
        public string complemento { get; set; }
        public string cidade { get; set; }
        public string numero { get; set; }
        public string bairro { get; set; }
        public string logradouro { get; set; }
        public string cep { get; set; }
        public string uf { get; set; }
    }

    /// <summary>
    /// Like SelectPedidoCyviliaDTO, each instance is one order line with the header repeated, but
    /// it also carries IdPedidoLanrirel and takes idPedido as an int instead of a string.
    /// </summary>
    public class SelectPedidoIntegracaoCyvilia
    {
        /// <summary>
        /// IdPedidoLanrirel sits beside idPedido, so each line carries two order identifiers, both
        /// ints.
        /// </summary>
        public int IdPedidoLanrirel { get; set; }
        public int idPedido { get; set; }
        public int idCliente { get; set; }
        public int idVendedor { get; set; }
        public int idTabPreco { get; set; }
        public int idEmpresa { get; set; }
        public int idCondPag { get; set; }
        public int idGrupEnd { get; set; }
        public int idCentro { get; set; }
        public string historico { get; set; }
        /// <summary>
        /// data is not nullable and reads as DateTime.MinValue if never set, whereas dtPda,
        /// previsao and dataEntrega stay null when absent.
        /// </summary>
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
        public int idLocal { get; set; }
        public int idDescQtdeIt { get; set; }
        /// <summary>
        /// quantidade is an int, so a fractional quantity cannot be held, while vrProm and the flex
        /// values are decimals.
        /// </summary>
        public int quantidade { get; set; }
        /// <summary>
        /// Decimal here, unlike the int of the same name in SelectPedidoCyviliaDTO.
        /// </summary>
        public decimal uniLiquido { get; set; }
        public decimal vrProm { get; set; }
        public int tabelaPreco { get; set; }
        public string fgPrecoEspecial { get; set; }
        /// <summary>
        /// vrPercComissao and vrDescontoi are ints, so a value such as 2.5 cannot be stored here
        /// without losing its fraction.
        /// </summary>
        public int vrPercComissao { get; set; }
        public decimal vrAcresFlexItem { get; set; }
        public decimal vrDescFlexItem { get; set; }
        public int vrDescontoi { get; set; }
        public string obsMobile { get; set; }

        public string descricao { get; set; }

        /// <summary>
        /// Defaults to false when not set; the shared defaults below match SelectPedidoCyviliaDTO,
        /// except that idTabPreco, idEmpresa and idLocal have no defaults here.
        /// </summary>
        public bool industria { get; set; }
        public string fgEntregaRetira { get; set; } = "E";
        public int tipo { get; set; } = 1;
        public string fgTipoFrete { get; set; } = "1";
    }
}
