/*
 * One clock punch with its date and time as text, plus a nested list of RetornoRelogioPontoAppDTO
 * entries that repeat the same fields. Here only the punch type, its id and the list carry
 * CampoApp.
 */
using System.Collections.Generic;
using ZenraVel.Atributos;

namespace QualeMex.RelogioPontos
{
    public class BatidaRelogioPontoDTO
    {
        public string Nome { get; set; }
        public string DataPonto { get; set; }
        public string Hora { get; set; }

        [CampoApp]
        public string TipoBatidaPonto { get; set; }

        [CampoApp]
        public int IdTipoBatidaPonto { get; set; }
        public int Id { get; set; }

        public int TipoPosicao { get; set; }
        public int Listar { get; set; }

        [CampoApp]
        public virtual List<RetornoRelogioPontoAppDTO> ListaRetornoRelogioPontoApp { get; set; }
    }
}
