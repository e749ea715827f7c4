/*
 * Input for registering a training media item: description and media type, the file name, content,
 * extension and size as strings, file type, user, company, a date range, video thumbnail, GUID and
 * an optional tab type.
 */
using QualeMex.Base;
using System;
using System.ComponentModel.DataAnnotations;

namespace QualeMex.Global
{
    public class TreinamentoCadastroDTO : BaseDTO
    {
        /// <summary>
        /// The DataAnnotations Required check rejects a null, empty or whitespace-only Descricao
        /// with the given message.
        /// </summary>
        [Required(ErrorMessage = "O campo Descrição é obrigatório")]
        public string Descricao { get; set; }
        [Required(ErrorMessage = "O campo Tipo é obrigatório")]
        public int IdTipoMidia { get; set; }
        /// <summary>
        /// Arquivo holds the file content as a string, and Tamanho keeps the size as text rather
        /// than a number.
        /// </summary>
        public string NomeArquivo { get; set; }
        public string Arquivo { get; set; }
        public string Extensao { get; set; }
        public string Tamanho { get; set; }
        public int IdTipoArquivo { get; set; }
        public int IdUsuario { get; set; }
        public int IdEmpresa { get; set; }
        public DateTime DataInicio { get; set; }
        public DateTime DataFim { get; set; }
        public string ThumbVideo { get; set; }
        public string Guid { get; set; }
        public int? IdTipoTabMidia { get; set; }
    }
}
