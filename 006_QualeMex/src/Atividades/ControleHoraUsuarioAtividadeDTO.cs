/*
 * Carries a user's hour-control record for an activity in a process, with a status type and a
 * reference GUID. It also records the user who was requested and the user who made the request,
 * plus a separate process/activity pair belonging to that request.
 */
using QualeMex.Base;
using ZenraVel.Atributos;
using System;

namespace QualeMex.Atividades
{
    public class ControleHoraUsuarioAtividadeDTO : BaseDTO
    {

        [CampoApp]
        public Int32 IdProcesso { get; set; }

        [CampoApp]
        public Int32 IdAtividade { get; set; }

        [CampoApp]
        public Int32 IdUsuario { get; set; }

        [CampoApp]
        public string Nome { get; set; }

        /// <summary>
        /// DataReferencia is a string, while DataSolicitacao below is a DateTime, so only
        /// DataSolicitacao is type-checked as a date.
        /// </summary>
        [CampoApp]
        public string DataReferencia { get; set; }

        [CampoApp]
        public string GUID { get; set; }

        [CampoApp]
        public Int32 IdJsonRetorno { get; set; }

        [CampoApp]
        public Int32 IdTipoStatusHorasUsuario { get; set; }

        [CampoApp]
        public DateTime DataSolicitacao { get; set; }

        /// <summary>
        /// IdUsuarioSolicitado/UsuarioSolicitado and IdUsuarioSolicitou/UsuarioSolicitou each pair
        /// an id with a name. Set both halves of a pair together so they stay consistent.
        /// </summary>
        [CampoApp]
        public Int32 IdUsuarioSolicitado { get; set; }

        [CampoApp]
        public String UsuarioSolicitado { get; set; }

        [CampoApp]
        public Int32 IdUsuarioSolicitou { get; set; }

        [CampoApp]
        public String UsuarioSolicitou { get; set; }

        [CampoApp]
        public Boolean MostraBotao { get; set; }

        /// <summary>
        /// These are distinct from IdProcesso and IdAtividade above. SolicitaUsuarioProcessoDTO
        /// carries the same two pairs.
        /// </summary>
        [CampoApp]
        public Int32 IdProcessoSolicitacao { get; set; }

        [CampoApp]
        public Int32 IdAtividadeSolicitacao { get; set; }
    }
}
