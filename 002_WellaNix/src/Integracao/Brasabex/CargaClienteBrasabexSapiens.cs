/*
 * Holds a customer record in which every field is typed as string, including the code and the
 * registration date, so assigning a value does no parsing or date checking.
 */
using WellaNix.Base;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using WellaNix.Global;

namespace WellaNix.Integracao.Brasabex
{
    public class CargaClienteBrasabexSapiens : BaseEntidade
    {
        public string codCli { get; set; }
        public string nomCli { get; set; }
        public string apeCli { get; set; }
        public string insEst { get; set; }
        public string insMun { get; set; }
        public string cgcCpf { get; set; }
        public string endCli { get; set; }
        public string cplEnd { get; set; }
        public string cepCli { get; set; }
        public string baiCli { get; set; }
        public string cidCli { get; set; }
        public string sigUfs { get; set; }
        /// <summary>
        /// Kept as text, so any format check or conversion to a date must happen wherever the value
        /// is read.
        /// </summary>
        public string datCad { get; set; }
    }
}
