/*
 * Holds the metadata of a media file: description, file name, extension and size, all required
 * strings. The media type, file type, uploading user and owning company are required keys.
 * Optional start and end dates, a video thumbnail, a GUID, a tab type and a branch complete the
 * record, and MidiaCargo and MidiaRede rows attach cargos and redes to it.
 */
using WellaNix.Base;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace WellaNix.Treinamento
{
    public class Midia : BaseEntidade
    {
        #region Descricao
        [Required]
        public string Descricao { get; set; }
        #endregion Descricao

        #region NomeArquivo
        [Required]
        public string NomeArquivo { get; set; }
        #endregion NomeArquivo

        #region Extencao
        [Required]
        public string Extensao { get; set; }
        #endregion Extencao

        #region Tamanho
        /// <summary>
        /// Size is kept as text, so comparing sizes needs a parse; as strings, "900" sorts after
        /// "1200".
        /// </summary>
        [Required]
        public string Tamanho { get; set; }
        #endregion Tamanho

        #region TipoMidia
        public int IdTipoMidia { get; set; }
        [ForeignKey("IdTipoMidia")]
        public virtual WellaNix.Global.Valor TipoMidia { get; set; }
        #endregion TipoMidia

        #region TipoArquivo
        public int IdTipoArquivo { get; set; }
        [ForeignKey("IdTipoArquivo")]
        public virtual WellaNix.Global.Valor TipoArquivo { get; set; }
        #endregion TipoArquivo

        #region Usuario
        public int IdUsuario { get; set; }
        [ForeignKey("IdUsuario")]
        public virtual WellaNix.Usuarios.Usuario Usuario { get; set; }
        #endregion Usuario

        #region Empresa
        public int IdEmpresa { get; set; }
        [ForeignKey("IdEmpresa")]
        public virtual WellaNix.Global.Empresa Empresa { get; set; }
        #endregion Empresa

        #region DataInicio
        public DateTime? DataInicio { get; set; }
        #endregion DataInicio

        #region DataFim
        public DateTime? DataFim { get; set; }
        #endregion DataFim

        #region ThumbVideo
        public string ThumbVideo { get; set; }
        #endregion ThumbVideo

        #region Guid
        public string Guid { get; set; }
        #endregion Guid

        #region TipoTabMidia
        /// <summary>
        /// Nullable, so a media item may have no tab type; the type is TipoTabMidia from this
        /// namespace.
        /// </summary>
        public int? IdTipoTabMidia { get; set; }        
        [ForeignKey("IdTipoTabMidia")]
        public virtual TipoTabMidia TipoTabMidia { get; set; }
        #endregion TipoTabMidia

        #region Filial
        /// <summary>
        /// Nullable, so a media row need not reference a branch.
        /// </summary>
        public int? IdFilial { get; set; }
        [ForeignKey("IdFilial")]
        public virtual WellaNix.Global.Filial Filial { get; set; }
        #endregion Filial
    }
}
