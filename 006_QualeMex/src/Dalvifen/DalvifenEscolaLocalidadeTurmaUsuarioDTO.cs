namespace QualeMex.Dalvifen
{
    /// <summary>
    /// User linked to a class; idusuario is a string here but an int on DalvifenUsuarioDTO.
    /// </summary>
    public class DalvifenEscolaLocalidadeTurmaUsuarioDTO : Base.BaseDTO
    {
        public int idescola { get; set; }
        public int idturma { get; set; }
        public string usuarioativo { get; set; }
        public string idusuario { get; set; }
        public string login { get; set; }
        public string hashusuario { get; set; }
        public string nome { get; set; }
    }
}
