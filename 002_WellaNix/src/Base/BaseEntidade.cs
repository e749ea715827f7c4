using System;
using System.ComponentModel.DataAnnotations;

namespace WellaNix.Base
{
    /// <summary>
    /// Base of the entities: the key and the fields that the repositories and the business classes
    /// set on any entity. DataAtualizacao stays null until an update.
    /// </summary>
    public class BaseEntidade
    {
        [Key]
        public int Id { get; set; }

        public bool Ativo { get; set; }

        public DateTime DataInclusao { get; set; }
        public DateTime? DataAtualizacao { get; set; }
    }
}
