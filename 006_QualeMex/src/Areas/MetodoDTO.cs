/*
 * Describes a method entry with a description, Endereco, method name, type id and service URL, all
 * marked CampoApp. Every field except the type id is an unvalidated string.
 */
using QualeMex.Base;
using ZenraVel.Atributos;
using System;

namespace QualeMex.Areas
{
    public class MetodoDTO : BaseDTO
    {
        [CampoApp]
        public String Descricao { get; set; }

        [CampoApp]
        public String Endereco { get; set; }

        [CampoApp]
        public String NomeMetodo { get; set; }

        [CampoApp]
        public Int32 IdTipoMetodo { get; set; }

        [CampoApp]
        public String URLServico { get; set; }
    }
}
