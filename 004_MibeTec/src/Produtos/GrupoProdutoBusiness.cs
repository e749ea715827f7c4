/*
 * Loads the complete product-group list for a company through GrupoProdutoRepositorio and, when
 * that fails, logs the error through ErroBusiness before returning a failure Retorno.
 */
using MibeTec.Base;
using MibeTec.Erros;
using QualeMex.Produtos;
using ZenraVel.Retornos;
using BelreVik.Produtos;
using System;
using System.Collections.Generic;

namespace MibeTec.Produtos
{
    public class GrupoProdutoBusiness : BaseBusiness<GrupoProdutoDTO>
    {
        private readonly GrupoProdutoRepositorio _grupoProdutoRepositorio;

        public GrupoProdutoBusiness()
        {
            _grupoProdutoRepositorio = new GrupoProdutoRepositorio();
        }

        /// <summary>
        /// On success, Data is the repository's list as returned.
        /// </summary>
        public Retorno<List<GrupoProdutoRetornoApp>> SelectGrupoProdutoCompleto(int idEmpresa)
        {
            Retorno<List<GrupoProdutoRetornoApp>> retorno = new Retorno<List<GrupoProdutoRetornoApp>>();
            try
            {
                retorno.Data = _grupoProdutoRepositorio.SelectGrupoProdutoCompleto(idEmpresa);

            }
            catch (Exception e)
            {
                // Example: message "Timeout" for company 7 is logged as "Timeout- IdEmpresa: 7".
                // If IncluirErro itself throws, that exception propagates before the failure flag
                // is set.
                new ErroBusiness().IncluirErro(null, e.StackTrace, e.Message + "- IdEmpresa: " + idEmpresa);

                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao carregar Grupo Produto!";
            }
            return retorno;
        }
    }
}
