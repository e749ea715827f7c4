namespace QualeMex.Global
{
    public class NotificacaoBodyDTO
    {
        public string IdArea { get; set; }
        public string IdTipoAlerta { get; set; }
        public string IdTipoNotificacao { get; set; }
        public string IdUsuario { get; set; }
        public dynamic ImageUsuario { get; set; }
        public string Json { get; set; }
        public string Messagem { get; set; }
        public string NomeUsuario { get; set; }
        public string Objeto { get; set; }
        public string Titulo { get; set; }
        public dynamic TokenUsuario { get; set; }
    }
}
