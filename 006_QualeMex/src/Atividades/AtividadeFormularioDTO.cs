/*
 * Joins an activity to a form within a process using three ids. AtividadeDTO holds a list of these
 * links.
 */
using QualeMex.Base;
using ZenraVel.Atributos;
using System;

namespace QualeMex.Atividades
{
    public class AtividadeFormularioDTO : BaseDTO
    {
        [CampoApp]
        public Int32 IdAtividade { get; set; }
        [CampoApp]
        public Int32 IdFormulario { get; set; }
        [CampoApp]
        public Int32 IdProcesso { get; set; }
        
    }
}
