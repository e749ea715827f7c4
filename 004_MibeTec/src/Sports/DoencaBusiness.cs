/*
 * Manages Doenca records that belong to a company (IdEmpresa). Each public method wraps a
 * repository or SydeRo.Context call in try/catch and returns a Retorno whose Mensagem is a
 * translated term from DicionarioRepositorio. Reads map entities to DoencaDTO with AutoMapper.
 * Writes first confirm that the record belongs to the given company, and saves also confirm that
 * no other record of that company has the same Nome. Updates change a tracked entity in a local
 * context, while inserts and activation changes go through the shared repository instance.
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
    public class DoencaBusiness : BaseBusiness<DoencaDTO>
    {
        /// <summary>
        /// Created once in the constructor and reused by every method. The methods that also open a
        /// SydeRo.Context use that context separately from this repository.
        /// </summary>
        private readonly DoencaRepositorio _doencaRepositorio;
        public DoencaBusiness()
        {
            _doencaRepositorio = new DoencaRepositorio();
        }
        /// <summary>
        /// On success the mapped record is placed in Data. On an exception Data stays unset, the
        /// error is logged under IdUsuario, and Sucesso becomes false.
        /// </summary>
        public Retorno<DoencaDTO> SelectDoencaPorId(int Id, int IdUsuario, int IdEmpresa)
        {
            Retorno<DoencaDTO> retorno = new Retorno<DoencaDTO>();

            try
            {
                var Doenca = _doencaRepositorio.SelectDoencaPorId(Id);
                retorno.Data = AutoMapper.Mapper.DynamicMap<DoencaDTO>(Doenca);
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
                    // Ownership check: an Id that exists under another company fails here exactly
                    // like an unknown Id, with the generic error term and no repository call.
                    if (!db.Doencas.Any(w => w.Id == Id && w.IdEmpresa == IdEmpresa))
                    {
                        retorno.Sucesso = false;
                        retorno.Mensagem = new BelreVik.Global.DicionarioRepositorio().RetornarTermoTraduzido(IdUsuario, IdEmpresa, "txtOcorreuErro");
                        return retorno;
                    }
                }
                // The context used for the check is already disposed here, and the repository
                // receives only Id.
                _doencaRepositorio.AtivarDesativar(Id);
                // Sucesso is not assigned on this path, so callers see the value Retorno starts
                // with.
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
        /// <summary>
        /// IdEmpresa and CampoBusca go straight to the repository. The entity list that comes back
        /// is mapped element by element to DTOs.
        /// </summary>
        public Retorno<List<DoencaDTO>> SelectDoenca(int IdUsuario, int IdEmpresa, string CampoBusca)
        {
            Retorno<List<DoencaDTO>> retorno = new Retorno<List<DoencaDTO>>();

            try
            {
                List<Doenca> Doenca = _doencaRepositorio.SelectDoenca(IdEmpresa, CampoBusca);
                retorno.Data = AutoMapper.Mapper.DynamicMap<List<DoencaDTO>>(Doenca);
            }
            catch (Exception ex)
            {
                new Erros.ErroBusiness().IncluirErro(IdUsuario, ex.StackTrace, ex.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = new BelreVik.Global.DicionarioRepositorio().RetornarTermoTraduzido(IdUsuario, IdEmpresa, "txtOcorreuErro");
            }

            return retorno;
        }
        public Retorno<List<DoencaDTO>> SelectDoencaPorEmpresa(int IdUsuario, int IdEmpresa)
        {
            Retorno<List<DoencaDTO>> retorno = new Retorno<List<DoencaDTO>>();

            try
            {
                // There is no mapping step here. The repository result is assigned directly, so it
                // must already be a List<DoencaDTO>.
                retorno.Data = _doencaRepositorio.SelectDoencaPorEmpresa(IdEmpresa);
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
        /// Inserts when Doenca.Id is 0 or negative and updates when it is positive. The order is:
        /// load the existing row, reject a duplicate name, then branch. Only an insert fills Data,
        /// with the new Id.
        /// </summary>
        public Retorno InsertUpdateDoenca(DoencaDTO Doenca)
        {
            Retorno retorno = new Retorno();

            try
            {
                using (SydeRo.Context db = new SydeRo.Context())
                {
                    // Loaded through this context before the duplicate check so that the update
                    // branch can change the tracked entity and persist it with db.SaveChanges on
                    // the same context. It is null when Id is 0 or the row belongs to another
                    // company.
                    Doenca Doenca_ = db.Doencas.FirstOrDefault(w => w.Id == Doenca.Id && w.IdEmpresa == Doenca.IdEmpresa);
                    // Runs in its own context. A duplicate stops both insert and update with
                    // txtRegistroDuplicado before anything is written.
                    if (ValidaDuplicidade(Doenca.Nome, Doenca.Id, Doenca.IdEmpresa))
                    {
                        retorno.Sucesso = false;
                        // Every message in this method is translated with user 0 and the DTO's
                        // IdEmpresa.
                        retorno.Mensagem = new BelreVik.Global.DicionarioRepositorio().RetornarTermoTraduzido(0, Doenca.IdEmpresa, "txtRegistroDuplicado");
                        return retorno;
                    }

                    if (Doenca.Id > 0)
                    {
                        // A positive Id that is not found under this company is reported as a
                        // generic error and is not inserted.
                        if (Doenca_ == null)
                        {
                            retorno.Sucesso = false;
                            retorno.Mensagem = new BelreVik.Global.DicionarioRepositorio().RetornarTermoTraduzido(0, Doenca.IdEmpresa, "txtOcorreuErro");
                            return retorno;
                        }
                        Doenca_.Id = Doenca.Id;
                        Doenca_.Nome = Doenca.Nome;
                        Doenca_.IdTipoDoenca = Doenca.IdTipoDoenca;
                        // Only Nome, IdTipoDoenca and DataAtualizacao change on update. IdEmpresa,
                        // Ativo and DataInclusao keep their stored values, and the stamp is the
                        // server's local current time.
                        Doenca_.DataAtualizacao = Convert.ToDateTime(DateTime.Now, System.Globalization.CultureInfo.GetCultureInfo("pt-br").DateTimeFormat);
                        db.SaveChanges();
                        retorno.Sucesso = true;
                        retorno.Mensagem = new BelreVik.Global.DicionarioRepositorio().RetornarTermoTraduzido(0, Doenca.IdEmpresa, "txtRegistroCadastrado");
                    }
                    else
                    {
                        // InsertEntidade builds a fresh entity. The repository's Save returns the
                        // stored entity, and its Id is reported back in Data.
                        Doenca Doenca_ret = _doencaRepositorio.Save(InsertEntidade(Doenca));
                        retorno.Data = Doenca_ret.Id;
                        retorno.Sucesso = true;
                        retorno.Mensagem = new BelreVik.Global.DicionarioRepositorio().RetornarTermoTraduzido(0, Doenca.IdEmpresa, "txtRegistroCadastrado");
                    }
                }
            }
            catch (Exception ex)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = new BelreVik.Global.DicionarioRepositorio().RetornarTermoTraduzido(0, Doenca.IdEmpresa, "txtOcorreuErro");
            }

            return retorno;
        }

        #region Privados
        /// <summary>
        /// New records always start with Ativo set to true and DataInclusao set to the current
        /// local time. Id is not set here.
        /// </summary>
        private Doenca InsertEntidade(DoencaDTO Doenca)
        {
            Doenca Doenca_ = new Doenca
            {
                Nome = Doenca.Nome,
                IdEmpresa = Doenca.IdEmpresa,
                IdTipoDoenca = Doenca.IdTipoDoenca,
                Ativo = true,
                DataInclusao = Convert.ToDateTime(DateTime.Now ,System.Globalization.CultureInfo.GetCultureInfo("pt-br").DateTimeFormat)
            };

            return Doenca_;
        }
        /// <summary>
        /// Returns true when a record of the same company has exactly this Nome. With id 0 (an
        /// insert) any match counts. With a non-zero id the record itself is excluded, so saving Id
        /// 7 again as "Asma" is not a duplicate, but a different Id 9 named "Asma" is.
        /// </summary>
        private bool ValidaDuplicidade(string descricao, int id, int idEmpresa)
        {
            bool retorno = false;

            using (SydeRo.Context db = new SydeRo.Context())
            {
                var list = db.Doencas.Where(w => w.Nome == descricao && w.IdEmpresa == idEmpresa).ToList();
                // The self-exclusion runs in memory on the list already loaded by the query above.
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
