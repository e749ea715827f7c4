/*
 * Holds a price table header for a branch, with its code, a description, and decimal minimum and
 * maximum quantities.
 */
using WellaNix.Base;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using WellaNix.Global;

namespace WellaNix.Integracao.Brasabex
{
    public class CargaTabelaPrecoBrasabex : BaseEntidade
    {
        public string CodFilial { get; set; }
        public string CodTabPreco { get; set; }
        public string Descricao { get; set; }
        /// <summary>
        /// These decimal bounds can hold fractional quantities such as 0.5.
        /// </summary>
        public decimal QtdMin { get; set; }
        public decimal QtdMax { get; set; }
    }
}
