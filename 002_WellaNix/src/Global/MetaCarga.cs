using System;
using System.ComponentModel.DataAnnotations;

namespace WellaNix.Global
{
    /// <summary>
    /// Rows of an uploaded goals sheet (MetaBusiness.InsertCargaMeta): the sheet's Codigo (the user's
    /// code) and ValorMeta, with the type, company, form and reference date the upload adds. Loaded by
    /// SqlBulkCopy, so it holds only those columns; the InsertCargaMeta procedure turns them into Meta rows.
    /// </summary>
    public class MetaCarga
    {
        [Key]
        public int Id { get; set; }

        public string Codigo { get; set; }

        public decimal ValorMeta { get; set; }

        public int IdTipoMeta { get; set; }

        public int? IdFormulario { get; set; }

        public DateTime DataReferencia { get; set; }

        public int IdEmpresa { get; set; }
    }
}
