/*
 * Manages TipoQuadra records that belong to a company (IdEmpresa). Public methods catch every
 * exception and turn it into a Retorno with Sucesso false and a translated error term from
 * DicionarioRepositorio. Reads come from the repository and are mapped to TipoQuadraDTO with
 * AutoMapper. InsertUpdateTipoQuadra loads the existing row, refuses a Nome already used by
 * another row of the same company, then updates that row in place or inserts a new one through the
 * repository. AtivarDesativar hands an Id to the repository only after confirming it belongs to
 * the company.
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
    public class TipoQuadraBusiness : BaseBusiness<TipoQuadraDTO>
    {
        /// <summary>
        /// Assigned once in the constructor and used by every method. Saving and activation go
        /// through it, while updates use a local SydeRo.Context.
        /// </summary>
        private readonly TipoQuadraRepositorio _tipoQuadraRepositorio;
        public TipoQuadraBusiness()
        {
            _tipoQuadraRepositorio = new TipoQuadraRepositorio();
        }
        /// <summary>
        /// On failure the exception is logged under IdUsuario, Sucesso is false, Mensagem holds
        /// txtOcorreuErro, and Data stays unset.
        /// </summary>
        public Retorno<TipoQuadraDTO> SelectTipoQuadraPorId(int Id, int IdUsuario, int IdEmpresa)
        {
            Retorno<TipoQuadraDTO> retorno = new Retorno<TipoQuadraDTO>();

            try
            {
                var TipoQuadra = _tipoQuadraRepositorio.SelectTipoQuadraPorId(Id);
                retorno.Data = AutoMapper.Mapper.DynamicMap<TipoQuadraDTO>(TipoQuadra);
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
        /// Takes (IdEmpresa, IdUsuario), the opposite order to SelectTipoQuadra, so positional
        /// callers must match this signature.
        /// </summary>
        public Retorno<List<TipoQuadraDTO>> SelectTipoQuadraPorEmpresa(int IdEmpresa, int IdUsuario)
        {
            Retorno<List<TipoQuadraDTO>> retorno = new Retorno<List<TipoQuadraDTO>>();

            try
            {
                List<TipoQuadra> TipoQuadra = _tipoQuadraRepositorio.SelectTipoQuadraPorEmpresa(IdEmpresa);
                // AutoMapper turns the entity list into a new DTO list one element at a time.
                retorno.Data = AutoMapper.Mapper.DynamicMap<List<TipoQuadraDTO>>(TipoQuadra);
            }
            catch (Exception ex)
            {
                new Erros.ErroBusiness().IncluirErro(IdUsuario, ex.StackTrace, ex.Message);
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
                    // An Id that is missing or registered under another company is rejected with
                    // the generic error term, and the repository is not called.
                    if (!db.TipoQuadras.Any(w => w.Id == Id && w.IdEmpresa == IdEmpresa))
                    {
                        retorno.Sucesso = false;
                        retorno.Mensagem = new BelreVik.Global.DicionarioRepositorio().RetornarTermoTraduzido(IdUsuario, IdEmpresa, "txtOcorreuErro");
                        return retorno;
                    }
                }
                // The checking context has already been disposed when this runs, and only the Id
                // reaches the repository.
                _tipoQuadraRepositorio.AtivarDesativar(Id);
                // Sucesso is left untouched on success, so it holds whatever Retorno starts with.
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
        public Retorno<List<TipoQuadraDTO>> SelectTipoQuadra(int IdUsuario, int IdEmpresa, string CampoBusca)
        {
            Retorno<List<TipoQuadraDTO>> retorno = new Retorno<List<TipoQuadraDTO>>();

            try
            {
                // The search text and company are handed to the repository unchanged, and the
                // result is then mapped to DTOs.
                List<TipoQuadra> TipoQuadra = _tipoQuadraRepositorio.SelectTipoQuadra(IdEmpresa, CampoBusca);
                retorno.Data = AutoMapper.Mapper.DynamicMap<List<TipoQuadraDTO>>(TipoQuadra);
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
        /// The sign of TipoQuadra.Id picks the branch: positive means update, and 0 or negative
        /// means insert. The duplicate check always runs first, and Data gets a value only for an
        /// insert.
        /// </summary>
        public Retorno InsertUpdateTipoQuadra(TipoQuadraDTO TipoQuadra)
        {
            Retorno retorno = new Retorno();

            try
            {
                using (SydeRo.Context db = new SydeRo.Context())
                {
                    // Loaded up front so that the update branch can modify this tracked entity and
                    // persist it with db.SaveChanges on the same context. It is null for Id 0 or a
                    // row of another company.
                    TipoQuadra TipoQuadra_ = db.TipoQuadras.FirstOrDefault(w => w.Id == TipoQuadra.Id && w.IdEmpresa == TipoQuadra.IdEmpresa);
                    // Runs in a separate context. If it finds a duplicate, the method returns
                    // txtRegistroDuplicado without saving anything.
                    if (ValidaDuplicidade(TipoQuadra.Nome, TipoQuadra.Id, TipoQuadra.IdEmpresa))
                    {
                        retorno.Sucesso = false;
                        // All messages in this method use user 0 together with the DTO's IdEmpresa
                        // for translation.
                        retorno.Mensagem = new BelreVik.Global.DicionarioRepositorio().RetornarTermoTraduzido(0, TipoQuadra.IdEmpresa, "txtRegistroDuplicado");
                        return retorno;
                    }

                    if (TipoQuadra.Id > 0)
                    {
                        // A positive Id with no matching row in this company returns the generic
                        // error instead of creating a record.
                        if (TipoQuadra_ == null)
                        {
                            retorno.Sucesso = false;
                            retorno.Mensagem = new BelreVik.Global.DicionarioRepositorio().RetornarTermoTraduzido(0, TipoQuadra.IdEmpresa, "txtOcorreuErro");
                            return retorno;
                        }
                        TipoQuadra_.Id = TipoQuadra.Id;
                        TipoQuadra_.Nome = TipoQuadra.Nome;
                        // An update changes Nome and DataAtualizacao (server local time).
                        // IdEmpresa, Ativo and DataInclusao stay as stored.
                        TipoQuadra_.DataAtualizacao = Convert.ToDateTime(DateTime.Now, System.Globalization.CultureInfo.GetCultureInfo("pt-br").DateTimeFormat);
                        db.SaveChanges();
                        retorno.Sucesso = true;
                        retorno.Mensagem = new BelreVik.Global.DicionarioRepositorio().RetornarTermoTraduzido(0, TipoQuadra.IdEmpresa, "txtRegistroCadastrado");
                    }
                    else
                    {
                        // InsertEntidade builds the entity, and the repository's Save returns the
                        // persisted entity whose Id is reported in Data.
                        TipoQuadra TipoQuadra_ret = _tipoQuadraRepositorio.Save(InsertEntidade(TipoQuadra));
                        retorno.Data = TipoQuadra_ret.Id;
                        retorno.Sucesso = true;
                        retorno.Mensagem = new BelreVik.Global.DicionarioRepositorio().RetornarTermoTraduzido(0, TipoQuadra.IdEmpresa, "txtRegistroCadastrado");
                    }
                }
            }
            catch (Exception ex)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = new BelreVik.Global.DicionarioRepositorio().RetornarTermoTraduzido(0, TipoQuadra.IdEmpresa, "txtOcorreuErro");
            }

            return retorno;
        }

        #region Privados
        /// <summary>
        /// Every new TipoQuadra starts active, with DataInclusao set to the current local time, and
        /// its Id is not set here.
        /// </summary>
        private TipoQuadra InsertEntidade(TipoQuadraDTO TipoQuadra)
        {
            TipoQuadra TipoQuadra_ = new TipoQuadra
            {
                Nome = TipoQuadra.Nome,
                IdEmpresa = TipoQuadra.IdEmpresa,
                Ativo = true,
                DataInclusao = Convert.ToDateTime(DateTime.Now ,System.Globalization.CultureInfo.GetCultureInfo("pt-br").DateTimeFormat)
            };

            return TipoQuadra_;
        }
        /// <summary>
        /// Reports a duplicate when another TipoQuadra in the same company has exactly this Nome.
        /// For example, inserting (id 0) "Areia" when "Areia" exists gives true, and editing Id 4
        /// named "Areia" gives false unless a different Id also has that name.
        /// </summary>
        private bool ValidaDuplicidade(string descricao, int id , int IdEmpresa)
        {
            bool retorno = false;

            using (SydeRo.Context db = new SydeRo.Context())
            {
                var list = db.TipoQuadras.Where(w => w.Nome == descricao && w.IdEmpresa == IdEmpresa).ToList();
                // The row with the given id is removed in memory after the query has loaded every
                // same-name row of the company.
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
