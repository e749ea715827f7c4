using WellaNix.Base;

namespace WellaNix.Global
{
    /// <summary>
    /// A car that UsuarioCarro assigns to a user; only the key and the base fields are read.
    /// </summary>
    public class Carro : BaseEntidade
    {
    }
}
