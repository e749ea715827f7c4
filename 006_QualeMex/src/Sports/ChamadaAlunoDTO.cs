namespace QualeMex.Sports
{
    using Base;
    using ZenraVel.Atributos;

    /// <summary>
    /// One student's mark in an attendance call. Presente and Ausente are independent bools, so
    /// both or neither may be true, and both default to false. IdTurma is nullable, matching
    /// ChamadaDTO.
    /// </summary>
    public class ChamadaAlunoDTO : BaseDTO
    {
        ///<summary>Propriedade IdChamada .</summary>
        [CampoApp]
        public int IdChamada { get; set; }

        ///<summary>Propriedade IdAluno .</summary>
        [CampoApp]
        public int IdAluno { get; set; }

        ///<summary>Propriedade Presente .</summary>
        [CampoApp]
        public bool Presente { get; set; }

        ///<summary>Propriedade Ausente .</summary>
        [CampoApp]
        public bool Ausente { get; set; }

        ///<summary>Propriedade GUID .</summary>
        [CampoApp]
        public string GUID { get; set; }

        ///<summary>Propriedade IdTurma .</summary>
        [CampoApp]
        public int? IdTurma { get; set; }

        ///<summary>Propriedade IdCliente .</summary>
        [CampoApp]
        public int IdCliente { get; set; }
    }
}
