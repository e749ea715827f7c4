using System;
using System.ComponentModel.DataAnnotations.Schema;
using WellaNix.Base;

namespace WellaNix.Atividades
{
    /// <summary>
    /// A request from one user to another to carry out an activity of a process.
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
