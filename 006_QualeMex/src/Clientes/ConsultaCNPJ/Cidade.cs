namespace QualeMex.Clientes.ConsultaCNPJ
{
    /// <summary>
    /// City of the registry reply.
    /// </summary>
    public class Cidade
    {
        public string nome { get; set; }
    }
}
