using System;
using System.ComponentModel.DataAnnotations.Schema;
using WellaNix.Base;

namespace WellaNix.Atividades
{
    /// <summary>
    /// Flow configuration of an activity.
    /// </summary>
    public class AtividadeFluxoConfiguracao : BaseEntidade
    {
    }
}
