/*
 * Carries one image from a property evaluation and declares its own Id instead of inheriting
 * BaseDTO. Imovel and Executor are the only properties not marked CampoApp.
 */
using ZenraVel.Atributos;
using System;

namespace QualeMex.AvaliacaoImovels
{
    public class AvaliacaoImovelImagemDTO
    {
        [CampoApp]
        public Int32 Id { get; set; }

        [CampoApp]
        public String GUID { get; set; }

        [CampoApp]
        public String Imagem { get; set; }

        [CampoApp]
        public String Observacao { get; set; }

        public String Imovel { get; set; }

        public String Executor { get; set; }

        [CampoApp]
        public DateTime DataInclusao { get; set; }

    }
}
