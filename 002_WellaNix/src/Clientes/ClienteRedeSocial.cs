using System;
using System.ComponentModel.DataAnnotations.Schema;
using WellaNix.Base;

namespace WellaNix.Clientes
{
    /// <summary>
    /// ClienteRedeSocial row; its columns are the fields that its callers and its DTO use.
    /// </summary>
    public class ClienteRedeSocial : BaseEntidade
    {
        public int IdCliente { get; set; }
        public string Instagram { get; set; }
        public string Facebook { get; set; }
        public string Linkedin { get; set; }
        public string TikTok { get; set; }
    }
}
