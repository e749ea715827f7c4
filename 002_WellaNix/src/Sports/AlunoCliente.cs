/*
 * Join entity relating one Aluno to one Cliente through two required keys. Nothing here stops the
 * same pair being stored twice.
 */
using WellaNix.Base;
using WellaNix.Clientes;
using System;
using System.ComponentModel.DataAnnotations.Schema;

namespace WellaNix.Sports
{
    public class AlunoCliente : BaseEntidade
    {
        
        public Int32 IdAluno{ get; set; }
        [ForeignKey("IdAluno")]
        public virtual Aluno Aluno { get; set; }
        public Int32 IdCliente { get; set; }
        [ForeignKey("IdCliente")]
        public virtual Cliente Cliente { get; set; }

    }
}
