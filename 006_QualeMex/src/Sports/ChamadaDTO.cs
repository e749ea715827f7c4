namespace QualeMex.Sports
{
    using System.Collections.Generic;
    using Base;
    using ZenraVel.Atributos;

    ///<summary>
    ///<para>DTO de Chamada.</para>
    ///</summary>
    public class ChamadaDTO : BaseDTO
    {
        ///<summary>Propriedade IdCheckFuncionalidade .</summary>
        [CampoApp]
        public int IdCheckFuncionalidade { get; set; }

        ///<summary>Propriedade IdDiretoria .</summary>
        [CampoApp]
        public int IdDiretoria { get; set; }

        ///<summary>Propriedade IdRegional .</summary>
        [CampoApp]
        public int IdRegional { get; set; }

        ///<summary>Propriedade IdFilial .</summary>
        [CampoApp]
        public int IdFilial { get;  set; }

        ///<summary>Propriedade IdUsuario .</summary>
        [CampoApp]
        public int IdUsuario { get; set; }
        
        ///<summary>Propriedade IdTurma .</summary>
        [CampoApp]
        public int? IdTurma { get; set; }
        
        ///<summary>Propriedade IdQuadra .</summary>
        [CampoApp]
        public int IdQuadra { get; set; }
        
        ///<summary>Propriedade IdAgendaSports .</summary>
        [CampoApp]
        public int IdAgendaSports { get; set; }
        
        ///<summary>Propriedade IdCliente .</summary>
        [CampoApp]
        public int IdCliente { get; set; }

        ///<summary>Propriedade DataEnvio .</summary>
        [CampoApp]
        public string DataEnvio { get; set; }

        ///<summary>Propriedade DataRealizacao .</summary>
        [CampoApp]
        public string DataRealizacao { get; set; }

        ///<summary>Propriedade GUID .</summary>
        [CampoApp]
        public string GUID { get; set; }

        ///<summary>Propriedade GUIDCheckFuncionalidade .</summary>
        [CampoApp]
        public string GUIDCheckFuncionalidade { get; set; }

        ///<summary>Propriedade ChamadaAluno .</summary>
        [CampoApp]
        public List<ChamadaAlunoDTO> ListaChamadaAluno { get; set; }
        
    }
}
