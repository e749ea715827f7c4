/*
 * Entity for a support ticket. It holds the description, the feature and ticket type it concerns,
 * its status, and a solution text kept beside the description on the same record.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;
using WellaNix.Base;

namespace WellaNix.Global
{
    /// <summary>
    /// A support ticket opened by a user.
    /// </summary>
    public class Chamado : BaseEntidade
    {
        public int IdUsuario { get; set; }
        public string Descricao { get; set; }
        public string Solucao { get; set; }
        public int IdEmpresa { get; set; }
        public int IdTipoFuncionalidade { get; set; }
        public int IdStatus { get; set; }
        public string GUID { get; set; }
        public int IdJsonRetorno { get; set; }
        public int IdTipoChamado { get; set; }
        public DateTime DataEnvio { get; set; }
    }
}
