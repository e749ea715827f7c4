/*
 * Single row of five nullable ids, one per level from IdDiretor down to IdPromotor; any level can
 * be null.
 */
using ZenraVel.Atributos;
using System;

namespace QualeMex.Usuarios
{
    public class RetornoSelectUsuarioEstruturaDTO
    {
        public Nullable<int> IdDiretor { get; set; }
        public Nullable<int> IdGerenteRegional { get; set; }
        public Nullable<int> IdGerenteFilial { get; set; }
        public Nullable<int> IdSupervisor { get; set; }
        public Nullable<int> IdPromotor { get; set; }
    }
}
