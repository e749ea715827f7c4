/*
 * Turns one dynamic product tax payload into a CargaProdutoImpostoCyvilia entity and saves it
 * inside a Context, reporting the outcome as a Retorno. Insert calls InsertEntidade to convert
 * each field, then passes the entity to Save. A null result or any exception becomes a failed
 * Retorno whose message carries the payload serialized as JSON. Of the repositories the
 * constructor creates, Insert uses only _cargaProdutoImpostoCyviliaRepositorio.
 */
using Newtonsoft.Json;
using MibeTec.Base;
using SydeRo;
using WellaNix.Cargas.Cyvilia;
using WellaNix.Pedidos;
using WellaNix.Produtos;
using ZenraVel.Retornos;
using System;
using System.Web.Script.Serialization;
using QualeMex.Base;
using BelreVik.Cargas.Cyvilia;
using BelreVik.Pedidos;
using BelreVik.Produtos;

namespace MibeTec.Cargas.Cyvilia
{
    public class CargaProdutoImpostoBusiness : BaseBusiness<BaseDTO>
    {
        private readonly CargaProdutoImpostoCyviliaRepositorio _cargaProdutoImpostoCyviliaRepositorio;
        private readonly ProdutoRepositorio _produtoRepositorio;
        private readonly ImpostoRepositorio _impostoRepositorio;
        private readonly ProdutoImpostoRepositorio _produtoImpostoRepositorio;
        private readonly FamiliaRepositorio _familiaRepositorio;
        private readonly CategoriaRepositorio _categoriaRepositorio;
        private readonly SubCategoriaRepositorio _subCategoriaRepositorio;

        public CargaProdutoImpostoBusiness()
        {
            _cargaProdutoImpostoCyviliaRepositorio = new CargaProdutoImpostoCyviliaRepositorio();
            _produtoRepositorio = new ProdutoRepositorio();
            _impostoRepositorio = new ImpostoRepositorio();
            _produtoImpostoRepositorio = new ProdutoImpostoRepositorio();
            _familiaRepositorio = new FamiliaRepositorio();
            _categoriaRepositorio = new CategoriaRepositorio();
            _subCategoriaRepositorio = new SubCategoriaRepositorio();
        }

        public Retorno Insert(dynamic ProdutoImposto)
        {
            var retorno = new Retorno();
            
            try
            {
                using (var context = new Context())
                {
                    // InsertEntidade runs inside the try block, so a failed field conversion
                    // reaches the catch below just as a Save error does.
                    var entidadeProdutoImposto = _cargaProdutoImpostoCyviliaRepositorio.Save(context, InsertEntidade(ProdutoImposto));

                    // A null from Save counts as a failure with no exception text, so the message
                    // holds only the prefix and the serialized payload.
                    if (entidadeProdutoImposto == null)
                    {
                        retorno.Sucesso = false;
                        retorno.Mensagem = "CargaCyviliaProdutoImposto - " + new JavaScriptSerializer().Serialize(ProdutoImposto);
                    }
                }
            }
            catch (Exception ex)
            {
                retorno.Sucesso = false;
                // The message joins the exception text and the payload, so the failing record can
                // be traced from the Retorno alone.
                retorno.Mensagem = "CargaCyviliaProdutoImposto - Message: " + ex.Message + " - " + new JavaScriptSerializer().Serialize(ProdutoImposto);
            }

            return retorno;
        }

        private CargaProdutoImpostoCyvilia InsertEntidade(dynamic ProdutoImposto)
        {
            // A field that arrives as a string is parsed with the current thread culture, so under
            // pt-BR "1.5" becomes 15. A null produto or uf makes the dynamic ToString call throw,
            // and Insert catches that.
            var entidade = new CargaProdutoImpostoCyvilia
            {
                IdProduto = Convert.ToInt32(ProdutoImposto.id_produto),
                IdTabela = Convert.ToInt32(ProdutoImposto.id_tabela),
                PerIcmsST = Convert.ToDecimal(ProdutoImposto.per_icms_st),
                Preco = Convert.ToDecimal(ProdutoImposto.preco_prod),
                Produto = ProdutoImposto.produto.ToString(),
                UF = ProdutoImposto.uf.ToString(),
                ValorAliquotaIcmsCF = Convert.ToDecimal(ProdutoImposto.v_aliq_icms_cf),
                ValorAliquotaIcmsProp = Convert.ToDecimal(ProdutoImposto.v_aliq_icms_prop),
                ValorBaseST = Convert.ToDecimal(ProdutoImposto.v_base_st),
                ValorPerBaseIcms = Convert.ToDecimal(ProdutoImposto.v_per_base_icms),
                ValorPerBaseIcmsCF = Convert.ToDecimal(ProdutoImposto.v_per_base_icms_cf)
            };

            // Every loaded record starts active.
            entidade.Ativo = true;
            // The value passed is already a DateTime, so the pt-br format provider does not change
            // it and the result is the current local time.
            entidade.DataInclusao = Convert.ToDateTime(DateTime.Now, System.Globalization.CultureInfo.GetCultureInfo("pt-br").DateTimeFormat);

            return entidade;
        }
        
        public Retorno Carga()
        {
            var retorno = new Retorno();

            try
            {
                using (var context = new Context())
                {}
            }
            catch (Exception)
            {
                // Any exception here becomes a fixed message without the exception text.
                retorno.Sucesso = false;
                retorno.Mensagem = "CargaCyviliaProdutoImposto";
            }

            return retorno;
        }
    }
}
