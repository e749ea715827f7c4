namespace QualeMex.Global
{
    /// <summary>
    /// One recorded position of a user.
    /// </summary>
    public class LocalizacaoUsuarioDetalheDTO
    {
        public int IdUsuario { get; set; }
        public string Cliente { get; set; }
        public string Cor { get; set; }
        public string Data { get; set; }
        public string Imagem { get; set; }
        public string ImeiPrimario { get; set; }
        public string ImeiSecundario { get; set; }
        public double Latitude { get; set; }
        public double Longitude { get; set; }
        public string NomeEquipamento { get; set; }
        public string Precisao { get; set; }
        public string StatusBateria { get; set; }
        public string StatusRede { get; set; }
        public string TipoFuncionalidade { get; set; }
        public string TipoLocalizacao { get; set; }
        public string Usuario { get; set; }
        public string Velocidade { get; set; }
    }
}
