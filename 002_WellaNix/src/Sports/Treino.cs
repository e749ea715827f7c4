/*
 * Entity for a Treino with Titulo, Descricao and a required TipoDificuldade taken from Valor,
 * within one Empresa. TreinoCategoria and TreinoImagem rows attach to it through IdTreino.
 */
using WellaNix.Base;
using WellaNix.Global;
using System;
using System.ComponentModel.DataAnnotations.Schema;

namespace WellaNix.Sports
{
    public class Treino : BaseEntidade
    {
        public String Titulo { get; set; }
        public String Descricao { get; set; }
        public Int32 IdTipoDificuldade { get; set; }
        [ForeignKey("IdTipoDificuldade")]
        public virtual Valor TipoDificuldade{ get; set; }
        public Int32 IdEmpresa { get; set; }
        [ForeignKey("IdEmpresa")]
        public virtual Empresa Empresa { get; set; }

    }
}
