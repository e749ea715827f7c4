using System;

namespace QualeMex.Avaliacoes
{
    /// <summary>
    /// Dashboard counter of processes, the one row of SelectProcessoContadores; Total as in
    /// AvaliacaoImovelContadoresDTO.
    /// </summary>
    public class ProcessoContadoresDTO
    {
        public Int32 Total { get; set; }
    }
}
