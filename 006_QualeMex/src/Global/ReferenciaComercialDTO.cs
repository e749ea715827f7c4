namespace QualeMex.Global
{
    /// <summary>
    /// Commercial reference given by a client.
    /// </summary>
    public class ReferenciaComercialDTO
    {
        public string CNPJ { get; set; }
        public string Nome { get; set; }
        public string Telefone { get; set; }
    }
}
