using System;
using System.ComponentModel.DataAnnotations.Schema;
using WellaNix.Base;

namespace WellaNix.Global
{
    /// <summary>
    /// A contact (phone, e-mail) by contact type.
    /// </summary>
    public class Contato : BaseEntidade
    {
        public string Descricao { get; set; }
        public int IdTipoContato { get; set; }
        public int IdTipoContatoEndereco { get; set; }
    }
}
