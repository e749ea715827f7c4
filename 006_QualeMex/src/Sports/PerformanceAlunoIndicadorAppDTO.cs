namespace QualeMex.Sports
{
    using Base;
    using Global;
    using ZenraVel.Atributos;

    ///<summary>
    ///<para>DTO de Performance Aluno Indicador.</para>
    ///</summary>
    public class PerformanceAlunoIndicadorAppDTO : BaseDTO
    {
        ///<summary>
        ///<para>Propriedade IdAluno.</para>
        ///</summary>
        [CampoApp]
        public int IdAluno { get; set; }

        ///<summary>
        ///<para>Propriedade IdIndicador.</para>
        ///</summary>
        [CampoApp]
        public int IdIndicador { get; set; }

        ///<summary>
        ///<para>Propriedade Indicador.</para>
        ///</summary>
        [CampoApp]
        public string Indicador { get; set; }

        ///<summary>
        ///<para>Propriedade Valor.</para>
        ///</summary>
        [CampoApp]
        public int Valor { get; set; }

        ///<summary>
        ///<para>Propriedade IdTipoQuestionario.</para>
        ///</summary>
        [CampoApp]
        public int? IdTipoQuestionario { get; set; }

        ///<summary>
        ///<para>Propriedade Sulfixo.</para>
        ///</summary>
        [CampoApp]
        public string Sulfixo { get; set; }

        ///<summary>
        ///<para>Propriedade Descricao</para>
        ///</summary>
        [CampoApp]
        public string Descricao { get; set; }
    }
}
