/*
 * Holds a regional being entered, linked by required ids to a channel, a directorate and a
 * company, with code, description and name texts.
 */
using QualeMex.Base;

namespace QualeMex.Global
{
    /// <summary>
    /// Regional entry form.
    /// </summary>
    public class RegionalCadastroDTO : BaseDTO
    {
        public int IdCanal { get; set; }
        public int IdDiretoria { get; set; }
        public int IdEmpresa { get; set; }
        public string Codigo { get; set; }
        public string Descricao { get; set; }
        public string Nome { get; set; }
    }
}
