/*
 * Route entry for a client and user, with an int array of weekday ids, a ReplicarRoteiro value
 * held as int, and an Ordem position.
 */
namespace QualeMex.Roteiro
{
    public class RoteiroDTO : QualeMex.Base.BaseDTO
    {

        public int[] IdDiaSemana { get; set; }
        public int IdCliente { get; set; }
        public int IdUsuarioCliente { get; set; }
        public int IdEmpresa { get; set; }
        public int IdUsuario { get; set; }
        public int ReplicarRoteiro { get; set; }
        public int Ordem { get; set; }
    }
}
