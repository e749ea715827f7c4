/*
 * One email recipient: user id, display name, email address and job title.
 */
namespace QualeMex.Global
{
    public class EmailDestinatarioDTO
    {
        public int IdUsuario { get; set; }
        public string Usuario { get; set; }
        public string Email { get; set; }
        public string Cargo { get; set; }
    }
}
