/*
 * Holds a product origin as a string code and a string description, with no relationships
 * declared.
 */
using WellaNix.Base;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using WellaNix.Global;

namespace WellaNix.Integracao.Brasabex
{
    public class CargaOrigemProdutoBrasabexSapiens : BaseEntidade
    {
        public string CodOri { get; set; }
        public string DesOri { get; set; }
    }
}
