/*
 * Holds a price table as a string code and a string description, nothing more.
 */
using WellaNix.Base;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using WellaNix.Global;

namespace WellaNix.Integracao.Brasabex
{
    public class CargaTabelaPrecoBrasabexSapiens : BaseEntidade
    {
        public string CodTpr { get; set; }
        public string DesTpr { get; set; }
    }
}
