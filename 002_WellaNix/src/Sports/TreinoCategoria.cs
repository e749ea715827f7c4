/*
 * Join entity through two required keys that lets a Treino have many CategoriaTurma entries and a
 * CategoriaTurma have many Treino entries. Nothing here blocks the same pair being stored twice.
 */
using WellaNix.Base;
using WellaNix.Global;
using System;
using System.ComponentModel.DataAnnotations.Schema;

namespace WellaNix.Sports
{
    public class TreinoCategoria : BaseEntidade
    {
        public Int32 IdTreino { get; set; }
        [ForeignKey("IdTreino")]
        public virtual Treino Treino { get; set; }
        public Int32 IdCategoriaTurma { get; set; }
        [ForeignKey("IdCategoriaTurma")]
        public virtual CategoriaTurma CategoriaTurma { get; set; }
    }
}
