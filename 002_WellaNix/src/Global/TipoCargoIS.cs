/*
 * Lookup entity whose only declared property is an optional Nome.
 */
using WellaNix.Base;

namespace WellaNix.Global
{
    public class TipoCargoIS : BaseEntidade
    {
        public string Nome { get; set; }
    }
}
