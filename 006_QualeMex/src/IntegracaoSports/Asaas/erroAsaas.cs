/*
 * Holds one error entry: a code string and its description.
 */
namespace QualeMex.IntegracaoSports.Asaas
{
    public class erroAsaas
    {
        public string code { get; set; }
        public string description { get; set; }
    }
}
