/*
 * Record derived from BaseDTO that holds each foreign id beside its nested object: IdFormulario
 * with Formulario and IdEmpresa with Empresa. TipoCronograma is an int.
 */
using QualeMex.Base;
using QualeMex.Formularios;
using QualeMex.Global;

namespace QualeMex.ServicosFacilities
{
    public class GraficoCronogramaFormularioDTO : BaseDTO
    {
        public string Descricao { get; set; }
        public int IdFormulario { get; set; }
        public FormularioDTO Formulario { get; set; }
        public int IdEmpresa { get; set; }
        public EmpresaDTO Empresa { get; set; }
        public int TipoCronograma { get; set; }
    }
}
