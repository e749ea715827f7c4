using System;
using System.ComponentModel.DataAnnotations.Schema;
using WellaNix.Base;

namespace WellaNix.EPIs
{
    /// <summary>
    /// A photo taken in a feature, tied to its objects by GUID.
    /// </summary>
    public class ImagemFuncionalidadeIndicador : BaseEntidade
    {
        public string TabelaPrimeiroNivelGUID { get; set; }
        public string ObjetoGUID { get; set; }
        public string Imagem { get; set; }
        public string Observacao { get; set; }
        public int? IdTipoIndicador { get; set; }
        public int IdArea { get; set; }
        public int IdFuncionalidade { get; set; }
    }
}
