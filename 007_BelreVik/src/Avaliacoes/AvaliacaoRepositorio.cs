/*
 * Runs evaluation commands: InsertCalculoNotaAvaliacao for one evaluation, and three reads that
 * return mapped DTO lists by company and, for two of them, by user. Each method replaces the
 * inherited ListaParametros before calling ExecuteScalar or ExecuteDataTable. The reads pass the
 * table through Geral.ToList.
 */
using QualeMex.Avaliacoes;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using ZenraVel.Retornos;
using BelreVik.Base;
using ZenraVel.Funcoes;
using WellaNix.Avaliacoes;

namespace BelreVik.Avaliacoes
{
    public class AvaliacaoRepositorio : BaseRepositorio<Avaliacao>
    {

        /// <summary>
        /// Reports the outcome through Retorno instead of throwing. Sucesso becomes true once
        /// ExecuteScalar returns. Any exception is caught and becomes Sucesso false with a fixed
        /// message, so the exception's own text does not reach the caller.
        /// </summary>
        public Retorno InsertCalculoNotaAvaliacao(int IdAvaliacao)
        {
            var retorno = new Retorno();

            try
            {
                ListaParametros = new List<SqlParameter> {
                    new SqlParameter("@IdAvaliacao", IdAvaliacao)
                };

                var ret = ExecuteScalar("InsertCalculoNotaAvaliacao", ListaParametros);

                retorno.Sucesso = true;
            }
            catch (Exception ex)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao salvar a avaliação!";
            }

            return retorno;
        }

        /// <summary>
        /// Sends company and user ids to SelectAvaliacao and returns the rows mapped as
        /// AvaliacaoRealizadaDTO.
        /// </summary>
        public List<AvaliacaoRealizadaDTO> SelectAvaliacao(int IdEmpresa, int IdUsuario)
        {
            ListaParametros = new List<SqlParameter>() { 
                        new SqlParameter("@IdEmpresa", IdEmpresa),
                        new SqlParameter("@IdUsuario", IdUsuario)
                    };

            return ZenraVel.Funcoes.Geral.ToList<AvaliacaoRealizadaDTO>(ExecuteDataTable("SelectAvaliacao", ListaParametros));

        }

        /// <summary>
        /// Only the company id is sent; the rows come back mapped as TabsAvaliacaoDTO.
        /// </summary>
        public List<TabsAvaliacaoDTO> SelectTabsAvaliacao(int IdEmpresa)
        {
            ListaParametros = new List<SqlParameter>() {
                new SqlParameter("@IdEmpresa", IdEmpresa)
            };

            return ZenraVel.Funcoes.Geral.ToList<TabsAvaliacaoDTO>(ExecuteDataTable("SelectTabsAvaliacao", ListaParametros));
        }

        /// <summary>
        /// Sends company and user ids and maps the SelectPesquisaOnlineApp rows as
        /// PesquisaOnlineAppDTO.
        /// </summary>
        public List<PesquisaOnlineAppDTO> SelectPesquisaOnlineApp(int IdEmpresa, int IdUsuario)
        {
            ListaParametros = new List<SqlParameter>() {
                new SqlParameter("@IdEmpresa", IdEmpresa),
                new SqlParameter("@IdUsuario", IdUsuario)
            };

            return ZenraVel.Funcoes.Geral.ToList<PesquisaOnlineAppDTO>(ExecuteDataTable("SelectPesquisaOnlineApp", ListaParametros));
        }
    }
}
