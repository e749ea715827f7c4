/*
 * App version entry with a name, description, integer Numero, URL and nullable IdEmpresa, all
 * marked CampoApp; IdEmpresa may be null while Numero reads 0 when unset.
 */
using QualeMex.Base;
using ZenraVel.Atributos;
using System;

namespace QualeMex.Versao
{
    public class VersaoAppDTO : BaseDTO
    {
        [CampoApp]
        public string Nome { get; set; }
        [CampoApp]
        public string Descricao { get; set; }
        [CampoApp]
        public int Numero { get; set; }
        [CampoApp]
        public string URL { get; set; }
        [CampoApp]
        public Nullable<int> IdEmpresa { get; set; }
    }
}
