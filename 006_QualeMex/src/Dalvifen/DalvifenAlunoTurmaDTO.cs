namespace QualeMex.Dalvifen
{
    /// <summary>
    /// Class a student of the external system belongs to.
    /// </summary>
    public class DalvifenAlunoTurmaDTO : Base.BaseDTO
    {
        public string tag1 { get; set; }
        /// <summary>
        /// String here, though int on other Dalvifen classes, so compare with care.
        /// </summary>
        public string idturma { get; set; }
        public string horario { get; set; }
        public string turmanome { get; set; }
        public string tag2 { get; set; }
        public int idaluno { get; set; }
    }
}
