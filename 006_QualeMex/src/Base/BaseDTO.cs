/*
 * Shared base for the entity DTOs: an Id, an Ativo flag, an inclusion timestamp and an optional
 * update timestamp.
 */
using ZenraVel.Atributos;
using System;

namespace QualeMex.Base
{
    public class BaseDTO
    {
        [CampoApp]
        public int Id { get; set; }

        [CampoApp]
        public bool Ativo { get; set; }

        public DateTime DataInclusao { get; set; }
        public DateTime? DataAtualizacao { get; set; }
    }
}
