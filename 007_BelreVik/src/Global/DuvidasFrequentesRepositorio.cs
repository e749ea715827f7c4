/*
 * Builds the FAQ tree. One procedure call returns flat rows of subject, title and description,
 * which are grouped into subjects that each hold their own list of questions.
 */
using QualeMex.Global;
using WellaNix.Base;
using ZenraVel.Funcoes;
using BelreVik.Base;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;

namespace BelreVik.Global
{
    public class DuvidasFrequentesRepositorio : BaseRepositorio<BaseEntidade>
    {
        public List<AssuntoDuvidasFrequentesDTO> SelectDuvidasFrequentes()
        {
            List<SqlParameter> ListaParametros = new List<SqlParameter>();

            var dt = ExecuteDataTable("SelectDuvidasFrequentes", ListaParametros);

            // Keeps distinct subjects in order of first appearance. For example, rows A, B, A give
            // subjects A then B.
            var DuvidasFrequente = dt.ToList<SelectDuvidasFrequentesDTO>()
                            .Select(s => new AssuntoDuvidasFrequentesDTO() { Assunto = s.Assunto }).GroupBy(g => g.Assunto)
                            .Select(s => s.First()).ToList();

            foreach (var Assunto in DuvidasFrequente)
            {
                // Each subject re-scans the full table, so subject A above gets both of its rows
                // in table order.
                Assunto.ListaDuvidasFrequentes = dt.ToList<SelectDuvidasFrequentesDTO>().Where(w => w.Assunto == Assunto.Assunto)
                                                   .Select(s => new DuvidasFrequentesDTO()
                                                   {
                                                       Titulo = s.Titulo,
                                                       Descricao = s.Descricao
                                                   }).ToList();
            }

            return DuvidasFrequente;
        }
    }
}
