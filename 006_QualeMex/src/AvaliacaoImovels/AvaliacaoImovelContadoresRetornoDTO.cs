/*
 * Pairs a count, Qtde, with one evaluation status id. The class does not derive from BaseDTO.
 */
using System;

namespace QualeMex.AvaliacaoImovels
{
    public class AvaliacaoImovelContadoresRetornoDTO
    {

        public Int32 Qtde { get; set; }

        public Int32 IdStatusAvaliacaoImovel { get; set; }

    }
}
