using System;
using System.ComponentModel.DataAnnotations.Schema;
using WellaNix.Base;

namespace WellaNix.EPIs
{
    /// <summary>
    /// ImagemFuncionalidadeIndicador row; its columns are the fields that its callers and its DTO use.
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
