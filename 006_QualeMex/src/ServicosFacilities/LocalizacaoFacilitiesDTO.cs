/*
 * Record derived from BaseDTO with a Descricao, an IdEmpresa and a virtual EmpresaDTO that a
 * subclass may override.
 */
using QualeMex.Base;
using QualeMex.Global;
using System.ComponentModel.DataAnnotations;

namespace QualeMex.ServicosFacilities
{
    public class LocalizacaoFacilitiesDTO : BaseDTO
    {
        public string Descricao { get; set; }
        public int IdEmpresa { get; set; }
        public virtual EmpresaDTO Empresa { get; set; }
    }
}
