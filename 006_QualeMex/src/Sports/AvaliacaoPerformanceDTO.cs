/*
 * Top of a three-level tree: this evaluation holds AvaliacaoPerformanceAlunoDTO items, and each of
 * those holds AvaliacaoPerformanceAlunoIndicadorDTO values. Organisational integer keys locate the
 * evaluation, and the GUID fields give string identities alongside them.
 */
namespace QualeMex.Sports
{
    using System.Collections.Generic;
    using Base;
    using ZenraVel.Atributos;

    public class AvaliacaoPerformanceDTO : BaseDTO
    {
        [CampoApp]
        public int IdCheckFuncionalidade { get; set; }

        /// <summary>
        /// IdEmpresa and IdTurma are nullable; the other integer keys read 0 when unset.
        /// </summary>
        [CampoApp]
        public int? IdEmpresa { get; set; }

        [CampoApp]
        public int IdDiretoria { get; set; }

        [CampoApp]
        public int IdRegional { get; set; }

        [CampoApp]
        public int IdFilial { get; set; }

        [CampoApp]
        public int IdUsuario { get; set; }

        [CampoApp]
        public int? IdTurma { get; set; }

        [CampoApp]
        public int IdQuadra { get; set; }

        [CampoApp]
        public int IdCliente { get; set; }

        /// <summary>
        /// Dates are kept as strings, so their format is whatever sender and reader agree on;
        /// nothing here parses them.
        /// </summary>
        [CampoApp]
        public string DataEnvio { get; set; }

        [CampoApp]
        public string DataRealizacao { get; set; }

        [CampoApp]
        public string GUID { get; set; }

        [CampoApp]
        public string GUIDCheckFuncionalidade { get; set; }
        
        [CampoApp]
        public List<AvaliacaoPerformanceAlunoDTO> ListaAvaliacaoPerformanceAluno { get; set; }
    }
}
