/*
 * Record of IdEmpresa, Mes and Ano ints, each 0 when unset.
 */
namespace QualeMex.Relatorios
{
    public class SelectLicencaPorEmpresaDTO
    {
        public int IdEmpresa { get; set; }
        public int Mes { get; set; }
        public int Ano { get; set; }
    }
}
