/*
 * Keeps product categories per company. It lists them mapped to DTOs, toggles one active or
 * inactive, and creates or renames one. A save first loads the row by Id, then checks for another
 * active category with the same name in the same company, and only then renames the loaded row
 * through the local Context or inserts a new row through the repository. Results and errors come
 * back in a Retorno with a translated message.
 */
using AutoMapper;
using MibeTec.Base;
using MibeTec.Erros;
using QualeMex.Sports;
using SydeRo;
using WellaNix.Sports;
using ZenraVel.Retornos;
using BelreVik.Global;
using BelreVik.Sports;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace MibeTec.Sports
{
    public class CategoriaProdutoSportsBusiness : BaseBusiness<CategoriaProdutoSportsDTO>
    {
        private readonly CategoriaProdutoSportsRepositorio _categoriaProdutoSportsRepositorio;

        public CategoriaProdutoSportsBusiness()
        {
            _categoriaProdutoSportsRepositorio = new CategoriaProdutoSportsRepositorio();
        }

        #region RETORNO

        public Retorno AtivarDesativar(int Id, int IdUsuario, int IdEmpresa)
        {
            Retorno retorno = new Retorno();
            try
            {
                // The toggle happens in the repository. The error log gets a null user, while the
                // message still uses IdUsuario and IdEmpresa.
                _categoriaProdutoSportsRepositorio.AtivarDesativar(Id);
                retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(IdUsuario, IdEmpresa, "txtRegistroCadastrado");
            }
            catch (Exception ex)
            {
                new ErroBusiness().IncluirErro(null, ex.StackTrace, ex.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(IdUsuario, IdEmpresa, "txtOcorreuErro");
            }
            return retorno;
        }

        public Retorno<List<CategoriaProdutoSportsDTO>> SelectCategoriaProdutoSports(int IdUsuario, int IdEmpresa)
        {
            Retorno<List<CategoriaProdutoSportsDTO>> retorno = new Retorno<List<CategoriaProdutoSportsDTO>>();
            try
            {
                List<CategoriaProdutoSports> lstCategoriaProdutoSports = _categoriaProdutoSportsRepositorio.SelectCategoriaProdutoSports(IdEmpresa);
                // AutoMapper's DynamicMap copies each entity into a DTO by matching member names,
                // so a new entity field appears in the DTO only if the DTO has a member with that
                // name.
                retorno.Data = Mapper.DynamicMap<List<CategoriaProdutoSportsDTO>>(lstCategoriaProdutoSports);
            }
            catch (Exception ex)
            {
                new ErroBusiness().IncluirErro(IdUsuario, ex.StackTrace, ex.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(IdUsuario, IdEmpresa, "txtOcorreuErro");
            }
            return retorno;
        }

        #endregion RETORNO

        #region INSERT UPDATE

        public Retorno InsertUpdateCategoriaProdutoSports(CategoriaProdutoSportsDTO CategoriaProdutoSports)
        {
            Retorno retorno = new Retorno();
            try
            {
                using (Context context = new Context())
                {
                    // The branch below depends on whether this row exists, not on Id being
                    // positive. An Id that matches nothing falls through to an insert, and the new
                    // row gets its own key.
                    CategoriaProdutoSports categoriaProdutoSports = context.CategoriaProdutoSports.FirstOrDefault(f => f.Id == CategoriaProdutoSports.Id);
                    // Runs before either branch, so renaming a category to the name of another
                    // active category in the same company is also rejected.
                    if (ValidaDuplicidade(CategoriaProdutoSports.Nome, CategoriaProdutoSports.Id, CategoriaProdutoSports.IdEmpresa))
                    {
                        retorno.Sucesso = false;
                        // Every message in this method is looked up with user 0 and the DTO's
                        // IdEmpresa; the DTO carries no user id that is used here.
                        retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(0, CategoriaProdutoSports.IdEmpresa, "txtRegistroDuplicado");
                        return retorno;
                    }
                    CategoriaProdutoSports cpsSalvo;
                    if (categoriaProdutoSports != null)
                    {
                        // An edit changes only the name; the company and the active flag stay as
                        // stored.
                        categoriaProdutoSports.Nome = CategoriaProdutoSports.Nome;
                        context.SaveChanges();
                        cpsSalvo = categoriaProdutoSports;
                    }
                    else
                    {
                        cpsSalvo = _categoriaProdutoSportsRepositorio.Save(InsertEntidade(CategoriaProdutoSports));
                    }
                    // Data carries the key on both paths, unlike the schedule saves, which fill it
                    // only on insert.
                    retorno.Data = cpsSalvo.Id;
                    retorno.Sucesso = true;
                    retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(0, CategoriaProdutoSports.IdEmpresa, "txtRegistroCadastrado");
                }
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(0, CategoriaProdutoSports.IdEmpresa, "txtOcorreuErro");
            }

            return retorno;
        }

        /// <summary>
        /// Insert
        /// </summary>
        /// <param name="CategoriaProdutoSports"></param>
        /// <returns></returns>
        private CategoriaProdutoSports InsertEntidade(CategoriaProdutoSportsDTO CategoriaProdutoSports)
        {
            CategoriaProdutoSports categoriaProdutoSports = new CategoriaProdutoSports()
            {
                Nome = CategoriaProdutoSports.Nome,
                IdEmpresa = CategoriaProdutoSports.IdEmpresa
            };
            categoriaProdutoSports.Ativo = true;
            // New categories start active, which also makes them count in later duplicate checks.
            categoriaProdutoSports.DataInclusao = Convert.ToDateTime(DateTime.Now, CultureInfo.GetCultureInfo("pt-br").DateTimeFormat);
            return categoriaProdutoSports;
        }

        #endregion INSERT UPDATE

        #region AUXILIAR

        /// <summary>
        /// Valida se já existe categoria salva com a mesma descrição
        /// </summary>
        /// <param name="descricao"></param>
        /// <param name="id"></param>
        /// <returns></returns>
        private bool ValidaDuplicidade(string descricao, int id, int IdEmpresa)
        {
            bool duplicado = false;
            using (Context context = new Context())
            {
                // Only active rows of the same company count, so an inactive category does not
                // block its name from being reused.
                List<CategoriaProdutoSports> lstCategoriaProdutoSports =
                    context.CategoriaProdutoSports.Where(f => f.Nome == descricao && f.IdEmpresa == IdEmpresa
                && f.Ativo).ToList();
                // Id 0 means a new category; for an edit, the row itself is removed from the
                // matches. Example: category 7 named Bolas, edited with the same name, leaves an
                // empty list and is not a duplicate, while a new category named Bolas finds row 7
                // and is a duplicate.
                if (id != 0)
                {
                    lstCategoriaProdutoSports = lstCategoriaProdutoSports.Where(w => w.Id != id).ToList();
                }

                if (lstCategoriaProdutoSports.Count() > 0)
                {
                    duplicado = true;
                }
            }
            return duplicado;
        }

        #endregion AUXILIAR
    }
}
