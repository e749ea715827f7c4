/*
 * Named group, with a required Nome, that exposes its related Valor rows through the ListaValor
 * collection navigation.
 */
using WellaNix.Base;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace WellaNix.Global
{
    public class Dominio : BaseEntidade
    {
        [Required]
        public string Nome { get; set; }

        public virtual List<Valor> ListaValor { get; set; }
    }
}
