/*
 * Loads a company's stock list from EstoqueRepositorio, turns it into EstoqueDTO objects with
 * AutoMapper and wraps the outcome in a Retorno. Callers get either the data or a failure flag
 * with a message, never an exception.
 */
using AutoMapper;
using MibeTec.Base;
using MibeTec.Erros;
using QualeMex.Estoque;
using ZenraVel.Retornos;
using BelreVik.Estoque;
using System;
using System.Collections.Generic;

namespace MibeTec.Estoque
{
    public class EstoqueBusiness : BaseBusiness<EstoqueDTO>
    {
        private readonly EstoqueRepositorio _estoque;
        
        public EstoqueBusiness()
        {
            _estoque = new EstoqueRepositorio();
        }

        public Retorno<List<EstoqueDTO>> SelectEstoque(int idEmpresa, string caminhoImagemProduto)
        {
            var retorno = new Retorno<List<EstoqueDTO>>();

            try
            {
                var estoque = _estoque.SelectEstoque(idEmpresa, caminhoImagemProduto);

                retorno.Data = Mapper.DynamicMap<List<EstoqueDTO>>(estoque);
            }
            catch (Exception ex)
            {
                // The company id, stack trace and message are recorded through ErroBusiness before
                // the failure is reported in the result.
                new ErroBusiness().IncluirErro(idEmpresa, ex.StackTrace, ex.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao carregar estoque!";
            }

            return retorno;
        }
    }
}
