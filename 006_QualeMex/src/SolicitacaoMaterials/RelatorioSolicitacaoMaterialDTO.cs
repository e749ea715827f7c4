/*
 * Report row for one material request: status id and description, request number, client, user,
 * inclusion date, a quantity, a SomaValor amount and an observation. It has no base class and no
 * CampoApp marks.
 */
using System;

namespace QualeMex.SolicitacaoMaterials
{
    public class RelatorioSolicitacaoMaterialDTO
    {
        public int IdSolicitacaoMaterial { get; set; }
        public string DescricaoStatusSolicitacaoMaterial { get; set; }
        public int NumeroSolicitacao { get; set; }
        public string Cliente { get; set; }
        public string Usuario { get; set; }
        public DateTime DataInclusao { get; set; }
        public int Quantidade { get; set; }
        public decimal SomaValor { get; set; }
        public int IdStatusSolicitacaoMaterial { get; set; }
        public string Observacao { get; set; }
    }
}
