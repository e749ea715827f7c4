/*
 * Plain record that identifies one user by an int Id, with Nome, CPF and Loja as strings.
 */
using ZenraVel.Atributos;

namespace QualeMex.Relatorios
{
    public class DashSydezoUsuarioDTO
    {
        public int Id { get; set; }
        public string Nome { get; set; }
        public string CPF { get; set; }
        public string Loja { get; set; }        
    }
}
