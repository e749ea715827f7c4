/*
 * Names a kind of automatic email report, referenced by RelatoriosAutomaticosEmail.
 */
namespace WellaNix.Relatorios
{
    using WellaNix.Base;

    public class TipoRelatoriosAutomaticosEmail : BaseEntidade
    {
        public string Nome { get; set; }
        public string Descricao { get; set; }
    }
}
