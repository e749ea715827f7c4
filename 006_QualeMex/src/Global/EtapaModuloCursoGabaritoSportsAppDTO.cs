/*
 * Four answer-key types: two summaries holding total, correct count, PortentagemAcertos as a
 * decimal and a detail list, and two detail rows. The Sports pair adds text for the question, the
 * chosen criterion and the correct criterion; the other pair carries ids only. Correta is stored
 * as sent, not derived by comparing IdCriterio with IdCriterioCorreto.
 */
using QualeMex.Base;
using ZenraVel.Atributos;
using System.Collections.Generic;

namespace QualeMex.Global
{
    public class EtapaModuloCursoGabaritoSportsAppDTO : BaseDTO
    {
        [CampoApp]
        public int QtdeTotal { get; set; }
        [CampoApp]
        public int QtdeAcertos { get; set; }
        /// <summary>
        /// Held apart from the counts, so QtdeAcertos 3 and QtdeTotal 4 do not set it; whoever
        /// fills it picks the scale, such as 75 or 0.75.
        /// </summary>
        [CampoApp]
        public decimal PortentagemAcertos { get; set; }

        [CampoApp]
        public List<EtapaModuloCursoGabaritoDetalheSportsAppDTO> ListaEtapaModuloCursoGabaritoDetalhe { get; set; }
    }

    public class EtapaModuloCursoGabaritoDetalheSportsAppDTO : BaseDTO
    {
        [CampoApp]
        public int IdQuestionario { get; set; }
        [CampoApp]
        public string Questionario { get; set; }
        [CampoApp]
        public string Criterio { get; set; }
        [CampoApp]
        public int IdCriterio { get; set; }
        [CampoApp]
        public int IdCriterioCorreto { get; set; }
        [CampoApp]
        public string CriterioCorreto { get; set; }
        [CampoApp]
        public bool Correta { get; set; }
    }

    /// <summary>
    /// Id-only detail row, listed by EtapaModuloCursoGabaritoAppDTO.
    /// </summary>
    public class EtapaModuloCursoGabaritoDetalheAppDTO : BaseDTO
    {
        [CampoApp]
        public int IdQuestionario { get; set; }
        [CampoApp]
        public int IdCriterio { get; set; }
        [CampoApp]
        public int IdCriterioCorreto { get; set; }
        [CampoApp]
        public bool Correta { get; set; }
    }

    public class EtapaModuloCursoGabaritoAppDTO : BaseDTO
    {
        [CampoApp]
        public int QtdeTotal { get; set; }
        [CampoApp]
        public int QtdeAcertos { get; set; }
        [CampoApp]
        public decimal PortentagemAcertos { get; set; }

        [CampoApp]
        public List<EtapaModuloCursoGabaritoDetalheAppDTO> ListaEtapaModuloCursoGabaritoDetalhe { get; set; }
    }
}
