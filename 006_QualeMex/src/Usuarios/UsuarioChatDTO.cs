/*
 * Flat row pairing a user with a superior: the superior's name and id, then the user's id, code,
 * name, cargo, filial and image, with ids for cargo and filial, all marked CampoApp.
 */
namespace QualeMex.Usuarios
{
    public class UsuarioChatDTO
    {
        [ZenraVel.Atributos.CampoApp]
        public string NomeSuperior { get; set; }
        /// <summary>
        /// IdSuperior here is a plain int, so a user with no superior reads 0 rather than the null
        /// UsuarioDTO allows.
        /// </summary>
        [ZenraVel.Atributos.CampoApp]
        public int IdSuperior { get; set; }
        [ZenraVel.Atributos.CampoApp]
        public int IdUsuario { get; set; }
        [ZenraVel.Atributos.CampoApp]
        public string Codigo { get; set; }
        [ZenraVel.Atributos.CampoApp]
        public string NomeUsuario { get; set; }
        [ZenraVel.Atributos.CampoApp]
        public string CargoUsuario { get; set; }
        [ZenraVel.Atributos.CampoApp]
        public int IdCargoUsuario { get; set; }
        [ZenraVel.Atributos.CampoApp]
        public string FilialUsuario { get; set; }
        [ZenraVel.Atributos.CampoApp]
        public int IdFilialUsuario { get; set; }
        [ZenraVel.Atributos.CampoApp]
        public string ImagemUsuario { get; set; }
    }
}
