/*
 * A campaign with a start date, an optional end date and a company. Only its name, text and image
 * carry CampoApp.
 */
using QualeMex.Base;
using Newtonsoft.Json;
using ZenraVel.Atributos;
using System;
using System.ComponentModel.DataAnnotations;

namespace QualeMex.Sports
{
    public class CampanhaSportsDTO : BaseDTO
    {
        public DateTime DataInicio { get; set; }
        public DateTime? DataTermino { get; set; }
        public int IdEmpresa { get; set; }
        [CampoApp]
        public string Nome { get; set; }
        [CampoApp]
        public string Texto { get; set; }
        [CampoApp]
        public string Imagem { get; set; }
              
    }
}
