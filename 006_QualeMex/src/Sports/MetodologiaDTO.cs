/*
 * A methodology entry with a title, description and Ordem, a company id, a single Imagem string
 * and a list of MetodologiaImagemDTO items.
 */
using Newtonsoft.Json;
using QualeMex.Base;
using ZenraVel.Atributos;
using System.Collections.Generic;

namespace QualeMex.Sports
{
    public class MetodologiaDTO : BaseDTO
    {
        [CampoApp]
        public string Titulo { get; set; }
        [CampoApp]
        public string Descricao { get; set; }


        [CampoApp]
        public int Ordem { get; set; }

        /// <summary>
        /// Imagem and IdEmpresa lack CampoApp, unlike the other properties.
        /// </summary>
        public string Imagem { get; set; }
        public int IdEmpresa { get; set; }


        [CampoApp]
        public virtual List<MetodologiaImagemDTO> ListaMetodologiaImagem { get; set; }
    }
}
