/*
 * Records the points a user earned under a PontuacaoGameDTO rule, stamped with a reference date.
 */
using QualeMex.Base;
using QualeMex.Usuarios;
using System;

namespace QualeMex.Game
{
    public class PontuacaoGameUsuarioDTO : BaseDTO
    {
        public int IdPontuacaoGame { get; set; }

        public virtual PontuacaoGameDTO PontuacaoGame { get; set; }

        public int IdUsuario { get; set; }

        public virtual UsuarioDTO Usuario { get; set; }
        
        public decimal Pontuacao { get; set; }

        /// <summary>
        /// DateReferencia is non-nullable, so it is default(DateTime) unless it is assigned.
        /// </summary>
        public DateTime DataReferencia { get; set; }
    }
}
