/*
 * Carries a request between processes. It holds the process and activity the user is in, the
 * process and activity of the request, the user and the requesting user, and a GUID. No property
 * is marked CampoApp.
 */
using QualeMex.Base;
using ZenraVel.Atributos;
using System;

namespace QualeMex.Atividades
{
    public class SolicitaUsuarioProcessoDTO : BaseDTO
    {
        #region Propriedades

        public Int32 IdProcesso { get; set; }
        public Int32 IdAtividade { get; set; }

        public Int32 IdProcessoSolicitacao { get; set; }
        public Int32 IdAtividadeSolicitacao { get; set; }

        public Int32 IdUsuario { get; set; }
        public Int32 IdUsuarioSolicitou { get; set; }

        public string GUID { get; set; }

        #endregion
    }
}
