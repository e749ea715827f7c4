using QualeMex.Base;
using ZenraVel.Atributos;
using System;

namespace QualeMex.Avaliacoes
{
    /// <summary>
    /// Photo of an evaluation, linked to it by GUIDAvaliacao.
    /// </summary>
    public class AvaliacaoImagemDTO : BaseDTO
    {
        [CampoApp]
        public int IdTipoIndicadorAvaliacaoImagem { get; set; }
        [CampoApp]
        public string GUID { get; set; }
        [CampoApp]
        public string GUIDAvaliacao { get; set; }
        [CampoApp]
        public string Imagem { get; set; }
        [CampoApp]
        public string Observacao { get; set; }
    }
}
