/*
 * Holds a pair of string codes, a representative and its superior, with no foreign keys declared.
 */
using WellaNix.Base;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using WellaNix.Global;
using WellaNix.Usuarios;

namespace WellaNix.Integracao.Brasabex
{
    public class CargaUsuarioSuperiorBrasabexSapiens : Base.BaseEntidade
    {
        public string codRep { get; set; }
        public string repSup { get; set; }
    }
}
