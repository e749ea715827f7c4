/*
 * Item-level report row. Request number, client, user and date repeat on every row, followed by
 * category, item, quantity, SomaValor and observation.
 */
using System;

namespace QualeMex.SolicitacaoMaterials
{
    public class RelatorioSolicitacaoMaterialItemDTO
    {
        public int NumeroSolicitacao { get; set; }
        public string Cliente { get; set; }
        public string Usuario { get; set; }
        public DateTime DataInclusao { get; set; }

        public string Categoria { get; set; }
        public string Item { get; set; }
        public int Quantidade { get; set; }
        public decimal SomaValor { get; set; }
        public string Observacao { get; set; }

    }
}
