/*
 * Persists one product to the integration tables. InsertEntidade copies the code, names, barcode,
 * weight, unit, and category and subcategory fields from the DTO into a load entity, and the
 * repository saves it inside a Context that exists only for that call. The result is reported
 * through Retorno and never thrown; a null save result or any exception sets Sucesso to false,
 * with a message that names the method and embeds the product as JSON.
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
    public class ProdutoBrasabexBusiness : BaseBusiness<ProdutoBrasabexDTO>
        {
        private readonly ProdutoBrasabexRepositorio _produtoBrasabexRepositorio;

        public ProdutoBrasabexBusiness()
            {
            _produtoBrasabexRepositorio = new ProdutoBrasabexRepositorio();
            }

        public Retorno InsertProdutoBrasabex(ProdutoBrasabexDTO produto)
            {
            Retorno retorno = new Retorno();
            try
                {
                using (var contexto = new Context())
                    {
                    // Building the entity happens inside the try and the using, so mapping errors
                    // such as a null product are caught and reported like save errors.
                    var produtoGravado = _produtoBrasabexRepositorio.Save(contexto, InsertEntidade(produto));
                    if (produtoGravado == null)
                        {
                        // The success path leaves Sucesso as a new Retorno holds it by default,
                        // and Mensagem is only filled on failure.
                        retorno.Sucesso = false;
                        retorno.Mensagem = $"InsertProdutoBrasabex - produto não incluido - " + new JavaScriptSerializer().Serialize(produto);
                        }
                    }
                }
            catch (Exception ex)
                {
                retorno.Sucesso = false;
                retorno.Mensagem = $"InsertProdutoBrasabex - Message: " + ex.Message + " - "+ new JavaScriptSerializer().Serialize(produto);
                }
            return retorno;
            }

        private CargaProdutoBrasabex InsertEntidade(ProdutoBrasabexDTO produto)
            {
            CargaProdutoBrasabex rep = new CargaProdutoBrasabex();

            rep.Codigo = produto.Codigo;
            rep.Nome = produto.Nome;
            rep.Descricao = produto.Descricao;
            rep.CodigoBarra = produto.CodigoBarra;
            rep.Peso = produto.Peso;
            rep.TipoUnidade = produto.TipoUnidade;
            rep.CodigoCategoria = produto.CodigoCategoria;
            rep.Categoria = produto.Categoria;
            rep.CodigoSubCategoria = produto.CodigoSubCategoria;
            rep.SubCategoria = produto.SubCategoria;

            return rep;
            }

        }
    }
