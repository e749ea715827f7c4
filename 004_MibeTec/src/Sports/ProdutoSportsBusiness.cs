/*
 * Handles sports products: reads, filtered listings, export data, activation toggling and a
 * combined insert-or-update, each wrapping its repository call in a Retorno. The read methods log
 * any exception through ErroBusiness and return a translated error term for the given user and
 * company. InsertUpdateProdutoSports opens its own context and runs ValidaDuplicidade on a second
 * context. It then either edits the tracked row in place and saves, or builds a fresh entity with
 * InsertEntidade and saves it through the repository. IdUsuario is used only for logging and
 * message lookup, never as a query argument.
 */
using AutoMapper;
using MibeTec.Erros;
using QualeMex.Sports;
using WellaNix.Sports;
using ZenraVel.Retornos;
using BelreVik.Global;
using BelreVik.Sports;
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;

namespace MibeTec.Sports
{
    public class ProdutoSportsBusiness : Base.BaseBusiness<ProdutoSportsDTO>
    {
        /// <summary>
        /// One repository instance per business object, shared by all methods. It is never given
        /// the contexts opened inside InsertUpdateProdutoSports.
        /// </summary>
        private readonly ProdutoSportsRepositorio _produtoSportsRepositorio;

        public ProdutoSportsBusiness()
        {
            _produtoSportsRepositorio = new ProdutoSportsRepositorio();
        }

        public Retorno<ProdutoSportsDTO> SelectProdutoSportsPorId(int Id, int IdUsuario, int IdEmpresa)
        {
            Retorno<ProdutoSportsDTO> retorno = new Retorno<ProdutoSportsDTO>();
            try
            {
                ProdutoSports produtoSports = _produtoSportsRepositorio.SelectProdutoSportsPorId(Id);
                // DynamicMap copies properties by matching name onto a new DTO, without needing a
                // registered map.
                retorno.Data = Mapper.DynamicMap<ProdutoSportsDTO>(produtoSports);
            }
            catch (Exception erro)
            {
                new ErroBusiness().IncluirErro(IdUsuario, erro.StackTrace, erro.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(IdUsuario, IdEmpresa, "txtOcorreuErro");
            }

            return retorno;
        }

        public Retorno AtivarDesativar(int Id, int IdUsuario, int IdEmpresa)
        {
            Retorno retorno = new Retorno();
            try
            {
                // The repository decides which state the toggle sets. This method only reports the
                // outcome, and on success it does not set Sucesso itself.
                _produtoSportsRepositorio.AtivarDesativar(Id);

                retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(IdUsuario, IdEmpresa, "txtRegistroCadastrado");
            }
            catch (Exception erro)
            {
                // Errors on this path are logged with a null user id rather than IdUsuario.
                new ErroBusiness().IncluirErro(null, erro.StackTrace, erro.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(IdUsuario, IdEmpresa, "txtOcorreuErro");
            }

            return retorno;
        }

        public Retorno<List<ProdutoSportsDTO>> SelectProdutoSports(int IdUsuario, int IdEmpresa, string CampoBusca, int[] Ativo, int[] IdCliente, int[] IdCategoriaSports)
        {
            Retorno<List<ProdutoSportsDTO>> retorno = new Retorno<List<ProdutoSportsDTO>>();
            try
            {
                // The search text and filter arrays are forwarded unchanged together with
                // IdEmpresa, whether they are null, empty or populated.
                retorno.Data = _produtoSportsRepositorio.SelectProdutoSports(IdEmpresa, CampoBusca, Ativo, IdCliente, IdCategoriaSports);
            }
            catch (Exception erro)
            {
                new ErroBusiness().IncluirErro(IdUsuario, erro.StackTrace, erro.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(IdUsuario, IdEmpresa, "txtOcorreuErro");
            }

            return retorno;
        }

        public Retorno<DataSet> SelectProdutoSportsExtrair(int IdUsuario, int IdEmpresa, string CampoBusca, int[] Ativo, int[] IdCliente, int[] IdCategoriaSports)
        {
            Retorno<DataSet> retorno = new Retorno<DataSet>();
            try
            {
                // Takes the same arguments as SelectProdutoSports, but the repository hands back a
                // DataSet instead of DTOs.
                retorno.Data = _produtoSportsRepositorio.SelectProdutoSportsExtrair(IdEmpresa, CampoBusca, Ativo, IdCliente, IdCategoriaSports);
            }
            catch (Exception erro)
            {
                new ErroBusiness().IncluirErro(IdUsuario, erro.StackTrace, erro.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(IdUsuario, IdEmpresa, "txtOcorreuErro");
            }

            return retorno;
        }

        public Retorno<List<ProdutoSportsDTO>> SelectProdutoSportsPorIdCliente(int IdUsuario, int IdEmpresa, int[] IdCLiente)
        {
            Retorno<List<ProdutoSportsDTO>> retorno = new Retorno<List<ProdutoSportsDTO>>();
            try
            {
                // The client id array is forwarded as is, so a single call may cover several
                // clients.
                retorno.Data = _produtoSportsRepositorio.SelectProdutoSportsPorIdCliente(IdEmpresa, IdCLiente);
            }
            catch (Exception erro)
            {
                new ErroBusiness().IncluirErro(IdUsuario, erro.StackTrace, erro.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(IdUsuario, IdEmpresa, "txtOcorreuErro");
            }

            return retorno;
        }

        public Retorno<List<ProdutoSportsDTO>> SelectProdutoSportsPorIdEmpresa(int IdUsuario, int IdEmpresa)
        {
            Retorno<List<ProdutoSportsDTO>> retorno = new Retorno<List<ProdutoSportsDTO>>();
            try
            {
                retorno.Data = _produtoSportsRepositorio.SelectProdutoSportsPorIdEmpresa(IdEmpresa);
            }
            catch (Exception erro)
            {
                new ErroBusiness().IncluirErro(IdUsuario, erro.StackTrace, erro.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(IdUsuario, IdEmpresa, "txtOcorreuErro");
            }

            return retorno;
        }

        public Retorno InsertUpdateProdutoSports(ProdutoSportsDTO produtoSports)
        {
            Retorno retorno = new Retorno();
            try
            {
                using (SydeRo.Context context = new SydeRo.Context())
                {
                    // This row is fetched before validation and is used only on the update path.
                    // If Id is above zero but no row matches, subordinado is null and the first
                    // assignment throws, which the catch turns into txtOcorreuErro.
                    var subordinado = context.ProdutoSports.FirstOrDefault(o => o.Id == produtoSports.Id);

                    // The duplicate check runs before any write, so a clashing name stops both
                    // insert and update with txtRegistroDuplicado and Sucesso false.
                    if (ValidaDuplicidade(produtoSports.Nome, produtoSports.Id, produtoSports.IdEmpresa))
                    {
                        retorno.Sucesso = false;
                        retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(0, produtoSports.IdEmpresa, "txtRegistroDuplicado");
                        return retorno;
                    }

                    if (produtoSports.Id > 0)
                    {
                        subordinado.Id = produtoSports.Id;
                        subordinado.Nome = produtoSports.Nome;
                        subordinado.Valor = produtoSports.Valor;
                        subordinado.EstoqueMinimo = produtoSports.EstoqueMinimo;
                        subordinado.EstoqueMaximo = produtoSports.EstoqueMaximo;
                        subordinado.MesesDuracaoPlano = produtoSports.MesesDuracaoPlano;
                        subordinado.Plano = produtoSports.Plano;
                        subordinado.Taxa = produtoSports.Taxa;
                        subordinado.ProdutoFisico = produtoSports.ProdutoFisico;
                        // A null or empty Imagem keeps the stored image, so an edit that doesn't
                        // resend the picture does not erase it.
                        if (!string.IsNullOrEmpty(produtoSports.Imagem))
                        {
                            subordinado.Imagem = produtoSports.Imagem;
                        }
                        // IdCliente, IdEmpresa and Ativo are not copied on update, so an edit
                        // cannot move a product to another client or company or change its active
                        // state.
                        subordinado.IdCategoriaProdutoSports = produtoSports.IdCategoriaProdutoSports;
                        subordinado.DataAtualizacao = Convert.ToDateTime(DateTime.Now, CultureInfo.GetCultureInfo("pt-br").DateTimeFormat);

                        // SaveChanges commits the tracked changes to subordinado in this method's
                        // own context. No repository call is involved on this path.
                        context.SaveChanges();

                        retorno.Sucesso = true;
                        retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(0, produtoSports.IdEmpresa, "txtRegistroCadastrado");
                    }
                    else
                    {
                        // The insert goes through the repository without this method's context, so
                        // that context serves only the lookup and the update.
                        var id = _produtoSportsRepositorio.Save(InsertEntidade(produtoSports)).Id;
                        retorno.Data = id;
                        retorno.Sucesso = true;
                        retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(0, produtoSports.IdEmpresa, "txtRegistroCadastrado");
                    }
                }
            }
            catch (Exception)
            {
                // The exception is not logged here. Only Sucesso false and the error term reach
                // the caller.
                retorno.Sucesso = false;
                retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(0, produtoSports.IdEmpresa, "txtOcorreuErro");
            }

            return retorno;
        }

        private ProdutoSports InsertEntidade(ProdutoSportsDTO produtoSports)
        {
            // New products always start active, with the local time as DataInclusao. Unlike the
            // update path, they take IdCliente and IdEmpresa from the DTO.
            return new ProdutoSports()
            {
                Nome = produtoSports.Nome,
                Valor = produtoSports.Valor,
                EstoqueMinimo = produtoSports.EstoqueMinimo,
                EstoqueMaximo = produtoSports.EstoqueMaximo,
                MesesDuracaoPlano = produtoSports.MesesDuracaoPlano,
                Plano = produtoSports.Plano,
                Taxa = produtoSports.Taxa,
                ProdutoFisico = produtoSports.ProdutoFisico,
                Imagem = produtoSports.Imagem,
                IdCategoriaProdutoSports = produtoSports.IdCategoriaProdutoSports,
                IdCliente = produtoSports.IdCliente,
                IdEmpresa = produtoSports.IdEmpresa,
                Ativo= true,
                DataInclusao = Convert.ToDateTime(DateTime.Now, CultureInfo.GetCultureInfo("pt-br").DateTimeFormat)
            };
        }

        /// <summary>
        /// Returns true when another active product in the same company already uses exactly this
        /// name. The Nome, IdEmpresa and Ativo filters run in the query, and the product's own Id
        /// is excluded in memory afterwards. Example: when editing Id 7 named Bola in company 3,
        /// with row 7 the only active product under that name, the filtered list is empty and the
        /// method returns false. With Id 0, the same row counts and the method returns true.
        /// Inactive products never block a name.
        /// </summary>
        private bool ValidaDuplicidade(string descricao, int id, int IdEmpresa)
        {
            var retorno = false;

            using (SydeRo.Context context = new SydeRo.Context())
            {
                var subordinado = context.ProdutoSports.Where(o => o.Nome == descricao && o.IdEmpresa == IdEmpresa && o.Ativo == true).ToList();

                if (id != 0)
                {
                    subordinado = subordinado.Where(w => w.Id != id).ToList();
                }

                if (subordinado.Count() > 0)
                {
                    retorno = true;
                }
            }

            return retorno;
        }
    }
}
