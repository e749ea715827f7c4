/*
 * Pairs a material id with a media id on top of BaseEntidade.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;
using WellaNix.Base;

namespace WellaNix.EPIs
{
    public class MaterialMidia : BaseEntidade
    {
        public int IdMaterial { get; set; }
        public int IdMidia { get; set; }
    }
}
