using System;
using System.ComponentModel.DataAnnotations.Schema;
using WellaNix.Base;

namespace WellaNix.Atividades
{
    /// <summary>
    /// Status of an activity within a process.
    /// </summary>
    public class AtividadeProcessoStatus : BaseEntidade
    {
    }
}
