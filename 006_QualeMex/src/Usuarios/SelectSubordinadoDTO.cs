/*
 * One subordinate row under an IdSuperior: id, code, name, cargo with its id, an int Ordem, image,
 * a CorFarol string and two flags, every member marked CampoApp.
 */
using ZenraVel.Atributos;

namespace QualeMex.Usuarios
{
    public class SelectSubordinadoDTO
    {
        [CampoApp]
        public int IdSuperior { get; set; }
        [CampoApp]
        public int IdUsuario { get; set; }
        [CampoApp]
        public string Codigo { get; set; }
        [CampoApp]
        public string Nome { get; set; }
        [CampoApp]
        public string Cargo { get; set; }
        [CampoApp]
        public int IdCargo { get; set; }
        /// <summary>
        /// Ordem is a plain int, so a row where it is never set reads 0.
        /// </summary>
        [CampoApp]
        public int Ordem { get; set; }
        [CampoApp]
        public string Imagem { get; set; }
        [CampoApp]
        public string CorFarol { get; set; }
        [CampoApp]
        public bool Ferista { get; set; }
        [CampoApp]
        public bool Terceiro { get; set; }
    }
}
