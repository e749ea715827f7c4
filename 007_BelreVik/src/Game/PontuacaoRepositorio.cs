/*
 * Reads and writes gamification scores and rankings for a company by running named database
 * commands through helpers inherited from BaseRepositorio. Each method first rebuilds the shared
 * ListaParametros list from its arguments. Writes then call ExecuteScalar and discard its result,
 * and reads call ExecuteDataTable and map the table to DTOs with Geral.ToList. SelectRanking and
 * SelectPerfilRanking also reshape the rows in memory: the first copies the requesting user's own
 * entry out of the full ranking, and the second collapses repeated rows into one profile plus a
 * deduplicated list of achievements. Because every call replaces the inherited ListaParametros
 * before using it, calls that share that member must not overlap.
 */
using QualeMex.Game;
using QualeMex.Global;
using WellaNix.Game;
using ZenraVel.Funcoes;
using BelreVik.Base;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;

namespace BelreVik.Game
{
    public class PontuacaoRepositorio : BaseRepositorio<Pontuacao>
    {
        /// <summary>
        /// Sends the four ids to the InsertPontuacaoAvaliacao command; the value ExecuteScalar
        /// returns is thrown away, so callers get no id or count back.
        /// </summary>
        public void InsertPontuacaoAvaliacao(int idUsuario, int idAvaliacao, int IdEmpresa, int IdCliente)
        {
            // A new list is assigned on every call, so parameters left by an earlier call on this
            // instance never reach this one.
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdUsuario", idUsuario));
            ListaParametros.Add(new SqlParameter("@IdAvaliacao", idAvaliacao));
            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            ListaParametros.Add(new SqlParameter("@IdCliente", IdCliente));
            ExecuteScalar("InsertPontuacaoAvaliacao", ListaParametros);
        }

        /// <summary>
        /// Returns the ranking tab rows for one company, mapped straight to ValorDTO with no
        /// filtering or reordering here.
        /// </summary>
        public List<ValorDTO> SelectTabRanking(int IdEmpresa)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));

            var query = ExecuteDataTable("SelectTabRanking", ListaParametros);

            return ZenraVel.Funcoes.Geral.ToList<ValorDTO>(query);


        }

        public RankingUsuarioDTO SelectRanking(int IdEmpresa, int IdUsuario, int IdTipoRanking, string caminhoImagem)
        {
            RankingUsuarioDTO retorno = new RankingUsuarioDTO();

            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            ListaParametros.Add(new SqlParameter("@IdUsuario", IdUsuario));
            ListaParametros.Add(new SqlParameter("@IdTipoRanking", IdTipoRanking));
            ListaParametros.Add(new SqlParameter("@CaminhoImagem", caminhoImagem));

            var query = ExecuteDataTable("SelectRanking", ListaParametros);

            List<RankingDTO> ListaRankingCompleto = ZenraVel.Funcoes.Geral.ToList<RankingDTO>(query);

            // IdUsuario and IdTipoRanking come from the arguments even when the user has no row.
            // Example: user 7 missing from a 20-row result gives IdUsuario 7, default Usuario,
            // Posicao and Pontos, and all 20 rows in ListaRanking.
            retorno.IdUsuario = IdUsuario;

            // Each field repeats the lookup for the same user. The fields are filled only when
            // IdUsuario is present in the result.
            if (ListaRankingCompleto.Any(w => w.IdUsuario == IdUsuario))
            {
            // The Any check above is what stops FirstOrDefault from returning null on these lines;
            // without it a user outside the ranking would raise NullReferenceException.
            retorno.Usuario = ListaRankingCompleto.Where(w => w.IdUsuario == IdUsuario).FirstOrDefault().Usuario;
            retorno.Imagem = ListaRankingCompleto.Where(w => w.IdUsuario == IdUsuario).FirstOrDefault().Imagem;
            retorno.Cargo = ListaRankingCompleto.Where(w => w.IdUsuario == IdUsuario).FirstOrDefault().Cargo;
            retorno.Filial = ListaRankingCompleto.Where(w => w.IdUsuario == IdUsuario).FirstOrDefault().Filial;
            retorno.Posicao = ListaRankingCompleto.Where(w => w.IdUsuario == IdUsuario).FirstOrDefault().Posicao;
            retorno.Pontos = ListaRankingCompleto.Where(w => w.IdUsuario == IdUsuario).FirstOrDefault().Pontos;
            retorno.IdTipoNivel = ListaRankingCompleto.Where(w => w.IdUsuario == IdUsuario).FirstOrDefault().IdTipoNivel;
            }
            retorno.IdTipoRanking = IdTipoRanking;


            retorno.ListaRanking = ListaRankingCompleto;

            return retorno;
        }

        /// <summary>
        /// Builds one user's profile: current and best position, points, level and campaign from a
        /// single row, plus the list of achievements that belong to IdUsuario.
        /// </summary>
        public PerfilRankingDTO SelectPerfilRanking(int IdEmpresa, int IdUsuario, string caminhoImagem)
        {
            PerfilRankingDTO retorno = new PerfilRankingDTO();

            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            ListaParametros.Add(new SqlParameter("@IdUsuario", IdUsuario));
            ListaParametros.Add(new SqlParameter("@CaminhoImagem", caminhoImagem));

            var query = ExecuteDataTable("SelectPerfilRanking", ListaParametros);

            List<RetornoPerfilRankingDTO> ListaRankingCompleto = ZenraVel.Funcoes.Geral.ToList<RetornoPerfilRankingDTO>(query);

            // Duplicate rows for a user collapse to their first row, and then only the first group
            // is kept. With no rows at all, an empty profile is used.
            retorno = ListaRankingCompleto.Select(s => new PerfilRankingDTO()
            {
                IdUsuario = s.IdUsuario,
                Usuario = s.Usuario,
                Imagem = s.Imagem,
                Cargo = s.Cargo,
                Filial = s.Filial,
                PosicaoAtual = s.PosicaoAtual,
                PontosAtual = s.PontosAtual,
                IdTipoNivelAtual = s.IdTipoNivelAtual,
                CampanhaAtual = s.CampanhaAtual,
                PosicaoMelhor = s.PosicaoMelhor,
                PontosMelhor = s.PontosMelhor,
                IdTipoNivelMelhor = s.IdTipoNivelMelhor,
                CampanhaMelhor = s.CampanhaMelhor
            })
           .GroupBy(g => g.IdUsuario)
           .Select(s => s.First()).FirstOrDefault() ?? new PerfilRankingDTO();

            // Achievements are collected only when some row for IdUsuario carries an
            // IdTipoConquista; the profile fields above are taken from the first group whatever
            // its IdUsuario.
            if (ListaRankingCompleto.Where(w => w.IdUsuario == IdUsuario && w.IdTipoConquista.HasValue).Count() > 0)
            {
                // Achievements are deduplicated by type, keeping the first Nome seen. Example:
                // rows (type 2, A), (type 2, B), (type 3, C) give [2:A, 3:C] in that order.
                retorno.ListaConquistaGame = ListaRankingCompleto
                .Where(w => w.IdUsuario == IdUsuario)
                .Select(s => new ConquistaGameDTO()
                {
                    Nome = s.Nome,
                    IdTipoConquista = s.IdTipoConquista.Value
                })
              .GroupBy(g => g.IdTipoConquista)
              .Select(s => s.First()).ToList();
            }
            else
            {
                // An empty list instead of null, so callers can enumerate ListaConquistaGame
                // without checking for null.
                retorno.ListaConquistaGame = new List<ConquistaGameDTO>();
            }


            return retorno;
        }

        public List<RankingDetalheDTO> SelectDetalheRanking(int IdEmpresa, int IdUsuario, int IdTipoDetalheRanking)
        {
            List<RankingDetalheDTO> resultado = new List<RankingDetalheDTO>();

            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            ListaParametros.Add(new SqlParameter("@IdUsuario", IdUsuario));
            ListaParametros.Add(new SqlParameter("@IdTipoDetalheRanking", IdTipoDetalheRanking));

            var query = ExecuteDataTable("SelectDetalheRanking", ListaParametros);

            return ZenraVel.Funcoes.Geral.ToList<RankingDetalheDTO>(query);
        }

        /// <summary>
        /// Reads the user's current level as one value: the first entry Geral.ToList yields from
        /// the table is parsed with Convert.ToInt32.
        /// </summary>
        public int SelectNivelAtual(int IdEmpresa, int IdUsuario)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            ListaParametros.Add(new SqlParameter("@IdUsuario", IdUsuario));
            string query = ZenraVel.Funcoes.Geral.ToList(ExecuteDataTable("SelectNivelAtual", ListaParametros)).FirstOrDefault();
            // No rows makes FirstOrDefault return null, and an empty value gives ""; both become
            // level 0. Example: an empty result returns 0, a row holding "3" returns 3, and a
            // non-numeric value makes Convert.ToInt32 throw FormatException.
            if (string.IsNullOrEmpty(query))
            {
                query = "0";
            }
            return Convert.ToInt32(query);
        }

        /// <summary>
        /// Returns the NivelGameDTO rows for one company, unfiltered.
        /// </summary>
        public List<NivelGameDTO> SelectNivelGame(int IdEmpresa)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            var query = ExecuteDataTable("SelectNivelGame", ListaParametros);

            return ZenraVel.Funcoes.Geral.ToList<NivelGameDTO>(query);
        }

        /// <summary>
        /// This method and the four Insert methods after it take the same three ids and bind them
        /// to the same parameter names. They differ only in the command name they run, and each
        /// discards the ExecuteScalar result.
        /// </summary>
        public void InsertPontuacaoSincronismo(int idUsuario, int IdEmpresa, int IdTipoIndicadorGamefication)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdUsuario", idUsuario));
            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            ListaParametros.Add(new SqlParameter("@IdTipoIndicadorGamefication", IdTipoIndicadorGamefication));
            ExecuteScalar("InsertPontuacaoSincronismo", ListaParametros);
        }

        public void InsertPontuacaoNivelBateria(int idUsuario, int IdEmpresa, int IdTipoIndicadorGamefication)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdUsuario", idUsuario));
            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            ListaParametros.Add(new SqlParameter("@IdTipoIndicadorGamefication", IdTipoIndicadorGamefication));
            ExecuteScalar("InsertPontuacaoNivelBateria", ListaParametros);
        }

        public void InsertPontuacaoCheckInHorario(int idUsuario, int IdEmpresa, int IdTipoIndicadorGamefication)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdUsuario", idUsuario));
            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            ListaParametros.Add(new SqlParameter("@IdTipoIndicadorGamefication", IdTipoIndicadorGamefication));
            ExecuteScalar("InsertPontuacaoCheckInHorario", ListaParametros);
        }

        public void InsertPontuacaoCheckOutHorario(int idUsuario, int IdEmpresa, int IdTipoIndicadorGamefication)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdUsuario", idUsuario));
            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            ListaParametros.Add(new SqlParameter("@IdTipoIndicadorGamefication", IdTipoIndicadorGamefication));
            ExecuteScalar("InsertPontuacaoCheckOutHorario", ListaParametros);
        }

        public void InsertPontuacaoBrindeEntregue(int IdUsuario, int IdEmpresa, int IdTipoIndicadorGamefication)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdUsuario", IdUsuario));
            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            ListaParametros.Add(new SqlParameter("@IdTipoIndicadorGamefication", IdTipoIndicadorGamefication));
            ExecuteScalar("InsertPontuacaoBrindeEntregue", ListaParametros);
        }

        public void InsertPontuacaoUniformizada(int IdUsuario, int IdEmpresa, int IdTipoIndicadorGamefication)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdUsuario", IdUsuario));
            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            ListaParametros.Add(new SqlParameter("@IdTipoIndicadorGamefication", IdTipoIndicadorGamefication));
            ExecuteScalar("InsertPontuacaoUniformizada", ListaParametros);
        }
    }
}
