/*
 * A detail line of the user's timeline. Only Nome and Descricao carry CampoApp; Data and the type
 * id do not.
 */
using QualeMex.Base;
using Newtonsoft.Json;
using ZenraVel.Atributos;
using System;

namespace QualeMex.MeusResultados
{
    public class MinhaLinhaTempoDetalheDTO
    {                    
       public DateTime Data { get; set; }
       public int  IdTipoLinhaTempo { get; set; }
       [CampoApp]
       public string  Nome { get; set; }
       [CampoApp]
       public string  Descricao { get; set; }
    }
}
