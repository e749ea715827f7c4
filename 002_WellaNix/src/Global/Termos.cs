/*
 * Holds legal texts for the app and the platform as separate strings, plus an optional company
 * link; a null IdEmpresa leaves the row attached to no company.
 */
using WellaNix.Base;
using System.ComponentModel.DataAnnotations.Schema;

namespace WellaNix.Global
{
    public class Termos : BaseEntidade
    {
        public string PoliticaPrivacidadeApp { get; set; }
        public string TermosUsoApp { get; set; }
        public string TermosGeraisApp { get; set; }
        public string TermosCookiesPlataforma { get; set; }
        public string PoliticaPrivacidadePlataforma { get; set; }
        public string TermosUsoPlataforma { get; set; }
        public string LGPDPlataforma { get; set; }
        public int? IdEmpresa { get; set; }
        [ForeignKey("IdEmpresa")]
        public virtual Empresa Empresa { get; set; }
    }
}
