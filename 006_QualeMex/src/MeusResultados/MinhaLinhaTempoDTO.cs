/*
 * An entry in the current user's own timeline: a feature type, an optional sub-feature, a name and
 * a date, plus a list of detail lines.
 */
using System;
using System.Collections.Generic;
using QualeMex.Base;
using Newtonsoft.Json;
using ZenraVel.Atributos;

namespace QualeMex.MeusResultados
{
    public class MinhaLinhaTempoDTO
    {
        /// <summary>
        /// IdAvaliacao is the only property here without CampoApp.
        /// </summary>
        public int IdAvaliacao { get; set; }
        [CampoApp]
        public int IdTipoFuncionalidade { get; set; }
        [CampoApp]
        public int? IdSubFuncionalidade { get; set; }
        [CampoApp]
        public string Nome { get; set; }
        [CampoApp]
        public DateTime Data { get; set; }
        [CampoApp]
        public List<MinhaLinhaTempoDetalheDTO> ListaMinhaLinhaTempoDetalhe { get; set; }

    }
}
