using System;
using System.ComponentModel.DataAnnotations.Schema;
using WellaNix.Base;

namespace WellaNix.Global
{
    /// <summary>
    /// ChamadoAnexo row; its columns are the fields that its callers and its DTO use.
    /// </summary>
    public class ChamadoAnexo : BaseEntidade
    {
        public string GUID { get; set; }
        public string GUIDChamado { get; set; }
        public string NomeArquivo { get; set; }
        public string Observacao { get; set; }
    }
}
