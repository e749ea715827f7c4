/*
 * Shapes a payload for the Cyvilia integration as one header object with a list of itens lines; a
 * Newtonsoft.Json attribute keeps one header property out of the serialized JSON.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace QualeMex.Integracao.Cyvilia
{
    public class PayloadPedidoCyviliaDTO
    {
        public int idPedido { get; set; }
        public string idExternalBudget { get; set; }
        public int idCliente { get; set; }
        public int idVendedor { get; set; }
        public int idCondPag { get; set; }
        public DateTime data { get; set; }
        public decimal vrTotal { get; set; }
        public decimal vrFrete { get; set; }
        public int tipo { get; set; }
        /// <summary>
        /// Defaults to 2 unless set, the same value each line uses by default for idLocal and
        /// idCodTabela.
        /// </summary>
        public int idTabPreco { get; set; } = 2;
        public string fgEntregaRetira { get; set; } = "E";
        public string obs { get; set; }

        /// <summary>
        /// JsonIgnore keeps industria out of the serialized payload, so the flag exists only in
        /// memory.
        /// </summary>
        [JsonIgnore]
        public bool industria { get; set; }

        /// <summary>
        /// fgTipoFrete and fgEntregaRetira are strings with one-character defaults, so an unset
        /// payload serializes them as "1" and "E".
        /// </summary>
        public string fgTipoFrete { get; set; } = "1";


        /// <summary>
        /// Not initialized, so it stays null until filled.
        /// </summary>
        public List<itens> itens { get; set; }
    }
    public class itens
    {
        public int idProduto { get; set; }
        public int quantidade { get; set; }
        public decimal uniLiquido { get; set; }
        public int idLocal { get; set; } = 2;
        public int idCodTabela { get; set; } = 2;
    }
}
