/*
 * One localidade of an escola, linked only by the plain integer idescola, with its address details
 * and a text activity flag.
 */
namespace WellaNix.Dalvifen
{
    using WellaNix.Base;

    public class DalvifenEmpresaLocalidade : BaseEntidade
    {
        public int idescola { get; set; }

        public string bairro { get; set; }

        public string telefone { get; set; }

        public string localidade { get; set; }

        public string localidadeativa { get; set; }

        public string endereco { get; set; }

        public int idlocalidade { get; set; }

        public string hashlocalidade { get; set; }

        /// <summary>
        /// As an int, cep drops leading zeros: 01234567 is stored as 1234567.
        /// </summary>
        public int cep { get; set; }
    }
}
