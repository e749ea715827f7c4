/*
 * Holds evaluation counters: Total, Agendada, PendenteAssinatura and Finalizada, all as Int32
 * values.
 */
using System;

namespace QualeMex.AvaliacaoImovels
{
    public class AvaliacaoImovelContadoresDTO
    {

        public Int32 Total { get; set; }

        public Int32 Agendada { get; set; }

        public Int32 PendenteAssinatura { get; set; }

        public Int32 Finalizada { get; set; }

    }
}
