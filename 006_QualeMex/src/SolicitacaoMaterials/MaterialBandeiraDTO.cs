/*
 * Link between a material and a Bandeira; the two ids carry CampoApp, while the virtual navigation
 * objects do not.
 */
using ZenraVel.Atributos;

namespace QualeMex.SolicitacaoMaterials
{
    public class MaterialBandeiraDTO : QualeMex.Base.BaseDTO
    {
        [CampoApp]
        public int IdMaterial { get; set; }
        public virtual MaterialDTO Material { get; set; }
        [CampoApp]
        public int IdBandeira { get; set; }
        public virtual QualeMex.Global.BandeiraDTO Bandeira { get; set; }
    }
}
