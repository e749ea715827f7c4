/*
 * One client dashboard card: value and title text, a description with its class name, and an icon.
 */
namespace QualeMex.Global
{
    public class IndicadoresClienteDashBoardDTO
    {
        public string Valor { get; set; }
        public string Titulo { get; set; }
        public string Descricao { get; set; }
        public string ClasseDescricao { get; set; }
        public string Icone { get; set; }
    }
}
