/*
 * Holds one check-in row pairing a client's location with the executor's check-in and check-out
 * positions and the user's, plus two distances and Raio; every value, coordinates included, is a
 * string and no property carries CampoApp.
 */
using ZenraVel.Atributos;

namespace QualeMex.Relatorios
{
    #region CheckInPDVDTO
    public class CheckInPDVDTO
    {
        #region Propriedades
        public string Cliente
        {
            get;
            set;
        }

        public string ClienteCodigo
        {
            get;
            set;
        }

        /// <summary>
        /// Coordinates are text, and double.Parse follows the current culture, so a comma or dot
        /// decimal separator can change or break the parsed value unless
        /// CultureInfo.InvariantCulture or the matching culture is passed.
        /// </summary>
        public string ClienteLatitude
        {
            get;
            set;
        }

        public string ClienteLongitude
        {
            get;
            set;
        }

        public string ClienteEndereco
        {
            get;
            set;
        }


        public string Executor
        {
            get;
            set;
        }

        public string ExecutorCodigo
        {
            get;
            set;
        }

        public string ExecutorLatitudeIn
        {
            get;
            set;
        }

        public string ExecutorLongitudeIn
        {
            get;
            set;
        }

        public string ExecutorLatitudeOut
        {
            get;
            set;
        }

        public string ExecutorLongitudeOut
        {
            get;
            set;
        }

        /// <summary>
        /// DistanciaIn, DistanciaOut and Raio are strings too, so checking a distance against Raio
        /// means parsing both first.
        /// </summary>
        public string DistanciaIn
        {
            get;
            set;
        }

        public string DistanciaOut
        {
            get;
            set;
        }

        public string UsuarioLatitude
        {
            get;
            set;
        }

        public string UsuarioLongitude
        {
            get;
            set;
        }

        public string Raio
        {
            get;
            set;
        }
        #endregion Propriedades
    }
    #endregion CheckInPDVDTO
}
