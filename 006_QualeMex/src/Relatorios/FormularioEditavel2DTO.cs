/*
 * Flat record with no logic that holds an IdAvaliacao, its Nome and Descricao, and company, status
 * and executor fields.
 */
namespace QualeMex.Relatorios
{
    public class FormularioEditavel2DTO
    {
        public int IdAvaliacao { get; set; }
        public string Nome { get; set; }
        public string Descricao { get; set; }
        public int IdEmpresa { get; set; }
       
        /// <summary>
        /// None of the int ids is nullable, so any id left unset reads as 0.
        /// </summary>
        public int IdStatusProcesso { get; set; }
        public int IdExecutor { get; set; }

        public string StatusProcesso { get; set; }
        public string Executor { get; set; }
    }
}
