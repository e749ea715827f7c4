/*
 * Small record pairing an int Id with Hora and Observacao strings.
 */
using ZenraVel.Atributos;

namespace QualeMex.Relatorios
{
    public class RetornoEspelhoEdicaoDTO      
    {
        public int Id { get; set; }  
        public string Hora { get; set; }
        public string Observacao { get; set; }   
    }
}
