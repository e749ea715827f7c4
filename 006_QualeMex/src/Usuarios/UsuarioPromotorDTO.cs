/*
 * Lowest level of SelectUsuarioEstruturaDTO, pairing a nullable IdPromotor with its nullable
 * IdSupervisor.
 */
using ZenraVel.Atributos;
using System;

namespace QualeMex.Usuarios
{
    public class UsuarioPromotorDTO
    {
        [CampoApp]
        public Nullable<int> IdPromotor { get; set; }
        [CampoApp]
        public Nullable<int> IdSupervisor { get; set; }
    }
}
