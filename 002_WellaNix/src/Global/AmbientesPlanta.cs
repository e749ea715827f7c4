using WellaNix.Base;

namespace WellaNix.Global
{
    /// <summary>
    /// A room placed on a company's floor plan, as the SelectAmbientesPlanta procedure returns it;
    /// not an entity set of the context.
    /// </summary>
    public class AmbientesPlanta : BaseEntidade
    {
        public int Top { get; set; }
        public int Left { get; set; }
        public int IdLocalizacaoFacilities { get; set; }
        public int IdAmbienteLocalizacaoFacilities { get; set; }
        public int IdEmpresa { get; set; }
        public string Status { get; set; }
    }
}
