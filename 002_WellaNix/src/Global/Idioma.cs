using WellaNix.Base;
using System.ComponentModel.DataAnnotations;

namespace WellaNix.Global
{
    /// <summary>
    /// Language option referenced by Empresa.IdIdioma; both text fields are capped at 50
    /// characters.
    /// </summary>
    public class Idioma : BaseEntidade
    {
        [MaxLength(50)]
        public string Descricao { get; set; }

        [MaxLength(50)]
        public string Bandeira { get; set; }
    }

}
