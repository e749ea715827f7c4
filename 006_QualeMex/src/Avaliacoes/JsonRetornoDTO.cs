/*
 * Stores a raw JSON string with an observation and type id, and can be linked to a ValorDTO
 * through Valor.
 */
using QualeMex.Base;
using QualeMex.Global;
using System;

namespace QualeMex.Avaliacoes
{
    public class JsonRetornoDTO : BaseDTO
    {
        public String Json { get; set; }
        public String Observacao { get; set; }
        public Int32 IdTipoJsonRetorno { get; set; }

        public virtual ValorDTO Valor { get; set; }
    }
}
