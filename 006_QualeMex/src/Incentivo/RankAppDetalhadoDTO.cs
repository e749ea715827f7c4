/*
 * One row of a ranking: the user's id, name, points and position, plus a flag that marks the
 * logged-in user.
 */
using QualeMex.Base;
using Newtonsoft.Json;
using ZenraVel.Atributos;

namespace QualeMex.Incentivo
{
    public class RankAppDetalhadoDTO
    {
        /// <summary>
        /// IdTipoRank is the only property here without CampoApp.
        /// </summary>
        public int IdTipoRank { get; set; }
        [CampoApp]
        public int IdUsuario { get; set; }
        [CampoApp]
        public string Nome { get; set; }
        [CampoApp]
        public decimal Pontuacao { get; set; }
        [CampoApp]
        public int Posicao  { get; set; }
        [CampoApp]
        public bool UsuarioLogado { get; set; }
    }
}
