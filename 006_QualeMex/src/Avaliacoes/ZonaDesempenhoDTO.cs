/*
 * Describes a performance zone: colour, an Int32 Humor, a message, and TotalPontos held as a
 * string rather than a number.
 */
using ZenraVel.Atributos;
using System;

namespace QualeMex.Avaliacoes
{
    public class ZonaDesempenhoDTO
    {
        #region Propriedades

        [CampoApp]
        public String Cor { get; set; }

        [CampoApp]
        public Int32 Humor { get; set; }

        [CampoApp]
        public String Mensagem { get; set; }

        [CampoApp]
        public String TotalPontos { get; set; }

        #endregion

    }
}
