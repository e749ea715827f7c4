/*
 * Flat record, all strings except the int IdEmpresa, carrying a person's CPF, code, name and
 * cargo, the same three for a superior, four Codigo_ fields and a full address.
 */
namespace QualeMex.Usuarios
{
    public class CargaUsuarioDTO
    {
        public int IdEmpresa { get; set; }
        public string CPF { get; set; }
        public string Codigo { get; set; }
        public string Nome { get; set; }
        public string Cargo { get; set; }
        /// <summary>
        /// The superior appears only as CPF, name and cargo strings; this record holds no numeric
        /// id for it.
        /// </summary>
        public string CPF_Superior { get; set; }
        public string Nome_Superior { get; set; }
        public string Cargo_Superior { get; set; }
        public string Codigo_Diretoria { get; set; }
        public string Codigo_Regional { get; set; }
        public string Codigo_Filial { get; set; }
        public string Codigo_Canal { get; set; }
        public string CEP { get; set; }
        public string Logradouro { get; set; }
        public string Numero { get; set; }
        public string Complemento { get; set; }
        public string Bairro { get; set; }
        public string Cidade { get; set; }
        public string UF { get; set; }
    }
}
