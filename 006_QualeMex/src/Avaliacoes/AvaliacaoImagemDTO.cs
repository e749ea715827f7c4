using QualeMex.Base;
using ZenraVel.Atributos;
using System;

namespace QualeMex.Avaliacoes
{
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
