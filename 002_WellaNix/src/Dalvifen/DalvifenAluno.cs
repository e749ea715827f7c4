/*
 * Flat record of one aluno that holds escola, localidade and responsavel data in a single row.
 * Every link to those records is a plain integer id with no navigation property, so matching rows
 * means comparing values.
 */
namespace WellaNix.Dalvifen
{
    using WellaNix.Base;

    public class DalvifenAluno : BaseEntidade
    {
        public string escola { get; set; }

        public string hashescola { get; set; }

        public string telefone { get; set; }

        public string celular { get; set; }

        public int idescola { get; set; }

        public string sexo { get; set; }

        public string responsavel { get; set; }

        public string uf { get; set; }

        public string bairro { get; set; }

        public string rg { get; set; }

        public string localidade { get; set; }

        public int idaluno { get; set; }

        /// <summary>
        /// nascimento and vigencia are strings, so comparing or sorting them is textual rather than
        /// chronological.
        /// </summary>
        public string nascimento { get; set; }

        public string cpf { get; set; }

        public string vigencia { get; set; }

        public string endereco { get; set; }

        public int idlocalidade { get; set; }

        public int idresponsavel { get; set; }

        public string aluno { get; set; }

        public string cidade { get; set; }

        public string hashlocalidade { get; set; }
    }
}
