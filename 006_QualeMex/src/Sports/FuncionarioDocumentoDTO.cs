namespace QualeMex.Sports
{
    using Base;
    ///<summary>
    ///<para>DTO da entidade de Documento dos Funcionarios.</para>
    ///</summary>
    public class FuncionarioDocumentoDTO : BaseDTO
    {
        ///<summary>
        ///<para>Propriedade IdFuncionario</para>
        ///</summary>
        public int IdFuncionario { get; set; }

        ///<summary>
        ///<para>Propriedade Usuario</para>
        ///</summary>
        public FuncionarioDTO Usuario { get; set; }

        ///<summary>
        ///<para>Propriedade IdDocumento</para>
        ///</summary>
        public int IdDocumento { get; set; }

        ///<summary>
        ///<para>Propriedade Documento</para>
        ///</summary>
        public DocumentoDTO Documento { get; set; }
    }
}
