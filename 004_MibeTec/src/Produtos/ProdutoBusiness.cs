/*
 * Exposes product queries, registration and edits, each returning a Retorno with data, a success
 * flag and a Portuguese message in place of any exception. Several reads and the toggle also
 * record the exception's stack trace and message through ErroBusiness before reporting failure.
 * InsertProdutoCadastro is the step that ProcessoCadastroProduto runs inside its transaction. It
 * checks the name against the company's products on a separate Context, builds an active entity
 * with InsertEntidadeProduto and saves it on the Context it is given.
 */
using AutoMapper;
using MibeTec.Base;
using QualeMex.Base;
using QualeMex.Global;
using WellaNix.Produtos;
using ZenraVel.Retornos;
using BelreVik.Produtos;
using SydeRo;
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;

namespace MibeTec.Produtos
{
    public class ProdutoBusiness : BaseBusiness<BaseDTO>
    {
        private readonly ProdutoRepositorio _produtoRepositorio;

        public ProdutoBusiness()
        {
            _produtoRepositorio = new ProdutoRepositorio();
        }

        public Retorno<DataSet> SelectProdutoEmpresa(int idEmpresa, string caminhoImagem)
        {
            var retorno = new Retorno<DataSet>();
            try
            {
                retorno.Data = _produtoRepositorio.SelectProdutoEmpresa(idEmpresa, caminhoImagem);
            }
            catch (Exception e)
            {
                // Logged with no id as first argument and the company appended to the message,
                // e.g. "...- IdEmpresa: 7".
                new Erros.ErroBusiness().IncluirErro(null, e.StackTrace, e.Message + "- IdEmpresa: " + idEmpresa);
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao carregar Produtos!";
            }
            return retorno;
        }

        public Retorno AtivarDesativarProduto(int idProduto)
        {
            Retorno retorno = new Retorno();
            try
            {
                _produtoRepositorio.AtivarDesativarProduto(idProduto);
                retorno.Mensagem = "O Produto foi alterado com sucesso";
            }
            catch (Exception e)
            {
                new Erros.ErroBusiness().IncluirErro(idProduto, e.StackTrace, e.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = "Erro ao alterar o Produto!";
            }
            return retorno;
        }

        public Retorno<List<ProdutoPrecoDTO>> SelectProdutoPreco(int idEmpresa, int idUsuario)
        {

            var retorno = new Retorno<List<ProdutoPrecoDTO>>();
            try
            {
                var lisProdutoPreco = _produtoRepositorio.SelectProdutoPreco(idEmpresa, idUsuario);
                // The repository result is mapped by member name onto ProdutoPrecoDTO at runtime,
                // while SelectProdutoPrecoCliente below returns its repository list unmapped.
                retorno.Data = Mapper.DynamicMap<List<ProdutoPrecoDTO>>(lisProdutoPreco);
            }
            catch (Exception e)
            {
                new Erros.ErroBusiness().IncluirErro(idUsuario, e.StackTrace, e.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao carregar Produto Preço!";
            }
            return retorno;
        }

        /// <summary>
        /// Parameters come as idUsuario then idEmpresa, the reverse of SelectProdutoPreco, so
        /// callers must not swap them.
        /// </summary>
        public Retorno<List<ProdutoImpostoDTO>> SelectProdutoImposto(int idUsuario, int idEmpresa)
        {

            var retorno = new Retorno<List<ProdutoImpostoDTO>>();
            try
            {
                retorno.Data = _produtoRepositorio.SelectProdutoImposto(idUsuario, idEmpresa);
            }
            catch (Exception e)
            {
                new Erros.ErroBusiness().IncluirErro(idUsuario, e.StackTrace, e.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao carregar Produto Imposto!";
            }
            return retorno;
        }

        public Retorno<DataSet> SelectCadastroProduto(int IdEmpresa, bool Status, string CampoBusca)
        {
            var retorno = new Retorno<DataSet>();
            try
            {
                retorno.Data = _produtoRepositorio.SelectCadastroProduto(IdEmpresa, Status, CampoBusca);
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar Produto!";
            }
            return retorno;
        }

        public Retorno<int> InsertProdutoCadastro(Context context, ProdutoCadastroDTO Produto)
        {
            Retorno<int> retorno = new Retorno<int>();

            try
            {
                // The check uses its own Context, not the one passed in. When a product of this
                // company already has the same Nome, the method returns at once with the duplicate
                // message, without setting Data or saving anything.
                if(ValidaDuplicidade(Produto.IdEmpresa, Produto.Nome))
                {
                    retorno.Sucesso = true;
                    retorno.Mensagem = "O Produto digitado já existe e não poderá ser cadastrada novamente!";
                    return retorno;
                }

                var ProdutoRetorno = _produtoRepositorio.Save(context, InsertEntidadeProduto(Produto));

                // A null entity from Save counts as a failed save even though no exception was
                // thrown.
                if(ProdutoRetorno != null)
                {
                    retorno.Data = ProdutoRetorno.Id;
                }
                else
                {
                    retorno.Sucesso = false;
                    retorno.Mensagem = "Erro ao Salvar Produto";
                }
            }
            catch (Exception e)
            {
                retorno.Sucesso = false;
                // The raw exception text becomes the message, and ProcessoCadastroProduto passes
                // it on unchanged.
                retorno.Mensagem = e.Message;
            }

            return retorno;
        }

        public Retorno AlterarProduto(ProdutoCadastroDTO ProdutoDTO)
        {
            Retorno retorno = new Retorno();
            try
            {
                // The DTO goes straight to the repository, and no duplicate-name check is made on
                // edit.
                _produtoRepositorio.AlterarProduto(ProdutoDTO);
                retorno.Mensagem = "Produto alterado com sucesso!";
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Erro ao alterar Produto!";
            }
            return retorno;
        }

        /// <summary>
        /// Copies every registration field and marks the product active; the pt-br provider does
        /// not alter the DateTime value stored.
        /// </summary>
        private Produto InsertEntidadeProduto(ProdutoCadastroDTO Produto)
        {
            var retorno = new Produto
            {
                Nome = Produto.Nome,
                Descricao = Produto.Descricao,
                IdEmpresa = Produto.IdEmpresa,
                IdTipoProduto = Produto.IdTipoProduto,
                IdSubCategoria = Produto.IdSubCategoria,
                IdMarca = Produto.IdMarca,
                Ativo = true,
                Imagem = Produto.Imagem,
                Codigo = Produto.Codigo,
                CodigoBarra = Produto.CodigoBarra,
                Peso = Produto.Peso,
                IdTipoUnidade = Produto.IdTipoUnidade,
                DataInclusao = Convert.ToDateTime(DateTime.Now, CultureInfo.GetCultureInfo("pt-br").DateTimeFormat)
            };
            return retorno;
        }
        /// <summary>
        /// Exact Nome match within the company, on a fresh Context that is disposed after the
        /// single query.
        /// </summary>
        private bool ValidaDuplicidade(int idEmpresa, string nome)
        {
            bool retorno = false;
            using (Context context = new Context())
            {
                var x = context.Produto.FirstOrDefault(f => f.IdEmpresa == idEmpresa && f.Nome == nome);

                if (x != null)
                {
                    retorno = true;
                }
            }

            return retorno;
        }

        public Retorno<ProdutoCadastroDTO> SelectProduto(int IdProduto)
        {
            Retorno<ProdutoCadastroDTO> retorno = new Retorno<ProdutoCadastroDTO>();
            var context = new Context();
            try
            {
                var ProdutoRetorno = _produtoRepositorio.SelectProduto(IdProduto);
                retorno.Data = Mapper.DynamicMap<ProdutoCadastroDTO>(ProdutoRetorno);

            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Nenhum Produto encontrado!";
            }

            return retorno;

        }

        public Retorno<List<string>> SelectNomeProdutos(List<int> IdProdutos)
        {
            Retorno<List<string>> retorno = new Retorno<List<string>>();
            var context = new Context();
            try
            {
                 // Data is whatever list the repository returns for the given ids, and an
                 // exception is reported as not found.
                 retorno.Data = _produtoRepositorio.SelectNomeProdutos(IdProdutos);
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Nenhum Produto encontrado!";
            }

            return retorno;
        }

        public Retorno<List<ProdutoPrecoClienteDTO>> SelectProdutoPrecoCliente(int idEmpresa, int idUsuario)
        {

            var retorno = new Retorno<List<ProdutoPrecoClienteDTO>>();
            try
            {
                retorno.Data = _produtoRepositorio.SelectProdutoPrecoCliente(idEmpresa, idUsuario);
            }
            catch (Exception e)
            {
                // Logs the user id with the stack trace before reporting failure.
                new Erros.ErroBusiness().IncluirErro(idUsuario, e.StackTrace, e.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao carregar Produto Preço!";
            }
            return retorno;
        }
    }
}
