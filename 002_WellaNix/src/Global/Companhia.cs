/*
 * Entity for a company group, holding only a name and a free-text description.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;
using WellaNix.Base;

namespace WellaNix.Global
{
    /// <summary>
    /// A company group.
    /// </summary>
    public class Companhia : BaseEntidade
    {
        public string Nome { get; set; }
        public string Descricao { get; set; }
    }
}
