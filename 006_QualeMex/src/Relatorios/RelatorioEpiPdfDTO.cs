/*
 * Each instance holds the full employee and sector fields next to a single Material and Qtde, so a
 * list of several items repeats them on every item.
 */
namespace QualeMex.Relatorios
{
    public class RelatorioEpiPdfDTO
    {
        public string Setor { get; set; }
        public string SetorCNPJ { get; set; }
        public string CPF { get; set; }
        public string PIS { get; set; }
        public string Matricula { get; set; }
        public string CarteiraTrabalho { get; set; }
        public string Empregado { get; set; }
        public string DataAdmissao { get; set; }
        public string Cargo { get; set; }
        public string CA { get; set; }
        public string Material { get; set; }
        public int Qtde { get; set; }
        public string Status { get; set; }
        /// <summary>
        /// Data and DataAdmissao are strings, so their format is set by whoever fills them.
        /// </summary>
        public string Data { get; set; }
        public string Assinatura { get; set; }
        public string SetorEndereco { get; set; }
    }
}
