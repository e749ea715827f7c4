/*
 * String-only record on BaseDTO pairing a client's coordinates and address with an executor's
 * check-in and check-out coordinates, the in and out distances, the user's position and a Raio.
 */
namespace QualeMex.Global
{
    public class CheckFuncionalidadeClienteDTO : QualeMex.Base.BaseDTO
    {
        public string Cliente { get; set; }
        public string ClienteLatitude { get; set; }
        public string ClienteLongitude { get; set; }
        public string ClienteEndereco { get; set; }
        public string Executor { get; set; }
        public string ExecutorLatitudeIn { get; set; }
        public string ExecutorLongitudeIn { get; set; }
        public string ExecutorLatitudeOut { get; set; }
        public string ExecutorLongitudeOut { get; set; }
        /// <summary>
        /// Distances and Raio are text, so comparing a distance with Raio needs parsing first.
        /// </summary>
        public string DistanciaIn { get; set; }
        public string DistanciaOut { get; set; }
        public string UsuarioLatitude { get; set; }
        public string UsuarioLongitude { get; set; }
        public string Raio { get; set; }

    }
}
