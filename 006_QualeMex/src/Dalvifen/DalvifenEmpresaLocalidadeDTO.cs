/*
 * One location of a school, linked to its parent DalvifenEmpresaDTO through idescola, with
 * address, phone and postal code fields. Its active flag is held as text in localidadeativa.
 */
namespace QualeMex.Dalvifen
{
    public class DalvifenEmpresaLocalidadeDTO : Base.BaseDTO
    {
        public int idescola { get; set; }
        public string bairro { get; set; }
        public string telefone { get; set; }
        public string localidade { get; set; }
        public string localidadeativa { get; set; }
        public string endereco { get; set; }
        public int idlocalidade { get; set; }
        public string hashlocalidade { get; set; }
        public string cep { get; set; }
    }
}
