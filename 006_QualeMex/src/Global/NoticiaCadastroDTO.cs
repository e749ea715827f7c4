/*
 * Input for registering a noticia on BaseDTO: a required Titulo, Descricao, optional media id,
 * company and user ids, target clients as an int array, and attached media as
 * TreinamentoCadastroDTO items.
 */
using QualeMex.Base;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace QualeMex.Global
{
    public class NoticiaCadastroDTO : BaseDTO
    {
        [Required(ErrorMessage = "O campo Marca é obrigatório")]
        public string Titulo { get; set; }
        public string Descricao { get; set; }
        public int? IdMidia { get; set; }
        public int IdEmpresa { get; set; }
        public int IdUsuario { get; set; }
        /// <summary>
        /// Date, publication time and both counters are strings here, not numbers.
        /// </summary>
        public string DataReferencia { get; set; }
        public string NomeArquivo { get; set; }
        public string TempoPublicacao { get; set; }
        public string QtdeVisualizacao { get; set; }
        public string QtdeCurtida { get; set; }
        public int[] IdCliente { get; set; }
        public List<TreinamentoCadastroDTO> ListaMidia { get; set; }
    }
}
