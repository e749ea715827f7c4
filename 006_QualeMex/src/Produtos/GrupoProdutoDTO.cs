/*
 * Product group with a name, tied to an EmpresaDTO and a BandeiraDTO, each held as both an id and
 * an object.
 */
using ZenraVel.Atributos;

namespace QualeMex.Produtos
{
    public class GrupoProdutoDTO : QualeMex.Base.BaseDTO
    {

        public string Nome { get; set; }
      
        public int IdEmpresa { get; set; }
        public QualeMex.Global.EmpresaDTO Empresa { get; set; }

        public int IdBandeira { get; set; }
        public QualeMex.Global.BandeiraDTO Bandeira { get; set; }
    }
}
