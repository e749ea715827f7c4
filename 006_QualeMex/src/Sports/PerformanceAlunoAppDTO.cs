namespace QualeMex.Sports
{
    using System.Collections.Generic;
    using Base;
    using Global;
    using ZenraVel.Atributos;
    ///<summary>
    ///<para>DTO de Performance Aluno.</para>
    ///</summary>
    public class PerformanceAlunoAppDTO : BaseDTO
    {

        ///<summary>
        ///<para>Propriedade IdAluno.</para>
        ///</summary>
        [CampoApp]
        public int IdAluno { get; set; }

        ///<summary>
        ///<para>Propriedade Nome.</para>
        ///</summary>
        [CampoApp]
        public string Nome { get; set; }

        ///<summary>
        ///<para>Propriedade Foto.</para>
        ///</summary>
        [CampoApp]
        public string Foto { get; set; }

        ///<summary>
        ///<para>Propriedade Turma.</para>
        ///</summary>
        [CampoApp]
        public string Turma { get; set; }

        ///<summary>
        ///<para>Propriedade Idade.</para>
        ///</summary>
        [CampoApp]
        public string Idade { get; set; }

        ///<summary>Propriedade Perfil .</summary>
        [CampoApp]
        public virtual List<PerfilAlunoAppDTO> ListaPerfilAlunoApp { get; set; }  = new List<PerfilAlunoAppDTO>();

        ///<summary>Propriedade PerformancePorAluno .</summary>
        [CampoApp]
        public virtual List<PerformanceAlunoIndicadorAppDTO> ListaPerformanceAlunoIndicador { get; set; } = new List<PerformanceAlunoIndicadorAppDTO>();

        ///<summary>Propriedade ObservacoesMedicas .</summary>
        [CampoApp]
        public virtual List<ObservacoesMedicasAppDTO> ListaObservacoesMedicas { get; set; } = new List<ObservacoesMedicasAppDTO>();

        ///<summary>Propriedade TipoTabPerformance .</summary>
        [CampoApp]
        public virtual List<TipoTabPerformanceDTO> ListaTipoTabPerformance { get; set; } = new List<TipoTabPerformanceDTO>();
    }
}
