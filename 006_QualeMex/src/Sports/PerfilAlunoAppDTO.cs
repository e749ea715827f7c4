namespace QualeMex.Sports
{
    using Base;
    using ZenraVel.Atributos;
    ///<summary>
    ///<para>DTO de Perfil Aluno.</para>
    ///</summary>
    public class PerfilAlunoAppDTO : BaseDTO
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
        ///<para>Propriedade Descricao</para>
        ///</summary>
        [CampoApp]
        public string Descricao { get; set; }
    }
}
