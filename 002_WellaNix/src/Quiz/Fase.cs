/*
 * Defines a quiz phase entity with a name and an order. It is owned by a company, a theme and a
 * media item through required integer foreign keys. Four virtual collections hold its links to
 * cargos and diretorias, its questions and its theme images.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations.Schema;
using WellaNix.Base;
using WellaNix.Global;
using WellaNix.Cargos;

namespace WellaNix.Quiz
{
    public class Fase : BaseEntidade
    {
        #region Nome
        public string Nome { get; set; }
        #endregion Nome

        #region Ordem
        /// <summary>
        /// A plain int; nothing here keeps order values unique among phases.
        /// </summary>
        public int Ordem { get; set; }
        #endregion Ordem

        #region Empresa
        public int IdEmpresa { get; set; }
        /// <summary>
        /// The attribute names IdEmpresa as the key for Empresa, and because IdEmpresa is a
        /// non-nullable int the relationship is required.
        /// </summary>
        [ForeignKey("IdEmpresa")]
        public virtual WellaNix.Global.Empresa Empresa { get; set; }
        #endregion Empresa

        #region Tema
        public int IdTema { get; set; }
        [ForeignKey("IdTema")]
        public virtual WellaNix.Quiz.Tema Tema { get; set; }
        #endregion Tema

        #region Midia
        /// <summary>
        /// Non-nullable, so every phase must reference a media item.
        /// </summary>
        public int IdMidia { get; set; }
        [ForeignKey("IdMidia")]
        public virtual WellaNix.Treinamento.Midia Midia { get; set; }
        #endregion Midia

        #region ListaFaseCargo
        /// <summary>
        /// Virtual, so Entity Framework can load the collection lazily; nothing initializes it, so
        /// it may be null on a new instance.
        /// </summary>
        public virtual List<WellaNix.Quiz.FaseCargo> ListaFaseCargo { get; set; }
        #endregion ListaFaseCargo

        #region ListaFaseDiretoria
        public virtual List<WellaNix.Quiz.FaseDiretoria> ListaFaseDiretoria { get; set; }
        #endregion ListaFaseDiretoria

        #region ListaPergunta
        public virtual List<WellaNix.Quiz.Pergunta> ListaPergunta { get; set; }
        #endregion ListaPergunta

        #region ListaImagemTema
        public virtual List<WellaNix.Quiz.ImagemTema> ListaImagemTema { get; set; }
        #endregion ListaImagemTema
    }
}
