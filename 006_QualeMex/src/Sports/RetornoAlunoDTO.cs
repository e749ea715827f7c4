/*
 * Flat row that combines a student, the student's client link and address, and one guardian with
 * that guardian's own address. Each lookup value appears as an Id plus a text name, and the
 * guardian fields mirror the student's with a Responsavel suffix. It does not derive from BaseDTO
 * and has no nested objects, so every related value sits in its own property.
 */
namespace QualeMex.Sports
{
    public class RetornoAlunoDTO
    {
        public int IdAluno { get; set; }

        public string NomeAluno { get; set; }

        public string CPF { get; set; }

        public string RG { get; set; }

        public string Email { get; set; }

        public string Telefone { get; set; }

        public string DataNascimento { get; set; }

        public string Foto { get; set; }

        public string Login { get; set; }

        public string Senha { get; set; }

        public string NomeCamisa { get; set; }

        public int IdEmpresa { get; set; }

        public int IdSexo { get; set; }

        public string Sexo { get; set; }

        public int IdReligiao { get; set; }

        public string Religiao { get; set; }

        public int IdPeDominante { get; set; }

        public string PeDominante { get; set; }

        public int IdColegio { get; set; }

        public string Colegio { get; set; }

        public int IdTamanhoUniforme { get; set; }

        public string TamanhoUniforme { get; set; }

        /// <summary>
        /// IdConvenio and IdClubePreferencia are nullable, unlike IdSexo or IdReligiao, which read
        /// 0 when absent.
        /// </summary>
        public int? IdConvenio { get; set; }

        public string ConvenioMedico { get; set; }

        public int? IdClubePreferencia { get; set; }

        public string ClubePreferencia { get; set; }

        /// <summary>
        /// IdAlunoCliente and IdAlunoEndereco are link keys separate from IdCliente and IdEndereco;
        /// the row carries both sides of each link.
        /// </summary>
        public int IdAlunoCliente { get; set; }

        public int IdCliente { get; set; }

        public string Cliente { get; set; }

        public int IdAlunoEndereco { get; set; }

        public int IdEndereco { get; set; }

        public string Logradouro { get; set; }

        public string Numero { get; set; }

        public string Complemento { get; set; }

        public string Bairro { get; set; }

        public string CEP { get; set; }

        public int IdCidade { get; set; }

        public int? IdTipoEndereco { get; set; }

        public string Cidade { get; set; }

        public string UF { get; set; }

        /// <summary>
        /// Coordinates are doubles that default to 0.0, so an unset location reads as 0,0 rather
        /// than null.
        /// </summary>
        public double Latitude { get; set; }

        public double Longitude { get; set; }

        public string NomeResponsavel { get; set; }

        public string CPFResponsavel { get; set; }

        public string RGResponsavel { get; set; }

        public string EmailResponsavel { get; set; }

        public string TelefoneResponsavel { get; set; }

        public string DataNascimentoResponsavel { get; set; }

        public string FotoResponsavel { get; set; }

        public string LoginResponsavel { get; set; }

        public string SenhaResponsavel { get; set; }

        public int IdEmpresaResponsavel { get; set; }

        public int IdSexoResponsavel { get; set; }

        public string SexoResponsavel { get; set; }

        public int IdParentescoResponsavel { get; set; }

        public string ParentescoResponsavel { get; set; }

        public int IdResponsavelEndereco { get; set; }

        public int IdEnderecoResponsavel { get; set; }

        public string LogradouroResponsavel { get; set; }

        public string NumeroResponsavel { get; set; }

        public string ComplementoResponsavel { get; set; }

        public string BairroResponsavel { get; set; }

        /// <summary>
        /// Backing storage for CEPResponsavel below; both names read and write this one value.
        /// </summary>
        public string CEResponsavelP { get; set; }

        /// <summary>
        /// Forwards to CEResponsavelP in both directions, so setting either name changes what the
        /// other returns.
        /// </summary>
        public string CEPResponsavel { get => CEResponsavelP; set => CEResponsavelP = value; }

        public int IdCidadeResponsavel { get; set; }

        /// <summary>
        /// Nullable like IdTipoEndereco, while IdCidadeResponsavel defaults to 0.
        /// </summary>
        public int? IdTipoEnderecoResponsavel { get; set; }

        public string CidadeResponsavel { get; set; }

        public string UFResponsavel { get; set; }

        /// <summary>
        /// Like the student's coordinates, these default to 0.0 instead of null when unset.
        /// </summary>
        public double LatitudeResponsavel { get; set; }

        public double LongitudeResponsavel { get; set; }
    }
}
