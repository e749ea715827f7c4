using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using WellaNix.Base;
using WellaNix.Global;

namespace WellaNix.Game
{
    /// <summary>
    /// Cadastramento dos tipos de pontuação para que seja utilizado nas telas e tabelas de pontuação do modulo game.
    /// </summary>
    public class TipoIndicadorGamefication : BaseEntidade
    {
        /// <summary>
        /// Nome do tipo de pontuação
        /// </summary>
        public string Nome { get; set; }

        /// <summary>
        /// Descrição do tipo de pontuação
        /// </summary>
        public string Descricao { get; set; } 
    }
}
