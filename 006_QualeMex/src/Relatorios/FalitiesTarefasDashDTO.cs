/*
 * Record linking IdCliente and Cliente to a Tarefa, Periodo and DataReferencia. Porcentagem is an
 * int, so it holds no fractional part.
 */
using ZenraVel.Atributos;

namespace QualeMex.Relatorios
{
    public class FalitiesTarefasDashDTO
    {
        public string DataReferencia { get; set; }
        public int IdCliente { get; set; }
        public string Cliente { get; set; }
        public string Realizado { get; set; }        
        public int Porcentagem { get; set; }
        public string Periodo { get; set; }
        public string Tarefa { get; set; }
    }
}
