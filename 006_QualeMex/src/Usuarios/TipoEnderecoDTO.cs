using ZenraVel.Enums;

namespace QualeMex.Usuarios
{
    /// <summary>
    /// Address type used by the user import; a user's home address is stored under the principal
    /// address code of the 4100 block.
    /// </summary>
    public enum TipoEnderecoDTO
    {
        RESIDENCIAL = EnumTipoEndereco.Principal
    }
}
