/*
 * Holds a user's monthly and overall point totals and a per-indicator breakdown list, all three
 * marked with CampoApp.
 */
using QualeMex.Base;
using Newtonsoft.Json;
using ZenraVel.Atributos;
using System.Collections.Generic;

namespace QualeMex.Incentivo
{
    public class PontuacaoUsuarioDTO
    {
        [CampoApp]
        public decimal PontuacaoMensal { get; set; }
        [CampoApp]
        public decimal PontuacaoGeral { get; set; }
        [CampoApp]
        public List<PontuacaoUsuarioDetalhadoDTO> ListaPontuacaoUsuarioDetalhado { get; set; }
    }
}
