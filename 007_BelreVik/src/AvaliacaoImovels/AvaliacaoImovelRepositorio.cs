/*
 * Reads property evaluation data. It returns a list of AvaliacaoImovelRealizadaDTO for a company
 * and user, plus the header row and checklist rows for one evaluation's PDF. Each method replaces
 * the inherited ListaParametros, calls ExecuteDataTable with a command name and maps the table
 * through Geral.ToList.
 */
using QualeMex.AvaliacaoImovels;
using ZenraVel.Funcoes;
using BelreVik.Base;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using WellaNix.AvaliacaoImovels;

namespace BelreVik.AvaliacaoImovels
{
    public class AvaliacaoImovelRepositorio : BaseRepositorio<AvaliacaoImovel>
    {
        public List<AvaliacaoImovelRealizadaDTO> SelectAvaliacaoImovel(int IdEmpresa, int IdUsuario)
        {
            ListaParametros = new List<SqlParameter>() {
                new SqlParameter("@IdEmpresa", IdEmpresa),
                new SqlParameter("@IdUsuario", IdUsuario)
            };

            return Geral.ToList<AvaliacaoImovelRealizadaDTO>(ExecuteDataTable("SelectAvaliacaoImovel", ListaParametros));
        }

        public AvaliacaoImovelPDFDTO SelectAvaliacaoImovelPDF(int IdAvaliacaoImovel)
        {
            ListaParametros = new List<SqlParameter>() {
                new SqlParameter("@IdAvaliacaoImovel", IdAvaliacaoImovel)
            };

            // Keeps only the first mapped row; when the call yields no rows, FirstOrDefault
            // returns null, so callers must check for it.
            return Geral.ToList<AvaliacaoImovelPDFDTO>(ExecuteDataTable("SelectAvaliacaoImovelPDF", ListaParametros)).FirstOrDefault();
        }

        public List<AvaliacaoImovelPDFCheckListDTO> SelectAvaliacaoImovelPDFCheckList(int IdAvaliacaoImovel)
        {
            ListaParametros = new List<SqlParameter>() {
                new SqlParameter("@IdAvaliacaoImovel", IdAvaliacaoImovel)
            };

            return Geral.ToList<AvaliacaoImovelPDFCheckListDTO>(ExecuteDataTable("SelectAvaliacaoImovelPDFCheckList", ListaParametros));
        }
    }
}
