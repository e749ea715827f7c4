using System;
using System.ComponentModel.DataAnnotations.Schema;
using WellaNix.Base;

namespace WellaNix.Feed
{
    /// <summary>
    /// FeedMidia row; its columns are the fields that its callers and its DTO use.
    /// </summary>
    public class FeedMidia : BaseEntidade
    {
        public int IdFeed { get; set; }
        public int IdUsuario { get; set; }
        public int IdEmpresa { get; set; }
        public string Guid { get; set; }
        public string Arquivo { get; set; }
    }
}
