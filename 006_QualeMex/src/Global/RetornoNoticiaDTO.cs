/*
 * Holds one flat row of news data. It has the news fields plus two file slots: slot 1 has a
 * required type id, and slot 2 has a nullable type id and may be empty. Unlike NoticiaDTO it has
 * no IdEmpresa or IdUsuario.
 */
using QualeMex.Base;
using System;

namespace QualeMex.Global
{
    /// <summary>
    /// Flat news row from SelectNoticia: the news item (file 1) and one media entry (file 2).
    /// </summary>
    public class RetornoNoticiaDTO : BaseDTO
    {
        public int? IdMidia { get; set; }
        public int IdTipoArquivo1 { get; set; }
        /// <summary>
        /// Nullable, like IdMidia above, so a row can carry no second file; NomeArquivo2 is then
        /// left unset.
        /// </summary>
        public int? IdTipoArquivo2 { get; set; }
        public bool Curtido { get; set; }
        public DateTime DataReferencia { get; set; }
        public string Descricao { get; set; }
        public string NomeArquivo1 { get; set; }
        public string NomeArquivo2 { get; set; }
        public string QtdeCurtida { get; set; }
        public string QtdeVisualizacao { get; set; }
        public string TempoPublicacao { get; set; }
        public string ThumbVideo { get; set; }
        public string Titulo { get; set; }
        public string Usuario { get; set; }
        public bool Visualizado { get; set; }
    }
}
