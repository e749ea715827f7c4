/*
 * A flat punch entry whose name, date, time and type fields carry CampoApp, while Id, TipoPosicao
 * and Listar do not. BatidaRelogioPontoDTO holds a list of these.
 */
using ZenraVel.Atributos;

namespace QualeMex.RelogioPontos
{
    public class RetornoRelogioPontoAppDTO
    {
        [CampoApp]
        public string Nome { get; set; }

        [CampoApp]
        public string DataPonto { get; set; }

        [CampoApp]
        public string Hora { get; set; }

        [CampoApp]
        public string TipoBatidaPonto { get; set; }

        [CampoApp]
        public int IdTipoBatidaPonto { get; set; }

        public int Id { get; set; }

        public int TipoPosicao { get; set; }

        public int Listar { get; set; }
    }
}
