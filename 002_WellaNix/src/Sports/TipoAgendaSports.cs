/*
 * Entity for a TipoAgendaSports with Descricao, Cor and an Aula flag. It is always owned by an
 * Empresa and optionally by a Cliente, and every AgendaSports requires one.
 */
using WellaNix.Base;
using WellaNix.Clientes;
using WellaNix.Global;
using System;
using System.ComponentModel.DataAnnotations.Schema;

namespace WellaNix.Sports
{
    public class TipoAgendaSports : BaseEntidade
    {
        public String Descricao { get; set; }
        public String Cor { get; set; }
        public Int32 IdEmpresa { get; set; }
        [ForeignKey("IdEmpresa")]
        public virtual Empresa Empresa { get; set; }
        public Nullable<Int32> IdCliente { get; set; }
        [ForeignKey("IdCliente")]
        public virtual Cliente Cliente { get; set; }
        public Boolean Aula { get; set; }
    }
}
