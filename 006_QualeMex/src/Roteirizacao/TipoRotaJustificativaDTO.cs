/*
 * Named justification type. IdEmpresa is nullable, so a type need not belong to a company.
 */
using QualeMex.Base;
using ZenraVel.Atributos;
using System;

namespace QualeMex.Roteirizacao
{
    public class TipoRotaJustificativaDTO : BaseDTO
    {
        [CampoApp]
        public string Nome { get; set; }
        [CampoApp]
        public Nullable<int> IdEmpresa { get; set; }
    }
}
