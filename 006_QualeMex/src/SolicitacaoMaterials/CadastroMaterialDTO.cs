/*
 * Material registration form that combines several groups of fields. It holds the material's own
 * fields, its category and form, and a minimum, maximum and ideal value. It also holds one
 * optional media file with its name, GUID, extension, size, type ids and start and end dates.
 */
using System;

namespace QualeMex.SolicitacaoMaterials
{
    public class CadastroMaterialDTO : QualeMex.Base.BaseDTO
    {
        public string Nome { get; set; }
        public string Descricao { get; set; }
        public int IdEmpresa { get; set; }
        public string Imagem { get; set; }
        public string Codigo { get; set; }
        public string CA { get; set; }
        public int? IdCategoriaMaterial { get; set; }
        public string CategoriaMaterial { get; set; }
        public int? IdFormulario { get; set; }
        public string Formulario { get; set; }
        /// <summary>
        /// These are plain decimals that default to 0 when unset; this class enforces no ordering
        /// between them.
        /// </summary>
        public decimal ValorMinimo { get; set; }
        public decimal ValorMaximo { get; set; }
        public decimal ValorIdeal { get; set; }

        public int? IdMidia { get; set; }
        public string DescricaoMidia { get; set; }
        public string NomeArquivo { get; set; }
        public string GUID { get; set; }
        public string Extensao { get; set; }
        /// <summary>
        /// Tamanho is a string, so the size unit is not fixed here.
        /// </summary>
        public string Tamanho { get; set; }
        public int? IdTipoMidia { get; set; }
        public int? IdTipoArquivo { get; set; }
        public int? IdTipoTabMidia { get; set; }
        public int? IdUsuario { get; set; }
        public DateTime? DataInicio { get; set; }
        public DateTime? DataFim { get; set; }
    }
}
