using System;

namespace QualeMex.Avaliacoes
{
    /// <summary>
    /// Dashboard counter of checklist answers, the one row of SelectContadoresRespostaAvaliacaoCheckList; Total as in
    /// AvaliacaoImovelContadoresDTO.
    /// </summary>
    public class ContadoresRespostaAvaliacaoCheckListDTO
    {
        public Int32 Total { get; set; }
    }
}
