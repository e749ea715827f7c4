using System;
using System.ComponentModel.DataAnnotations.Schema;
using WellaNix.Base;

namespace WellaNix.Clientes
{
    /// <summary>
    /// The social network profiles of a client.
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
