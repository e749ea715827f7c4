/*
 * Records one price-table entry for a product: the DTO's table code, product code, description and
 * value are copied into a load entity and saved by the repository inside a Context opened and
 * disposed per call. Failures come back in the Retorno. A null from Save reports "preço não
 * incluido" and an exception reports its own message; both append the DTO serialized as JSON.
 */
using Newtonsoft.Json;
using MibeTec.Base;
using SydeRo;
using QualeMex.Integracao.Brasabex.Cargas;
using WellaNix.Integracao.Brasabex;
using ZenraVel.Retornos;
using BelreVik.Integracao.Brasabex;
using System;
using System.Web.Script.Serialization;

namespace MibeTec.Integracao.Brasabex
{
    public class ProdutoTabelaPrecoBrasabexBusiness : BaseBusiness<ProdutoTabelaPrecoBrasabexDTO>
    {
        /// <summary>
        /// One repository per business instance, made in the constructor; calls on the same
        /// instance share it while each still gets its own Context.
        /// </summary>
        private readonly ProdutoTabelaPrecoBrasabexRepositorio _produtoTabelaPrecoBrasabexRepositorio;

        public ProdutoTabelaPrecoBrasabexBusiness()
            {
                _produtoTabelaPrecoBrasabexRepositorio = new ProdutoTabelaPrecoBrasabexRepositorio();
            }

        public Retorno InsertProdutoTabelaPrecoBrasabex(ProdutoTabelaPrecoBrasabexDTO produtoTabelaPreco)
        {
            Retorno retorno = new Retorno();
            try
                {
                using (var contexto = new Context())
                    {
                    var produtoTabelaPrecoGravado = _produtoTabelaPrecoBrasabexRepositorio.Save(contexto, InsertEntidade(produtoTabelaPreco));
                    if (produtoTabelaPrecoGravado == null)
                        {
                        retorno.Sucesso = false;
                        retorno.Mensagem = $"InsertProdutoTabelaPrecoBrasabex - preço não incluido - " + new JavaScriptSerializer().Serialize(produtoTabelaPreco);
                        }
                    }
                }
            catch (Exception ex)
                {
                retorno.Sucesso = false;
                retorno.Mensagem = $"InsertProdutoTabelaPrecoBrasabex - Message: " + ex.Message + " - " + new JavaScriptSerializer().Serialize(produtoTabelaPreco);
                }
            return retorno;
        }

        private CargaProdutoTabelaPrecoBrasabex InsertEntidade(ProdutoTabelaPrecoBrasabexDTO produtoTabelaPreco)
            {
            CargaProdutoTabelaPrecoBrasabex rep = new CargaProdutoTabelaPrecoBrasabex();

            rep.CodTabPreco = produtoTabelaPreco.CodTabPreco;
            rep.CodProduto = produtoTabelaPreco.CodProduto;
            rep.Descricao = produtoTabelaPreco.Descricao;
            // Valor is copied by plain assignment with no check here, so zero or negative values
            // reach Save unchanged.
            rep.Valor = produtoTabelaPreco.Valor;

            return rep;
            }
        }
    }
