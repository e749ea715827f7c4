/*
 * Flat version of RelatorioProgressoCursoPDFDTO. Its first thirteen members match that header
 * exactly, so each instance holds the header values again.
 */
using System;

namespace QualeMex.Relatorios
{
    public class RetornoRelatorioProgressoCursoPDFDTO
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
        /// From Curso onward the members match RelatorioProgressoCursoPDFDetalheDTO in name and
        /// type, so each one copies across with a plain assignment.
        /// </summary>
        public string Curso { get; set; }
        public string Modulo { get; set; }
        public string Etapa { get; set; }
        public string TipoEtapa { get; set; }
        public string Status { get; set; }
        public string Questionario { get; set; }
        public string Resposta { get; set; }
        public string Nota { get; set; }
        public DateTime DataRealizacao { get; set; }
    }
}
