/*
 * Records game scores for users and reads a user's ranking and score statement. Each method
 * replaces the inherited ListaParametros and runs a named command with the user Id and other
 * values. SelectRankGame reads one table and splits its rows into four rank lists by the text in
 * TipoRank.
 */
using WellaNix.Game;
using BelreVik.Base;
using System.Linq;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using ZenraVel.Funcoes;
using QualeMex.Game;

namespace BelreVik.Game
{
    public  class PontuacaoGameUsuarioRepositorio : BaseRepositorio<PontuacaoGameUsuario>
    {
        /// <summary>
        /// Sends the adherence value as a decimal parameter together with the user, indicator and
        /// evaluation Ids.
        /// </summary>
        public void InsertPontuacaoGameUsuario(int idUsuario, int idIndicador, int idAvaliacao, decimal aderencia)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdUsuario", idUsuario));
            ListaParametros.Add(new SqlParameter("@IdIndicador", idIndicador));
            ListaParametros.Add(new SqlParameter("@IdAvaliacao", idAvaliacao));
            ListaParametros.Add(new SqlParameter("@Aderencia", aderencia));
            // ExecuteScalar is used only to run the command; its result is discarded.
            ExecuteScalar("InsertPontuacaoGameUsuario", ListaParametros);
        }

        public RankGameDTO SelectRankGame(int idUsuario)
        {
            var listaRetorno = new RankGameDTO();

            ListaParametros = new List<SqlParameter>();

            ListaParametros.Add(new SqlParameter("@IdUsuario", idUsuario));

            // The table is fetched once and then converted again for each of the four lists below.
            var dt = ExecuteDataTable("SelectRankGame", ListaParametros);

            // TipoRank is matched by exact, case-sensitive string equality. Example: rows typed
            // Diretoria, Filial, Filial give one Diretoria entry, two Filial entries and empty
            // Regional and Cargo lists; rows with any other TipoRank value appear in no list.
            listaRetorno.ListaRankDiretoria = Geral.ToList<SelectRankGameDTO>(dt).Where(w => w.TipoRank == "Diretoria").ToList<SelectRankGameDTO>();

            listaRetorno.ListaRankRegional = Geral.ToList<SelectRankGameDTO>(dt).Where(w => w.TipoRank == "Regional").ToList<SelectRankGameDTO>();

            listaRetorno.ListaRankFilial = Geral.ToList<SelectRankGameDTO>(dt).Where(w => w.TipoRank == "Filial").ToList<SelectRankGameDTO>();

            listaRetorno.ListaRankCargo = Geral.ToList<SelectRankGameDTO>(dt).Where(w => w.TipoRank == "Cargo").ToList<SelectRankGameDTO>();


            return listaRetorno;
        }

        /// <summary>
        /// Returns the statement rows converted straight from the table.
        /// </summary>
        public List<ExtratoPontuacaoGameDTO> SelectExtratoPontuacaoGame(int idUsuario)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdUsuario", idUsuario));


            return Geral.ToList<ExtratoPontuacaoGameDTO>(ExecuteDataTable("SelectExtratoPontuacaoGame", ListaParametros));
        }
    }
}
