using System;
using System.ComponentModel.DataAnnotations.Schema;
using WellaNix.Base;

namespace WellaNix.Global
{
    /// <summary>
    /// A photo attached to an agenda justification.
    /// </summary>
    public class AgendaJustificativaImagem : BaseEntidade
    {
        public string GUID { get; set; }
        public int IdAgenda { get; set; }
        public string Imagem { get; set; }
        public string Observacao { get; set; }
    }
}
