using System;
using System.ComponentModel.DataAnnotations.Schema;
using WellaNix.Base;

namespace WellaNix.Atividades
{
    /// <summary>
    /// A person responsible for an activity.
    /// </summary>
    public class AtividadeResponsavel : BaseEntidade
    {
    }
}
