/*
 * Per-user monthly totals record. CargaHorariaMes, HorasTrabalhadasMes, HorasExtrasMes and
 * SaldoMes are strings, so arithmetic on them needs parsing.
 */
using QualeMex.Usuarios;

namespace QualeMex.Relatorios
{
    public class RelatorioEspelhoEdicaoPontoDTO
    {
        public int IdUsuario { get; set; }
        public string Nome { get; set; }     
    
        public string CargaHorariaMes { get; set; }
        public string HorasTrabalhadasMes { get; set; }
        public string HorasExtrasMes { get; set; }
        public string SaldoMes { get; set; }       
    }
}
