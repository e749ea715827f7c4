/*
 * Lookup entity whose only declared property is a required Nome.
 */
using WellaNix.Base;
using System.ComponentModel.DataAnnotations;

namespace WellaNix.Global
{
    public class TipoIndicador : BaseEntidade
    {
        [Required]
        public string Nome { get; set; }
    }
}
