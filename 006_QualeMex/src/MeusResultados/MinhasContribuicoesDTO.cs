/*
 * One contribution by the user: its type id, name, note and date, all four marked with CampoApp.
 */
using QualeMex.Base;
using Newtonsoft.Json;
using ZenraVel.Atributos;
using System;

namespace QualeMex.MeusResultados
{
    public class MinhasContribuicoesDTO
    {       
       [CampoApp]
       public int IdTipoContribuicao { get; set; }
       [CampoApp]
       public string Nome { get; set; }
       [CampoApp]
       public string Observacao { get; set; }
       [CampoApp]
       public DateTime Data { get; set; }
    }
}
