/*
 * Reads a user's game score data through stored procedures and shapes the rows into DTOs.
 * SelectPontuacaoUsuario loads summary rows, then for each row runs a detail procedure with the
 * same user id and attaches the result. SelectRankApp runs one procedure and splits its rows into
 * four rank lists by IdTipoRank. Both methods replace the shared ListaParametros before each call,
 * so it holds only the current call's parameters.
 */
using BelreVik.Base;
using ZenraVel.Funcoes;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using QualeMex.Incentivo;

namespace BelreVik.Incentivo
{
    public class PontuacaoGameRepositorio : BaseRepositorio<WellaNix.Base.BaseEntidade>
    {

        public List<PontuacaoUsuarioDTO> SelectPontuacaoUsuario(int IdUsuario)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdUsuario", IdUsuario));
            var lista = Geral.ToList<PontuacaoUsuarioDTO>(base.ExecuteDataTable("SelectPontuacaoUsuario", ListaParametros));

            // The detail call is keyed only by IdUsuario, not by anything in ast, so three summary
            // rows mean three identical calls, each giving its row a new list.
            foreach(var ast in lista)
            {
                ListaParametros = new List<SqlParameter>();
                ListaParametros.Add(new SqlParameter("@IdUsuario", IdUsuario));
                var lista1 = Geral.ToList<PontuacaoUsuarioDetalhadoDTO>(base.ExecuteDataTable("SelectPontuacaoUsuarioDetalhado", ListaParametros));
                ast.ListaPontuacaoUsuarioDetalhado = lista1;
            }

            return lista;

        }

        public RankAppDTO SelectRankApp(int IdUsuario)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdUsuario", IdUsuario));
            var lista1 = Geral.ToList<RankAppDetalhadoDTO>(base.ExecuteDataTable("SelectPontuacaoRankApp", ListaParametros));

            // Each list keeps one IdTipoRank and is ordered by ascending Posicao. A row with any
            // other IdTipoRank lands in no list, and an empty result gives four empty lists.
            return new RankAppDTO()
            {
                ListaRankCargo = lista1.Where(w => w.IdTipoRank == 1).OrderBy(o => o.Posicao).ToList(),
                ListaRankFilial = lista1.Where(w => w.IdTipoRank == 2).OrderBy(o => o.Posicao).ToList(),
                ListaRankRegional = lista1.Where(w => w.IdTipoRank == 3).OrderBy(o => o.Posicao).ToList(),
                ListaRankDiretoria = lista1.Where(w => w.IdTipoRank == 4).OrderBy(o => o.Posicao).ToList(),
            };
        }

    }
}
