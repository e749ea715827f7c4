using System;
using System.ComponentModel.DataAnnotations.Schema;
using WellaNix.Base;

namespace WellaNix.Global
{
    /// <summary>
    /// A file attached to a support ticket, tied to it by GUID.
    /// </summary>
    public class ChamadoAnexo : BaseEntidade
    {
        public string GUID { get; set; }
        public string GUIDChamado { get; set; }
        public string NomeArquivo { get; set; }
        public string Observacao { get; set; }
        public int IdUsuario { get; set; }
        public string Extensao { get; set; }
    }
}
