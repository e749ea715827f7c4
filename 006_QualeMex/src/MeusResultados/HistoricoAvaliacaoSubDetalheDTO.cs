/*
 * A lighter detail entry: Data and IdTipoHistorico are present but unmarked, so only Nome and
 * Descricao carry CampoApp.
 */
using QualeMex.Base;
using Newtonsoft.Json;
using ZenraVel.Atributos;
using System;

namespace QualeMex.MeusResultados
{
    public class HistoricoAvaliacaoSubDetalheDTO
    {
        public DateTime Data { get; set; }
        public int IdTipoHistorico { get; set; }
        [CampoApp]
        public string Nome { get; set; }
        [CampoApp]
        public string Descricao { get; set; }
    }
}
