/*
 * A detail entry under a history record. It repeats the record's reference id, date and history
 * type, and adds a name and a description.
 */
using QualeMex.Base;
using Newtonsoft.Json;
using ZenraVel.Atributos;
using System;

namespace QualeMex.MeusResultados
{
    public class HistoricoAvaliacaoDetalheDTO
    {
        [CampoApp]
        public int IdReferencia { get; set; }
        [CampoApp]
        public DateTime Data { get; set; }
        [CampoApp]
        public int IdTipoHistorico { get; set; }
        [CampoApp]
        public string Nome { get; set; }
        [CampoApp]
        public string Descricao { get; set; }
    }
}
