namespace QualeMex.Sports
{
    using Base;
    using ZenraVel.Atributos;
    ///<summary>
    ///<para>DTO de Observacoes Medicas.</para>
    ///</summary>
    public class ObservacoesMedicasAppDTO : BaseDTO
    {

        ///<summary>
        ///<para>Propriedade IdAluno.</para>
        ///</summary>
        [CampoApp]
        public int IdAluno { get; set; }

        ///<summary>
        ///<para>Propriedade Descricao</para>
        ///</summary>
        [CampoApp]
        public string Descricao { get; set; }

        ///<summary>
        ///<para>Propriedade Doenca</para>
        ///</summary>
        [CampoApp]
        public string Doenca { get; set; }
    
    }
}
