using System;
using System.ComponentModel.DataAnnotations.Schema;
using WellaNix.Base;

namespace WellaNix.Avaliacoes
{
    /// <summary>
    /// A photo attached to an evaluation, tied to it by GUID.
    /// </summary>
    public class AvaliacaoImagem : BaseEntidade
    {
        public string GUID { get; set; }
        public string GUIDAvaliacao { get; set; }
        public string Imagem { get; set; }
        public string Observacao { get; set; }
        public int IdTipoIndicadorAvaliacaoImagem { get; set; }
    }
}
