namespace QualeMex.Clientes.ConsultaCNPJ
{
    /// <summary>
    /// State of the registry reply; sigla is the two-letter UF.
    /// </summary>
    public class Estado
    {
        public string nome { get; set; }
        public string sigla { get; set; }
    }
}
