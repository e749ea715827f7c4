/*
 * Holds one audit entry: the Antes and Depois strings around a change, plus the ids of the user,
 * company and functionality involved.
 */
using QualeMex.Base;
using ZenraVel.Atributos;
using System;

namespace QualeMex.Auditorias
{
    public class AuditoriaDTO : BaseDTO
    {

        public String Antes { get; set; }

        public String Depois { get; set; }

        public Int32 IdUsuario { get; set; }

        public Int32 IdEmpresa { get; set; }

        public Int32 IdFuncionalidade { get; set; }

    }
}
