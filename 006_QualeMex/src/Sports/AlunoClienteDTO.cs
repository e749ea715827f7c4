/*
 * Links a student to a client by their ids, and can also carry the full client object.
 */
using QualeMex.Base;
using QualeMex.Clientes;
using QualeMex.Sports;
using Newtonsoft.Json;
using ZenraVel.Atributos;

namespace QualeMex.Sports
{
    public class AlunoClienteDTO : BaseDTO
    {
        public int IdCliente { get; set; }
        public int IdAluno { get; set; }
        public ClienteDTO Cliente { get; set; }
    }
}
