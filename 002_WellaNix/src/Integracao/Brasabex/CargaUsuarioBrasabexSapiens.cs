/*
 * Holds a representative as strings: code, name, tax id, address parts, state and superior code.
 */
using WellaNix.Base;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using WellaNix.Global;

namespace WellaNix.Integracao.Brasabex
{
    public class CargaUsuarioBrasabexSapiens : BaseEntidade
    {
        public string codRep { get; set; }
        public string nomRep { get; set; }
        public string cgcCpf { get; set; }
        public string endRep { get; set; }
        public string cplEnd { get; set; }
        public string cepRep { get; set; }
        public string baiRep { get; set; }
        public string cidRep { get; set; }
        public string sigUfs { get; set; }
        /// <summary>
        /// The superior is referenced only by its code as text, with no navigation property; the
        /// same code pair appears in CargaUsuarioSuperiorBrasabexSapiens.
        /// </summary>
        public string repSup { get; set; }
    }
}
