/*
 * Pairs an editable form id with a list of file strings; the list is null until assigned.
 */
using QualeMex.Base;
using System.Collections.Generic;

namespace QualeMex.FormularioEditavel
{
    public class FormularioEditavelMassaDTO
    {
        public int IdFormularioEditavel { get; set; }
        public List<string> Arquivo { get; set; }
    }
}
