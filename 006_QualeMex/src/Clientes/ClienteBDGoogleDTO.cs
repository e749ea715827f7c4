/*
 * Three nested classes describe a place as a name plus geometry.location with lat and lng. The
 * lowercase names match lowercase keys when bound by name.
 */
using QualeMex.Global;

using System.ComponentModel.DataAnnotations;

namespace QualeMex.Clientes
{
    public class ClienteBDGoogleDTO
    {
        public string name { get; set; }

        public ClienteBDGoogleGeometryDTO geometry { get; set; }

    }

    public class ClienteBDGoogleGeometryDTO
    {
        public ClienteBDGoogleGeometryLocationDTO location { get; set; }
    }

    public class ClienteBDGoogleGeometryLocationDTO
    {
        public double lat { get; set; }
        public double lng { get; set; }
    }
}
