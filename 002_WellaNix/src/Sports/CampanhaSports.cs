/*
 * Entity for a CampanhaSports owned by a required Empresa, with Nome, Texto, Imagem, a start date
 * and a DataTermino that may be null.
 */
using WellaNix.Base;
using WellaNix.Global;
using System;
using System.ComponentModel.DataAnnotations.Schema;

namespace WellaNix.Sports
{
    public class CampanhaSports : BaseEntidade
    {
        public DateTime DataInicio { get; set; }
        public Nullable<DateTime> DataTermino { get; set; }
        public Int32 IdEmpresa { get; set; }
        [ForeignKey("IdEmpresa")]
        public virtual Empresa Empresa { get; set; }

        public String Nome { get; set; }
        /// <summary>
        /// Varchar(MAX) makes Texto an unbounded non-Unicode column on SQL Server.
        /// </summary>
        [Column(TypeName = "Varchar(MAX)")]
        public String Texto { get; set; }
        public String Imagem { get; set; }
    }

}
