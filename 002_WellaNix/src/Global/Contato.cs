using System;
using System.ComponentModel.DataAnnotations.Schema;
using WellaNix.Base;

namespace WellaNix.Global
{
    /// <summary>
    /// Contato row; its columns are the fields that its callers and its DTO use.
    /// </summary>
    public class Contato : BaseEntidade
    {
        public string Descricao { get; set; }
        public int IdTipoContato { get; set; }
        public int IdTipoContatoEndereco { get; set; }
    }
}
