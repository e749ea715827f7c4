/*
 * Loads price tables for company 66 from incoming records into staging, then rebuilds the
 * company's live price tables from that staging data. Insert maps one dynamic record to a staging
 * row and saves it, and reports failures through Retorno rather than exceptions. Carga deactivates
 * every live table for the company and then recreates or reactivates one table per distinct staged
 * name and code. If the rebuild fails, Carga writes back the active flags it read before starting.
 * Each public step opens its own Context, so each step commits on its own.
 */
using System;
using System.Data.Entity;
using System.Linq;
using System.Web.Script.Serialization;
using MibeTec.Base;
using SydeRo;
using QualeMex.Base;
using WellaNix.Base;
using WellaNix.Cargas.Cyvilia;
using WellaNix.Produtos;
using ZenraVel.Retornos;
using BelreVik.Cargas.Cyvilia;
using BelreVik.Produtos;

namespace MibeTec.Cargas.Cyvilia
{
    public class CargaTabelaPrecoBusiness : BaseBusiness<BaseDTO>
    {
        /// <summary>
        /// Writes staging rows in Insert, using the Context passed to Save.
        /// </summary>
        private readonly CargaTabelaPrecoCyviliaRepositorio _cargaTabelaPrecoCyviliaRepositorio;
        /// <summary>
        /// Used only to create live tables that have no row with a matching name.
        /// </summary>
        private readonly TabelaPrecoRepositorio _tabelaPrecoRepositorio;

        public CargaTabelaPrecoBusiness()
        {
            _cargaTabelaPrecoCyviliaRepositorio = new CargaTabelaPrecoCyviliaRepositorio();
            _tabelaPrecoRepositorio = new TabelaPrecoRepositorio();
        }

        /// <summary>
        /// Errors from mapping or saving are caught and not rethrown. On failure, Mensagem carries
        /// the serialized input record, and on an exception it also carries ex.Message.
        /// </summary>
        public Retorno Insert(dynamic TabelaPreco)
        {
            var retornoInsert = new Retorno();
            try
            {
                using (var context = new Context())
                {
                    var e = InsertEntidade(TabelaPreco);
                    var insert = _cargaTabelaPrecoCyviliaRepositorio.Save(context, e);
                    // A null result from Save is treated as a failed insert.
                    if (insert == null)
                    {
                        retornoInsert.Sucesso = false;
                        retornoInsert.Mensagem = "CargaCyviliaTabelaPreco - " + new JavaScriptSerializer().Serialize(TabelaPreco);
                    }
                }
            }
            catch (Exception ex)
            {
                retornoInsert.Sucesso = false;
                retornoInsert.Mensagem = "CargaCyviliaTabelaPreco - " + "Message: " + ex.Message + " - " + new JavaScriptSerializer().Serialize(TabelaPreco);
            }

            return retornoInsert;
        }

        /// <summary>
        /// Calling ToString on a member that is null throws. Insert catches that exception and
        /// turns it into a failed Retorno.
        /// </summary>
        private CargaTabelaPrecoCyvilia InsertEntidade(dynamic TabelaPreco)
        {
            var entidade = new CargaTabelaPrecoCyvilia
            {
                Codigo = TabelaPreco.cod_tabela.ToString(),
                CodicaoPagamento = TabelaPreco.condicao_pagto.ToString(),
                Desconto = TabelaPreco.desconto.ToString(),
                Nome = TabelaPreco.descricao.ToString(),
                Descricao = TabelaPreco.des_detalhada.ToString(),
                Filial = TabelaPreco.filial.ToString(),
                Item = TabelaPreco.item.ToString(),
                Preco = Convert.ToDecimal(TabelaPreco.preco),
                QtdeMinima = (TabelaPreco.qt_minima != null) ? Convert.ToInt32(TabelaPreco.qt_minima) : 0,
                QtdeMaxima = (TabelaPreco.qt_max != null) ? Convert.ToInt32(TabelaPreco.qt_max) : 0,
                TipoPagamento = TabelaPreco.tipo_pagto.ToString()
            };

            entidade.Ativo = true;
            // The culture argument leaves the value unchanged, so this stores DateTime.Now in
            // server local time.
            entidade.DataInclusao = Convert.ToDateTime(DateTime.Now, global::System.Globalization.CultureInfo.GetCultureInfo("pt-br").DateTimeFormat);

            return entidade;
        }

        public Retorno Carga()
        {
            var produtoInsert = new Retorno();

            try
            {
                // Each step opens its own context, so this one is not shared with them;
                // deactivation is committed before the rebuild begins, and a failing rebuild
                // restores the active flags read here beforehand.
                using (var context = new Context())
                {
                    // Snapshot of the live rows. This context keeps tracking them with the Ativo
                    // values read here.
                    var estadoAnterior = context.TabelaPrecos.Where(w => w.IdEmpresa == 66).ToList();
                    produtoInsert = InativaEntidades();
                    // A failure while deactivating is returned without running the rebuild.
                    // Deactivation runs first so that any table whose name is absent from
                    // staging stays inactive.
                    if (!produtoInsert.Sucesso)
                        return produtoInsert;
                    produtoInsert = CargaTabelaPreco();
                    if (!produtoInsert.Sucesso)
                    {
                        foreach (var entity in estadoAnterior)
                            context.Entry(entity).Property(p => p.Ativo).IsModified = true;
                        context.SaveChanges();
                    }
                }
            }
            catch (Exception ex)
            {

                // The exception's own message is not kept in Mensagem.
                produtoInsert.Sucesso = false;
                produtoInsert.Mensagem = "CargaCyviliaTabelaPreco";
            }

            return produtoInsert;
        }

        public Retorno InativaEntidades()
        {
            var retorno = new Retorno();

            try
            {
                using (var context = new Context())
                {
                    var entityList = context.TabelaPrecos.Where(w => w.IdEmpresa == 66).ToList();
                    // With no live rows, nothing is saved and the result stays as it was created.
                    if (entityList.Any())
                    {
                        foreach (var entity in entityList)
                        {
                            entity.Ativo = false;
                            entity.DataAtualizacao = Convert.ToDateTime(DateTime.Now, global::System.Globalization.CultureInfo.GetCultureInfo("pt-br").DateTimeFormat);
                        }
                        // All rows are committed in a single SaveChanges call.
                        context.SaveChanges();
                    }
                }
            }
            catch (Exception ex)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "CargaCyviliaTabelaPreco";
            }

            return retorno;
        }

        public Retorno CargaTabelaPreco()
        {
            var retorno = new Retorno();

            try
            {
                using (var context = new Context())
                {
                    // Distinct applies to the (Nome, Codigo) pair. If one name is staged with
                    // codes A and B, two items are returned.
                    var entityList = context.CargaTabelaPrecoCyvilias.Select(s => new { s.Nome, s.Codigo }).Distinct().ToList();

                    if (entityList.Any())
                    {
                        foreach (var item in entityList)
                        {
                            // Rows are matched by Nome alone. In the A/B example, both items
                            // update the same row, and the code handled last in the loop is the
                            // one that stays.
                            var entity = context.TabelaPrecos.Where(w => w.IdEmpresa == 66 && w.Nome == item.Nome).FirstOrDefault();

                            if (entity != null)
                            {
                                entity.Nome = item.Nome;
                                entity.Codigo = item.Codigo;


                                entity.Ativo = true;
                                entity.DataAtualizacao = Convert.ToDateTime(DateTime.Now, global::System.Globalization.CultureInfo.GetCultureInfo("pt-br").DateTimeFormat);
                                // Each update is committed on its own. If a later item fails,
                                // earlier items stay saved.
                                context.SaveChanges();
                            }
                            else
                            {
                                TabelaPreco tabelaPreco = new TabelaPreco();
                                tabelaPreco.Nome = item.Nome;
                                tabelaPreco.Codigo = item.Codigo;
                                tabelaPreco.IdEmpresa = 66;
                                tabelaPreco.Ativo = true;
                                tabelaPreco.DataInclusao = Convert.ToDateTime(DateTime.Now, global::System.Globalization.CultureInfo.GetCultureInfo("pt-br").DateTimeFormat);
                                // Saved through the repository rather than through this context.
                                _tabelaPrecoRepositorio.Save(tabelaPreco);
                            }
                        }

                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure makes Carga restore the flags from its snapshot.
                retorno.Sucesso = false;
                retorno.Mensagem = "CargaCyviliaTabelaPreco";
            }

            return retorno;
        }
    }
}
