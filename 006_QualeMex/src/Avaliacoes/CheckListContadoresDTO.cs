using System;

namespace QualeMex.Avaliacoes
{
    /// <summary>
    /// Dashboard counter of checklists, the one row of SelectCheckListContadores; Total as in
    /// AvaliacaoImovelContadoresDTO.
    /// </summary>
    public class CheckListContadoresDTO
    {
        public Int32 Total { get; set; }
    }
}
