/*
 * Two records form a report: a header and its rows. RelatorioProgressoCursoPDFDTO holds the
 * employee fields once and lists RelatorioProgressoCursoPDFDetalheDTO entries, each holding Curso
 * through DataRealizacao.
 */
using System; 
using System.Collections.Generic;

namespace QualeMex.Relatorios
{
    public class RelatorioProgressoCursoPDFDTO
    {
        public string Periodo { get; set; }
        public string Empregado { get; set; }
        public string Cargo { get; set; }
        public string CPF { get; set; }
        public string PIS { get; set; }
        public string Matricula { get; set; }
        public string DataAdmissao { get; set; }
        public string Setor { get; set; }
        public string SetorCNPJ { get; set; }
        public string CarteiraTrabalho { get; set; }
        public string Serie { get; set; }
        public string CentroCusto { get; set; }
        public string HorarioTrabalho { get; set; }
        /// <summary>
        /// The list has no initializer, so it is null on a new instance. Code that adds rows must
        /// create the list first.
        /// </summary>
        public List<RelatorioProgressoCursoPDFDetalheDTO> ListaRelatorioProgressoCursoPDFDetalhe { get; set; }
    }

    public class RelatorioProgressoCursoPDFDetalheDTO
    {
        public string Curso { get; set; }
        public string Modulo { get; set; }
        public string Etapa { get; set; }
        public string TipoEtapa { get; set; }
        public string Status { get; set; }
        public string Questionario { get; set; }
        public string Resposta { get; set; }
        public string Nota { get; set; }
        /// <summary>
        /// DataRealizacao is a DateTime that cannot be null, so a row where it is never set reads
        /// as DateTime.MinValue.
        /// </summary>
        public DateTime DataRealizacao { get; set; }
    }
}
