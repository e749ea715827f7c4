/*
 * Bundles a list of boletos with a list of students, both marked CampoApp, so one object carries
 * both.
 */
using Newtonsoft.Json;
using QualeMex.Base;
using QualeMex.Sports;
using ZenraVel.Atributos;
using System.Collections.Generic;

namespace QualeMex.Sports
{
    public class BoletoAppDTO : BaseDTO
    {
        [CampoApp]
        public List<BoletoDTO> Boletos { get; set; }
        [CampoApp]
        public List<AlunoDTO> Alunos { get; set; }
    }
}
