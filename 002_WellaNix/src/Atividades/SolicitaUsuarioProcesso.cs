using System;
using System.ComponentModel.DataAnnotations.Schema;
using WellaNix.Base;

namespace WellaNix.Atividades
{
    /// <summary>
    /// SolicitaUsuarioProcesso row; its columns are the fields that its callers and its DTO use.
    /// </summary>
    public class SolicitaUsuarioProcesso : BaseEntidade
    {
        public int IdProcesso { get; set; }
        public int IdAtividade { get; set; }
        public int IdProcessoSolicitacao { get; set; }
        public int IdAtividadeSolicitacao { get; set; }
        public int IdUsuario { get; set; }
        public int IdUsuarioSolicitou { get; set; }
        public string GUID { get; set; }
    }
}
