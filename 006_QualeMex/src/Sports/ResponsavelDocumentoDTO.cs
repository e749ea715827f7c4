namespace QualeMex.Sports
{
    using Base;

    ///<summary>
    ///<para>DTO da entidade de Documento dos Responsaveis.</para>
    ///</summary>
    public class ResponsavelDocumentoDTO : BaseDTO
    {
        ///<summary>
        ///<para>Propriedade IdResponsavel</para>
        ///</summary>
        public int IdResponsavel { get; set; }

        ///<summary>
        ///<para>Propriedade Responsavel</para>
        ///</summary>
        public ResponsavelDTO Responsavel { get; set; }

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
