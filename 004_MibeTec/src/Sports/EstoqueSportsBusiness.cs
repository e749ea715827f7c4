/*
 * Business layer for stock movement records of sports products. Each public method wraps an
 * EstoqueSportsRepositorio call or a direct Context update in a try/catch and reports the outcome
 * through a Retorno with a translated message. Reads, activation changes and consolidated exports
 * hand off directly to the repository created in the constructor, log failures through
 * ErroBusiness and return the txtOcorreuErro term. InsertUpdateEstoqueSports is the only method
 * with rules of its own. It first asks ValidaDuplicidade whether an active movement already exists
 * for the same sale, then either updates the tracked row in the caller's Context or builds a new
 * active row with InsertEntidade and saves it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SydeRo;
using WellaNix.Sports;
using BelreVik.Sports;
using BelreVik.Global;
using ZenraVel.Retornos;
using QualeMex.Sports;
using System.Globalization;
using System.Data;
using QualeMex.Base;
using QualeMex.Sports;
using MibeTec.Erros;

namespace MibeTec.Sports
{
    public class EstoqueSportsBusiness : Base.BaseBusiness<EstoqueSportsDTO>
    {
        /// <summary>
        /// Created once in the constructor and shared by every method of the instance; methods that
        /// must join the caller's unit of work pass their contexto to it explicitly.
        /// </summary>
        private readonly EstoqueSportsRepositorio _estoqueSportsRepositorio;

        public EstoqueSportsBusiness()
        {
            _estoqueSportsRepositorio = new EstoqueSportsRepositorio();
        }

        /// <summary>
        /// Método responsável por buscar Estoque e serviço Sports por id
        /// </summary>
        /// <param name="Id"></param>
        /// <param name="IdEmpresa"></param>
        /// <param name="IdUsuario"></param>
        /// <returns></returns>
        public Retorno<EstoqueSportsDTO> SelectEstoqueSportsPorId(int Id, int IdUsuario, int IdEmpresa)
        {
            // Data keeps its default unless the repository call returns; on failure the exception
            // is logged against IdUsuario and the message is translated for that user and company.
            Retorno<EstoqueSportsDTO> retorno = new Retorno<EstoqueSportsDTO>();
            try
            {
                retorno.Data = _estoqueSportsRepositorio.SelectEstoqueSportsPorId(Id);
            }
            catch (Exception e)
            {
                new ErroBusiness().IncluirErro(IdUsuario, e.StackTrace, e.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(IdUsuario, IdEmpresa, "txtOcorreuErro");
            }

            return retorno;
        }


        /// <summary>
        /// Método responsável por desativar
        /// </summary>
        /// <param name="Id"></param>
        /// <param name="IdEmpresa"></param>
        /// <param name="IdUsuario"></param>
        /// <returns></returns>
        public Retorno AtivarDesativar(int Id, int IdUsuario, int IdEmpresa)
        {
            Retorno retorno = new Retorno();
            try
            {
                // The activation change itself happens in the repository; this method only reports
                // the outcome, using the txtRegistroCadastrado term on success.
                _estoqueSportsRepositorio.AtivarDesativar(Id);
                retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(IdUsuario, IdEmpresa, "txtRegistroCadastrado");
            }
            catch (Exception e)
            {
                // Errors from this method are logged with a null user id, while the select methods
                // pass IdUsuario.
                new ErroBusiness().IncluirErro(null, e.StackTrace, e.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(IdUsuario, IdEmpresa, "txtOcorreuErro");
            }

            return retorno;
        }



        /// <summary>
        /// Método responsável por desativar os itens do estoque de acordo com o item da venda
        /// </summary>
        /// <param name="IdVenda"></param>
        /// <param name="IdEmpresa"></param>
        /// <param name="IdUsuario"></param>
        /// <returns></returns>
        public Retorno AtivarDesativarByIdVenda(Context contexto, int IdVenda, int IdUsuario, int IdEmpresa)
        {
            Retorno retorno = new Retorno();
            try
            {
                // Runs on the caller's contexto, so the change to the movements of sale IdVenda
                // becomes part of whatever work the caller is doing on that context.
                _estoqueSportsRepositorio.AtivarDesativarByIdVenda(contexto, IdVenda);
                retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(IdUsuario, IdEmpresa, "txtRegistroCadastrado");
            }
            catch (Exception e)
            {
                new ErroBusiness().IncluirErro(null, e.StackTrace, e.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(IdUsuario, IdEmpresa, "txtOcorreuErro");
            }

            return retorno;
        }


        /// <summary>
        /// Método responsável por buscar o estoque total em sports por empresa
        /// </summary>
        /// <param name="IdEmpresa"></param>
        /// <param name="IdUsuario"></param>
        /// <returns></returns>
        public Retorno<List<EstoqueSportsDTO>> SelectEstoqueSports(int IdUsuario, int IdEmpresa, int IdCliente)
        {
            Retorno<List<EstoqueSportsDTO>> retorno = new Retorno<List<EstoqueSportsDTO>>();
            try
            {
                // Filters by company and client only; IdUsuario serves just for error logging and
                // message translation.
                retorno.Data = _estoqueSportsRepositorio.SelectEstoqueSports(IdEmpresa, IdCliente);
            }
            catch (Exception e)
            {
                new ErroBusiness().IncluirErro(IdUsuario, e.StackTrace, e.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(IdUsuario, IdEmpresa, "txtOcorreuErro");
            }

            return retorno;
        }

        /// <summary>
        /// Método responsável por incluir estoqueSports
        /// </summary>
        /// <param name="contexto"></param>
        /// <param name="EstoqueSports"></param>
        /// <returns></returns>
        public Retorno InsertUpdateEstoqueSports(Context contexto, EstoqueSportsDTO EstoqueSports)
        {
            Retorno retorno = new Retorno();
            try
            {

                // Loaded before the duplicate check so the update branch can change the tracked
                // entity; for a new record (Id 0) it is not used.
                EstoqueSports estoqueSports = contexto.EstoqueSportss.FirstOrDefault(x => x.Id == EstoqueSports.Id);

                // ValidaDuplicidade queries through its own Context rather than contexto. A
                // duplicate is reported with Sucesso true and the txtRegistroDuplicado term and
                // nothing is written, so callers must look at the message to tell it apart from a
                // save.
                if (ValidaDuplicidade(EstoqueSports.IdTipoFluxoItemEstoque, EstoqueSports.IdProdutoSports, EstoqueSports.IdUsuario, EstoqueSports.IdVendaSports, EstoqueSports.DataInclusao, EstoqueSports.Id))
                {
                    retorno.Sucesso = true;
                    retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(EstoqueSports.IdUsuario, EstoqueSports.IdEmpresa, "txtRegistroDuplicado");
                    return retorno;
                }
                else
                {
                    // A positive Id means an update and zero or less means an insert. If no row
                    // has that Id, estoqueSports is null, the first assignment throws, and the
                    // catch returns the error term.
                    if (EstoqueSports.Id > 0)
                    {

                        // Only flow type, product, user and quantity are copied; the stored sale,
                        // company, client, Ativo and DataInclusao keep their values.
                        estoqueSports.Id = EstoqueSports.Id;
                        estoqueSports.IdTipoFluxoItemEstoque = EstoqueSports.IdTipoFluxoItemEstoque;
                        estoqueSports.IdProdutoSports = EstoqueSports.IdProdutoSports;
                        estoqueSports.IdUsuario = EstoqueSports.IdUsuario;
                        estoqueSports.Quantidade = EstoqueSports.Quantidade;
                        // Convert.ToDateTime on a DateTime returns the same value, so this stores
                        // the server's local DateTime.Now and the pt-br culture has no effect.
                        estoqueSports.DataAtualizacao = Convert.ToDateTime(DateTime.Now, CultureInfo.GetCultureInfo("pt-br").DateTimeFormat);

                        // SaveChanges is called on the caller's contexto, so any other pending
                        // changes on it are written in the same call.
                        contexto.SaveChanges();

                        retorno.Sucesso = true;
                        retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(EstoqueSports.IdUsuario, EstoqueSports.IdEmpresa, "txtRegistroCadastrado");
                    }
                    else
                    {
                        // The DTO's Id and DataInclusao are not carried over; InsertEntidade sets
                        // Ativo and a fresh inclusion time, and Data then returns the Id of the
                        // entity that Save gives back.
                        EstoqueSports estoqueSportsAdd = _estoqueSportsRepositorio.Save(contexto, InsertEntidade(EstoqueSports));

                        retorno.Data = estoqueSportsAdd.Id;
                        retorno.Sucesso = true;
                        retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(EstoqueSports.IdUsuario, EstoqueSports.IdEmpresa, "txtRegistroCadastrado");
                    }
                }
            }
            catch (Exception)
            {
                // Failures in this method are not passed to ErroBusiness; only the translated
                // error term is returned.
                retorno.Sucesso = false;
                retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(EstoqueSports.IdUsuario, EstoqueSports.IdEmpresa, "txtOcorreuErro");
            }

            return retorno;
        }
        /// <summary>
        /// Maps the DTO to a new entity for insertion. It copies the keys and quantity, sets Ativo
        /// to true and stamps DataInclusao with the current local time; Id stays at its default.
        /// </summary>
        private EstoqueSports InsertEntidade(EstoqueSportsDTO estoqueSports)
        {
            EstoqueSports model = new EstoqueSports()
            {
                IdTipoFluxoItemEstoque = estoqueSports.IdTipoFluxoItemEstoque,
                IdProdutoSports = estoqueSports.IdProdutoSports,
                Quantidade = estoqueSports.Quantidade,
                IdVendaSports = estoqueSports.IdVendaSports,
                IdUsuario = estoqueSports.IdUsuario,
                IdEmpresa = estoqueSports.IdEmpresa,
                IdCliente = estoqueSports.IdCliente,
                Ativo = true,
                DataInclusao = Convert.ToDateTime(DateTime.Now, CultureInfo.GetCultureInfo("pt-br").DateTimeFormat)
            };

            return model;
        }



        /// <summary>
        /// Returns true only when IdVenda is non-null and nonzero and another active movement has
        /// the same flow type, product, user and sale. When Id is nonzero, that row is excluded so
        /// an update does not match itself. Example: IdVenda 5, Id 12 and active matching rows 12
        /// and 30 for sale 5 leave row 30, giving true; with only row 12 present the list ends
        /// empty and the result is false.
        /// </summary>
        private bool ValidaDuplicidade(int IdTipoFluxoItemEstoque, int IdProduto, int IdUsuario, int? IdVenda, DateTime DataInclusao, int Id)
        {
            bool Retorno = false;

            using (var contexto = new Context())
            {
                // Only active rows count. The database query covers flow type, product and user,
                // and the sale and Id filters below run in memory on the loaded list.
                List<EstoqueSports> listEstoqueSports = contexto.EstoqueSportss.Where(w => w.IdTipoFluxoItemEstoque == IdTipoFluxoItemEstoque && w.IdProdutoSports == IdProduto && w.IdUsuario == IdUsuario && w.Ativo == true).ToList();

                    if (IdVenda != null && IdVenda != 0)
                    {
                        listEstoqueSports = listEstoqueSports.Where(w => w.IdVendaSports == IdVenda).ToList();
                    }


                    if (Id != 0)
                    {
                        listEstoqueSports = listEstoqueSports.Where(w => w.Id != Id).ToList();
                    }

                    // A movement with no sale (null or Id 0) is never a duplicate.
                    if (IdVenda == null || IdVenda == 0)
                    {
                        Retorno = false;
                    }
                    else
                    {
                        if (listEstoqueSports.Count() > 0)
                        {
                            Retorno = true;
                        }

                    }

            }

            return Retorno;
        }



        /// <summary>
        /// Método responsável por buscar o estoque total em sports por empresa.
        /// </summary>
        /// <param name="IdEmpresa"></param>
        /// <param name="IdUsuario"></param>
        /// <returns></returns>
        public Retorno<List<EstoqueSportsConsolidadoDTO>> SelectEstoqueSportsConsolidado(int IdEmpresa, int IdUsuario, int[] IdCliente, int[] IdProdutoSports, int[] IdCategoriaSports, DateTime Data)
        {
            Retorno<List<EstoqueSportsConsolidadoDTO>> retorno = new Retorno<List<EstoqueSportsConsolidadoDTO>>();
            try
            {
                // The arrays and Data are passed to the repository unchanged; this method adds
                // only error handling and message translation.
                retorno.Data = _estoqueSportsRepositorio.SelectEstoqueSportsConsolidado(IdEmpresa, IdCliente, IdProdutoSports, IdCategoriaSports, Data);
            }
            catch (Exception e)
            {
                new ErroBusiness().IncluirErro(IdUsuario, e.StackTrace, e.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(IdUsuario, IdEmpresa, "txtOcorreuErro");
            }

            return retorno;
        }

        /// <summary>
        /// Método responsável por buscar o estoque por id do produto
        /// </summary>
        /// <param name="IdEmpresa"></param>
        /// <param name="IdUsuario"></param>
        /// <returns></returns>
        public Retorno<List<EstoqueSportsDTO>> SelectEstoqueSportsPorIdProduto(int IdUsuario, int IdEmpresa, int IdCliente, int IdProdutoSports)
        {
            Retorno<List<EstoqueSportsDTO>> retorno = new Retorno<List<EstoqueSportsDTO>>();
            try
            {
                // Filters by company, client and product; IdUsuario serves only for logging and
                // translation.
                retorno.Data = _estoqueSportsRepositorio.SelectEstoqueSportsPorIdProduto(IdEmpresa, IdCliente, IdProdutoSports);
            }
            catch (Exception e)
            {
                new ErroBusiness().IncluirErro(IdUsuario, e.StackTrace, e.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(IdUsuario, IdEmpresa, "txtOcorreuErro");
            }

            return retorno;
        }

        /// <summary>
        /// Método responsável por buscar o estoque total em sports por empresa.
        /// </summary>
        /// <param name="IdEmpresa"></param>
        /// <param name="IdUsuario"></param>
        /// <returns></returns>
        public Retorno<DataSet> SelectEstoqueSportsConsolidadoExportar(int IdEmpresa, int IdUsuario, int[] IdCliente, int[] IdProdutoSports, int[] IdCategoriaSports, DateTime Data)
        {
            Retorno<DataSet> retorno = new Retorno<DataSet>();
            try
            {
                // Returns the DataSet the repository builds for export, using the same filters as
                // SelectEstoqueSportsConsolidado.
                retorno.Data = _estoqueSportsRepositorio.SelectEstoqueSportsConsolidadoExportar(IdEmpresa, IdCliente, IdProdutoSports, IdCategoriaSports, Data);
            }
            catch (Exception e)
            {
                new ErroBusiness().IncluirErro(IdUsuario, e.StackTrace, e.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(IdUsuario, IdEmpresa, "txtOcorreuErro");
            }

            return retorno;
        }

        /// <summary>
        /// Método responsável por buscar o estoque de produto total em sports por empresa.
        /// </summary>
        /// <param name="IdEmpresa"></param>
        /// <param name="IdUsuario"></param>
        /// <returns></returns>
        public Retorno<DataSet> SelectEstoqueProdutoSportsConsolidadoExportar(int IdEmpresa, int IdUsuario, int[] IdCliente, int[] IdProdutoSports, int[] IdCategoriaSports, DateTime Data)
        {
            Retorno<DataSet> retorno = new Retorno<DataSet>();
            try
            {
                // Takes the same filters as the movement export above but calls the repository's
                // product-level export.
                retorno.Data = _estoqueSportsRepositorio.SelectEstoqueProdutoSportsConsolidadoExportar(IdEmpresa, IdCliente, IdProdutoSports, IdCategoriaSports, Data);
            }
            catch (Exception e)
            {
                new ErroBusiness().IncluirErro(IdUsuario, e.StackTrace, e.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(IdUsuario, IdEmpresa, "txtOcorreuErro");
            }

            return retorno;
        }
    }
}
