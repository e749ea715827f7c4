/*
 * Holds one flat row of a material bulk load; every field except IdEmpresa is kept as a string.
 */
namespace QualeMex.Global
{
    public class CargaMaterialDTO
    {
        public int IdEmpresa { get; set; }
        public string Codigo { get; set; }
        public string CA { get; set; }
        public string Nome { get; set; }
        public string Descricao { get; set; }
        public string Categoria { get; set; }
        public string Formulario { get; set; }
        /// <summary>
        /// The minimum, maximum and ideal values are strings, so numeric parsing and range checks
        /// are left to the code that reads the row.
        /// </summary>
        public string ValorMinimo { get; set; }
        public string ValorMaximo { get; set; }
        public string ValorIdeal { get; set; }
    }
}
