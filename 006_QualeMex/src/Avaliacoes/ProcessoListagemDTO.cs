using System;

namespace QualeMex.Avaliacoes
{
    /// <summary>
    /// Row of the process list filled from SelectProcessoListagem, in the shape of AvaliacaoImovelListagemDTO:
    /// client, executor, date and the evaluation status.
    /// </summary>
    public class ProcessoListagemDTO
    {
        public int Id { get; set; }
        public string Cliente { get; set; }
        public string Executor { get; set; }
        public DateTime Data { get; set; }
        public int IdTipoStatusAvaliacao { get; set; }
        public string TipoStatusAvaliacao { get; set; }
    }
}
