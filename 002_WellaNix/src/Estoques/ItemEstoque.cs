using System;
using System.ComponentModel.DataAnnotations.Schema;
using WellaNix.Base;

namespace WellaNix.Estoques
{
    /// <summary>
    /// ItemEstoque row; its columns are the fields that its callers and its DTO use.
    /// </summary>
    public class ItemEstoque : BaseEntidade
    {
        public string Codigo { get; set; }
        public string Nome { get; set; }
        public string Descricao { get; set; }
        public int IdEstoque { get; set; }
        public string Imagem { get; set; }
    }
}
