/*
 * News item for a company, with title, description, an optional Midia, a required Usuario and a
 * DataReferencia. NoticiaCliente, NoticiaLike, NoticiaMidia and NoticiaVisualizacao link to it.
 */
using WellaNix.Base;
using WellaNix.Treinamento;
using WellaNix.Usuarios;
using System;
using System.ComponentModel.DataAnnotations.Schema;

namespace WellaNix.Global
{
    public class Noticia : BaseEntidade
    {
        public string Titulo { get; set; }

        public string Descricao { get; set; }

        /// <summary>
        /// A single optional media link; NoticiaMidia rows can attach further media to the same
        /// item.
        /// </summary>
        public int? IdMidia { get; set; }
        [ForeignKey("IdMidia")]
        public virtual Midia Midia { get; set; }

        public int IdEmpresa { get; set; }
        [ForeignKey("IdEmpresa")]
        public virtual Empresa Empresa { get; set; }

        public int IdUsuario { get; set; }
        [ForeignKey("IdUsuario")]
        public virtual Usuario Usuario { get; set; }

        public DateTime DataReferencia { get; set; }
    }
}
