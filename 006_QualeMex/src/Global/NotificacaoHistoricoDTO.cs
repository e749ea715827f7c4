/*
 * Notification history row with title, message and a non-nullable DateTime, all marked [CampoApp],
 * not derived from BaseDTO.
 */
using ZenraVel.Atributos;
using System;
using System.ComponentModel.DataAnnotations;

namespace QualeMex.Global
{
    public class NotificacaoHistoricoDTO
    {
        [CampoApp]
        public string Titulo { get; set; }
        [CampoApp]
        public string Mensagem { get; set; }
        [CampoApp]
        public DateTime Data { get; set; }
    }
}
