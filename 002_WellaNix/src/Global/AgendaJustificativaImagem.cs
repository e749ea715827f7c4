using System;
using System.ComponentModel.DataAnnotations.Schema;
using WellaNix.Base;

namespace WellaNix.Global
{
    /// <summary>
    /// AgendaJustificativaImagem row; its columns are the fields that its callers and its DTO use.
    /// </summary>
    public class AgendaJustificativaImagem : BaseEntidade
    {
        public string GUID { get; set; }
        public int IdAgenda { get; set; }
        public string Imagem { get; set; }
        public string Observacao { get; set; }
    }
}
