/*
 * Record of a tab, holding IdTipoStatusTarefa, Nome and Cor, all marked CampoApp.
 */
using ZenraVel.Atributos;

namespace QualeMex.ServicosFacilities
{
    public class TabsStatusTarefaDTO
    {
        [CampoApp]
        public int IdTipoStatusTarefa { get; set; }
        [CampoApp]
        public string Nome { get; set; }    
        [CampoApp]
        public string Cor { get; set; }
    }
}
