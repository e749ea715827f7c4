/*
 * Manages Parentesco records that belong to a company (IdEmpresa). Each public method wraps its
 * work in try/catch and reports the outcome through a Retorno carrying a term translated by
 * DicionarioRepositorio. Lookups go through the repository and are mapped to ParentescoDTO with
 * AutoMapper. InsertUpdateParentesco loads the existing row in a SydeRo.Context, rejects names
 * already used in the company, then either updates that tracked row or inserts a new entity
 * through the repository. AtivarDesativar first checks that the Id belongs to the company before
 * passing it to the repository.
 */
using MibeTec.Base;
using QualeMex.Sports;
using WellaNix.Sports;
using ZenraVel.Retornos;
using BelreVik.Sports;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace MibeTec.Sports
{
    public class ParentescoBusiness : BaseBusiness<ParentescoDTO>
    {
        /// <summary>
        /// Single repository instance created in the constructor and shared by all methods of this
        /// business object.
        /// </summary>
        private readonly ParentescoRepositorio _parentescoRepositorio;
        public ParentescoBusiness()
        {
            _parentescoRepositorio = new ParentescoRepositorio();
        }
        /// <summary>
        /// Errors are logged under IdUsuario, Sucesso is set to false, and Data is left unset.
        /// </summary>
        public Retorno<ParentescoDTO> SelectParentescoPorId(int Id, int IdUsuario, int IdEmpresa)
        {
            Retorno<ParentescoDTO> retorno = new Retorno<ParentescoDTO>();

            try
            {
                var Parentesco = _parentescoRepositorio.SelectParentescoPorId(Id);
                retorno.Data = AutoMapper.Mapper.DynamicMap<ParentescoDTO>(Parentesco);
            }
            catch (Exception ex)
            {
                new Erros.ErroBusiness().IncluirErro(IdUsuario, ex.StackTrace, ex.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = new BelreVik.Global.DicionarioRepositorio().RetornarTermoTraduzido(IdUsuario, IdEmpresa, "txtOcorreuErro");
            }

            return retorno;
        }
        /// <summary>
        /// Parameter order is (IdEmpresa, IdUsuario), the reverse of SelectParentesco, so callers
        /// must pass arguments in this order.
        /// </summary>
        public Retorno<List<ParentescoDTO>> SelectParentescoPorEmpresa(int IdEmpresa, int IdUsuario)
        {
            Retorno<List<ParentescoDTO>> retorno = new Retorno<List<ParentescoDTO>>();

            try
            {
                List<Parentesco> Parentesco = _parentescoRepositorio.SelectParentescoPorEmpresa(IdEmpresa);
                // AutoMapper maps the entity list item by item into a new list of DTOs.
                retorno.Data = AutoMapper.Mapper.DynamicMap<List<ParentescoDTO>>(Parentesco);
            }
            catch (Exception ex)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = new BelreVik.Global.DicionarioRepositorio().RetornarTermoTraduzido(IdUsuario, IdEmpresa, "txtOcorreuErro");
            }

            return retorno;
        }
        public Retorno AtivarDesativar(int Id, int IdUsuario, int IdEmpresa)
        {
            Retorno retorno = new Retorno();

            try
            {
                using (SydeRo.Context db = new SydeRo.Context())
                {
                    // An Id owned by another company is rejected here with the generic error term,
                    // the same way as an Id that does not exist.
                    if (!db.Parentescos.Any(w => w.Id == Id && w.IdEmpresa == IdEmpresa))
                    {
                        retorno.Sucesso = false;
                        retorno.Mensagem = new BelreVik.Global.DicionarioRepositorio().RetornarTermoTraduzido(IdUsuario, IdEmpresa, "txtOcorreuErro");
                        return retorno;
                    }
                }
                // Reached only after the ownership check. The check's context is already disposed,
                // and the repository is given only the Id.
                _parentescoRepositorio.AtivarDesativar(Id);
                // Sucesso is not set on success, so it keeps the value Retorno starts with.
                retorno.Mensagem = new BelreVik.Global.DicionarioRepositorio().RetornarTermoTraduzido(IdUsuario, IdEmpresa, "txtRegistroCadastrado");
            }
            catch (Exception ex)
            {
                // Errors from this method are logged with a null user.
                new Erros.ErroBusiness().IncluirErro(null, ex.StackTrace, ex.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = new BelreVik.Global.DicionarioRepositorio().RetornarTermoTraduzido(IdUsuario, IdEmpresa, "txtOcorreuErro");
            }

            return retorno;
        }
        public Retorno<List<ParentescoDTO>> SelectParentesco(int IdUsuario, int IdEmpresa, string CampoBusca)
        {
            Retorno<List<ParentescoDTO>> retorno = new Retorno<List<ParentescoDTO>>();

            try
            {
                // Both the company and the search text are passed through unchanged.
                List<Parentesco> Parentesco = _parentescoRepositorio.SelectParentesco(IdEmpresa, CampoBusca);
                retorno.Data = AutoMapper.Mapper.DynamicMap<List<ParentescoDTO>>(Parentesco);
            }
            catch (Exception ex)
            {
                new Erros.ErroBusiness().IncluirErro(IdUsuario, ex.StackTrace, ex.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = new BelreVik.Global.DicionarioRepositorio().RetornarTermoTraduzido(IdUsuario, IdEmpresa, "txtOcorreuErro");
            }

            return retorno;
        }
        /// <summary>
        /// A positive Parentesco.Id means update and any other value means insert. The
        /// duplicate-name check runs before either branch, and Data receives the Id only when a new
        /// row is inserted.
        /// </summary>
        public Retorno InsertUpdateParentesco(ParentescoDTO Parentesco)
        {
            Retorno retorno = new Retorno();

            try
            {
                using (SydeRo.Context db = new SydeRo.Context())
                {
                    // Fetched before validation so that the update branch can change this tracked
                    // entity and save it on the same context. It stays null for Id 0 or for a row
                    // of another company.
                    Parentesco Parentesco_ = db.Parentescos.FirstOrDefault(w => w.Id == Parentesco.Id && w.IdEmpresa == Parentesco.IdEmpresa);
                    // Uses a separate context. On a duplicate the method returns
                    // txtRegistroDuplicado and writes nothing.
                    if (ValidaDuplicidade(Parentesco.Nome, Parentesco.Id, Parentesco.IdEmpresa))
                    {
                        retorno.Sucesso = false;
                        // Messages in this method are always translated with user 0 and the DTO's
                        // IdEmpresa.
                        retorno.Mensagem = new BelreVik.Global.DicionarioRepositorio().RetornarTermoTraduzido(0, Parentesco.IdEmpresa, "txtRegistroDuplicado");
                        return retorno;
                    }

                    if (Parentesco.Id > 0)
                    {
                        // A positive Id that is not found for this company ends with the generic
                        // error rather than falling through to an insert.
                        if (Parentesco_ == null)
                        {
                            retorno.Sucesso = false;
                            retorno.Mensagem = new BelreVik.Global.DicionarioRepositorio().RetornarTermoTraduzido(0, Parentesco.IdEmpresa, "txtOcorreuErro");
                            return retorno;
                        }
                        Parentesco_.Id = Parentesco.Id;
                        Parentesco_.Nome = Parentesco.Nome;
                        // Update touches only Nome and DataAtualizacao (server local time).
                        // IdEmpresa, Ativo and DataInclusao are not changed.
                        Parentesco_.DataAtualizacao = Convert.ToDateTime(DateTime.Now, System.Globalization.CultureInfo.GetCultureInfo("pt-br").DateTimeFormat);
                        db.SaveChanges();
                        retorno.Sucesso = true;
                        retorno.Mensagem = new BelreVik.Global.DicionarioRepositorio().RetornarTermoTraduzido(0, Parentesco.IdEmpresa, "txtRegistroCadastrado");
                    }
                    else
                    {
                        // The entity built by InsertEntidade is stored by the repository, and the
                        // Id of the returned entity goes into Data.
                        Parentesco Parentesco_ret = _parentescoRepositorio.Save(InsertEntidade(Parentesco));
                        retorno.Data = Parentesco_ret.Id;
                        retorno.Sucesso = true;
                        retorno.Mensagem = new BelreVik.Global.DicionarioRepositorio().RetornarTermoTraduzido(0, Parentesco.IdEmpresa, "txtRegistroCadastrado");
                    }
                }
            }
            catch (Exception ex)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = new BelreVik.Global.DicionarioRepositorio().RetornarTermoTraduzido(0, Parentesco.IdEmpresa, "txtOcorreuErro");
            }

            return retorno;
        }

        #region Privados
        /// <summary>
        /// A new Parentesco is always created active, with DataInclusao set to the current local
        /// time and Id left unset.
        /// </summary>
        private Parentesco InsertEntidade(ParentescoDTO Parentesco)
        {
            Parentesco Parentesco_ = new Parentesco
            {
                Nome = Parentesco.Nome,
                IdEmpresa = Parentesco.IdEmpresa,
                Ativo = true,
                DataInclusao = Convert.ToDateTime(DateTime.Now ,System.Globalization.CultureInfo.GetCultureInfo("pt-br").DateTimeFormat)
            };

            return Parentesco_;
        }
        /// <summary>
        /// True when the company already has a Parentesco whose Nome equals descricao, not counting
        /// the record with this id. For example, with id 0 any match counts, while editing Id 3 and
        /// keeping its name "Tio" finds only itself, which is excluded, so the result is false.
        /// </summary>
        private bool ValidaDuplicidade(string descricao, int id, int idEmpresa)
        {
            bool retorno = false;

            using (SydeRo.Context db = new SydeRo.Context())
            {
                var list = db.Parentescos.Where(w => w.Nome == descricao && w.IdEmpresa == idEmpresa).ToList();
                // Filtering by id happens in memory after the query has loaded every same-name row
                // of the company.
                if (id != 0)
                    list = list.Where(w => w.Id != id).ToList();
                if (list.Count() > 0)
                    retorno = true;
            }

            return retorno;
        }
        #endregion
    }
}
