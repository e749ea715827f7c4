using System;
using System.ComponentModel.DataAnnotations.Schema;
using WellaNix.Base;

namespace WellaNix.Global
{
    /// <summary>
    /// AgendaTipo row; its columns are the fields that its callers and its DTO use.
    /// </summary>
    public class AgendaTipo : BaseEntidade
    {
        public int IdUsuarioClienteAgenda { get; set; }
        public int IdTipoLocalizacaoAgenda { get; set; }
    }
}
