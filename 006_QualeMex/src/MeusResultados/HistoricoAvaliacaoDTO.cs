/*
 * One history entry for an evaluation: a reference id, name, date, note and history type, plus a
 * list of detail entries.
 */
using System;
using System.Collections.Generic;
using QualeMex.Base;
using Newtonsoft.Json;
using ZenraVel.Atributos;

namespace QualeMex.MeusResultados
{
    public class HistoricoAvaliacaoDTO
    {
        [CampoApp]
        public int IdReferencia { get; set; }
        [CampoApp]
        public string Nome { get; set; }      
        [CampoApp]
        public DateTime Data { get; set; }
        [CampoApp]
        public string Observacao { get; set; }       
        [CampoApp]
        public int IdTipoHistorico { get; set; }
        /// <summary>
        /// IdCliente and IdUsuario are nullable, so an entry can be tied to a client, a user or
        /// neither without falling back on zero.
        /// </summary>
        [CampoApp]
        public int? IdCliente { get; set; }
        [CampoApp]
        public int? IdUsuario { get; set; }
        [CampoApp]
        public List<HistoricoAvaliacaoDetalheDTO> ListaHistoricoAvaliacaoDetalhe { get; set; }      

    }
}
