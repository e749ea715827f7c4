/*
 * A training entry: title and description, difficulty and class category each as an id and a name,
 * a single image string, a company id and a list of TreinoImagemDTO items.
 */
using Newtonsoft.Json;
using QualeMex.Base;
using ZenraVel.Atributos;
using System.Collections.Generic;

namespace QualeMex.Sports
{
    public class TreinoDTO : BaseDTO
    {
        [CampoApp]
        public string Titulo { get; set; }
        [CampoApp]
        public string Descricao { get; set; }


        /// <summary>
        /// The two ids, Imagem and IdEmpresa lack CampoApp; only the names, texts and image list
        /// carry it.
        /// </summary>
        public int IdTipoDificuldade { get; set; }
        [CampoApp]
        public string TipoDificuldade { get; set; }


        public int IdCategoriaTurma { get; set; }
        [CampoApp]
        public string CategoriaTurma { get; set; }


        public string Imagem { get; set; }
        public int IdEmpresa { get; set; }


        [CampoApp]
        public virtual List<TreinoImagemDTO> ListaTreinoImagem { get; set; }
    }
}
