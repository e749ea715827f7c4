/*
 * One dashboard indicator: name, value, icon and text style strings, and a MetaReal string; every
 * member is text.
 */
namespace QualeMex.Global
{
    public class IndicadoresDashBoardDTO
    {
        public string Indicador { get; set; }
        public string Valor { get; set; }
        public string IconeEstilo { get; set; }
        public string TextoEstilo { get; set; }
        public string MetaReal { get; set; }
    }
}
