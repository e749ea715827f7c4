/*
 * General user record: code, name, company, cargo, perfil, image, cargo type and superior are
 * marked CampoApp, while Descricao, CPF, Login, Senha, Celular and the two flags are not.
 */
using QualeMex.Base;
using QualeMex.Cargos;
using QualeMex.Global;
using ZenraVel.Atributos;
using System.ComponentModel.DataAnnotations;

namespace QualeMex.Usuarios
{
    public class UsuarioDTO : BaseDTO
    {
        [CampoApp]
        public string Codigo { get; set; }
        [CampoApp]
        public string Nome { get; set; }
        public string Descricao { get; set; } 
        public string CPF { get; set; }
        public string Login { get; set; }
        public string Senha { get; set; }
        [CampoApp]
        public int? IdEmpresa { get; set; }
        [CampoApp]
        public int IdCargo { get; set; }
        [CampoApp]
        public string Cargo { get; set; }
        [CampoApp]
        public string Perfil { get; set; }
        [CampoApp]
        public string Imagem { get; set; }
        [CampoApp]
        public int IdTipoCargo { get; set; }
        [CampoApp]
        public int? IdSuperior { get; set; }
        [CampoApp]
        public string Superior { get; set; }
        public string Celular { get; set; }
        public bool Ferista { get; set; }
        public bool Terceiro { get; set; }
    }
}
