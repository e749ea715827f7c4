using WellaNix.Base;
using WellaNix.Clientes;
using WellaNix.Global;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace WellaNix.Game
{
    /// <summary>
    /// Campanhas do modulo game, com data inicio e fim que delimitam o período de participação,
    /// associadas a uma empresa e, opcionalmente, a uma rede.
    /// </summary>
    public class Campanha : BaseEntidade
    {
        /// <summary>
        /// DataInicio is required, while DataTermino may be null, leaving the campaign open-ended.
        /// </summary>
        public DateTime DataInicio { get; set; }

        public DateTime? DataTermino { get; set; }

        // Empresa que esta associado
        public int IdEmpresa { get; set; }

        [ForeignKey("IdEmpresa")]
        public virtual Empresa Empresa { get; set; }

        // Rede que esta associado
        public int? IdRede { get; set; }

        [ForeignKey("IdRede")]
        public virtual Rede Rede { get; set; }

        public string Nome { get; set; }

        /// <summary>
        /// Stored as varchar(MAX), so the description has no length limit but is not Unicode.
        /// </summary>
        [Column(TypeName = "Varchar(MAX)")]
        public string Descricao { get; set; }
    }
}
