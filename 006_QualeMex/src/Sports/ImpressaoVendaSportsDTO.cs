/*
 * Flattened values about a sale contract: school, student, guardian, address, date parts and
 * product, almost all as ready-made strings. ValorMatricula is the only numeric field.
 */
namespace QualeMex.Sports
{
    using Base;

    public class ImpressaoVendaSportsDTO : BaseDTO
    {
        public string RazaoSocial { get; set; }

        public string NomeFantasia { get; set; }

        public string CNPJ { get; set; }

        public string EnderecoEscola { get; set; }

        public string Aluno { get; set; }

        public string Responsavel { get; set; }

        public string CPFResponsavel { get; set; }

        public string RGResponsavel { get; set; }

        public string EnderecoResponsavel { get; set; }

        public string Cidade { get; set; }

        public string UF { get; set; }

        /// <summary>
        /// Day, month and year are separate strings, so a reader must recombine them, while
        /// DataVencimento and DataContrato stay whole strings.
        /// </summary>
        public string Dia { get; set; }

        public string Mes { get; set; }

        public string Ano { get; set; }

        public string DataNascimentoAluno { get; set; }

        public string TelefoneResponsavel { get; set; }

        public string EmailResponsavel { get; set; }

        public string CidadeResponsavel { get; set; }

        public string CepResponsavel { get; set; }

        public string UfResponsavel { get; set; }

        /// <summary>
        /// A decimal keeps money exact; for example, 150.10 is stored without binary rounding.
        /// </summary>
        public decimal ValorMatricula { get; set; }

        public string DataVencimento { get; set; }

        public string DataContrato { get; set; }

        public string Produto { get; set; }
    }
}
