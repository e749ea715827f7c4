/*
 * Bundles a user's verba ids, two totals and detail lines, with every property marked CampoApp.
 */
using System.Collections.Generic;
using ZenraVel.Atributos;

namespace QualeMex.Pedidos
{
    public class VerbaAppDTO
    {
        [CampoApp]
        public int IdVerba { get; set; }
        [CampoApp]
        public int IdVerbaDiaria { get; set; }
        [CampoApp]
        public int IdUsuario { get; set; }
        [CampoApp]
        public string Usuario { get; set; }
        [CampoApp]
        public int IdTipoCargo { get; set; }
        /// <summary>
        /// VerbaTotal and VerbaComprometida are stored separately; nothing here derives a
        /// remainder.
        /// </summary>
        [CampoApp]
        public decimal VerbaTotal { get; set; }
        [CampoApp]
        public decimal VerbaComprometida { get; set; }
        /// <summary>
        /// Declared virtual, so a subclass may override it; null until assigned.
        /// </summary>
        [CampoApp]
        public virtual List<VerbaDetalheAppDTO> ListaVerbaDetalhe { get; set; }
    }
}
