namespace QualeMex.Sports
{
    using Base;

    ///<summary>
    ///<para>DTO de Chamada.</para>
    ///</summary>
    public class ChamadaAppDTO
    {
        ///<summary>Propriedade IdCheckFuncionalidade .</summary>
        public int IdCheckFuncionalidade { get; set; }

        ///<summary>Propriedade IdDiretoria .</summary>
        public int IdDiretoria { get; set; }

        ///<summary>Propriedade IdRegional .</summary>
        public int IdRegional { get; set; }

        ///<summary>Propriedade IdFilial .</summary>
        public int IdFilial { get;  set; }

        ///<summary>Propriedade IdUsuario .</summary>
        public int IdUsuario { get; set; }
        
        ///<summary>Propriedade IdTurma .</summary>
        public int? IdTurma { get; set; }
        
        ///<summary>Propriedade IdCliente .</summary>
        public int IdCliente { get; set; }
        
        ///<summary>Propriedade IdQuadra .</summary>
        public int IdQuadra { get; set; }

        ///<summary>Propriedade DataEnvio .</summary>
        public string DataEnvio { get; set; }

        ///<summary>Propriedade DataRealizacao .</summary>
        public string DataRealizacao { get; set; }

        ///<summary>Propriedade GUID .</summary>
        public string GUID { get; set; }

        ///<summary>Propriedade GUIDCheckFuncionalidade .</summary>
        public string GUIDCheckFuncionalidade { get; set; }
        
        ///<summary>Propriedade IdChamadaAluno .</summary>
        public int IdChamadaAluno { get; set; }

        ///<summary>Propriedade IdChamada .</summary>
        public int IdChamada { get; set; }

        ///<summary>Propriedade IdAluno .</summary>
        public int IdAluno { get; set; }

        ///<summary>Propriedade Presente .</summary>
        public bool Presente { get; set; }

        ///<summary>Propriedade Ausente .</summary>
        public bool Ausente { get; set; }

        ///<summary>Propriedade GUIDChamadaAluno .</summary>
        public string GUIDChamadaAluno { get; set; }
        
    }
}
