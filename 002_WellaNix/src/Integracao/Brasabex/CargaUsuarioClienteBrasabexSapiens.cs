/*
 * Holds a representative-to-customer link as two string codes, codRep and codCli.
 */
using System.ComponentModel.DataAnnotations.Schema;
using WellaNix.Global;

namespace WellaNix.Integracao.Brasabex
{
    public class CargaUsuarioClienteBrasabexSapiens : Base.BaseEntidade
    {
        public string codRep { get; set; }
        public string codCli { get; set; }
    }
}
