/*
 * Offers league operations with the same Retorno pattern. Lookups go through LigaRepositorio and
 * are mapped to DTOs, and AtivarDesativar toggles a record. InsertUpdateLiga rejects a name
 * already used by another league, then either updates the tracked entity or saves a new one
 * through the repository. Failures become Sucesso = false with a translated "txtOcorreuErro"
 * message; SelectLiga and InsertUpdateLiga report this without logging the exception.
 */
namespace MibeTec.Sports
{
    #region Bibliotecas
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;
    using MibeTec.Erros;
    using SydeRo;
    using QualeMex.Sports;
    using WellaNix.Sports;
    using ZenraVel.Retornos;
    using BelreVik.Global;
    using BelreVik.Sports;
    using AutoMapper;
    using MibeTec.Base;
    #endregion
    public class LigaBusiness : BaseBusiness<LigaDTO>
    {
        #region Repositorio
        /// <summary>
        /// Created once in the constructor and reused by all public methods.
        /// </summary>
        private readonly LigaRepositorio _ligaRepositorio;
        #endregion
        #region Construtor
        public LigaBusiness()
        {
            _ligaRepositorio = new LigaRepositorio();
        }
        #endregion
        #region Métodos Réplicas

        public Retorno<List<LigaDTO>> SelectLiga(int IdUsuario, int IdEmpresa, string CampoBusca)
        {
            var retorno = new Retorno<List<LigaDTO>>();
            try
            {
                var liga = _ligaRepositorio.SelectLiga(CampoBusca);
                // DynamicMap maps the repository list to DTOs by property name at run time.
                retorno.Data = Mapper.DynamicMap<List<LigaDTO>>(liga);
            }
            catch (Exception)
            {
                // No ErroBusiness entry is written here, unlike SelectLigaPorId.
                retorno.Sucesso = false;
                retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(IdUsuario, IdEmpresa,
                    "txtOcorreuErro");
            }
            return retorno;
        }

        public Retorno<LigaDTO> SelectLigaPorId(int Id, int IdUsuario, int IdEmpresa)
        {
            var retorno = new Retorno<LigaDTO>();
            try
            {
                var liga = _ligaRepositorio.SelectLigaPorId(Id);
                retorno.Data = Mapper.DynamicMap<LigaDTO>(liga);
            }
            catch (Exception e)
            {
                new ErroBusiness().IncluirErro(IdUsuario, e.StackTrace, e.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(IdUsuario, IdEmpresa, "txtOcorreuErro");
            }
            return retorno;
        }

        public Retorno AtivarDesativar(int Id, int IdUsuario, int IdEmpresa)
        {
            var retorno = new Retorno();
            try
            {
                _ligaRepositorio.AtivarDesativar(Id);
                // A successful toggle reports "txtRegistroCadastrado", the same key as a save.
                retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(IdUsuario, IdEmpresa, "txtRegistroCadastrado");
            }
            catch (Exception e)
            {
                // Logged with a null user id even though IdUsuario is available.
                new ErroBusiness().IncluirErro(null, e.StackTrace, e.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(IdUsuario, IdEmpresa, "txtOcorreuErro");
            }
            return retorno;
        }

        public Retorno InsertUpdateLiga(LigaDTO liga)
        {
            var retorno = new Retorno();
            try
            {
                using (var context = new Context())
                {
                    // Fetched through this context so that edits on the update branch are tracked
                    // and persisted by SaveChanges.
                    var ligabase = context.Ligas.FirstOrDefault(p => p.Id == liga.Id);
                    // The name check happens before any write, so a duplicate leaves the database
                    // untouched.
                    if (ValidaDuplicidade(liga.Nome, liga.Id))
                    {
                        // A duplicate is reported with Sucesso = false and a translated message.
                        retorno.Sucesso = false;
                        retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(0, 0, "txtRegistroDuplicado");
                        return retorno;
                    }
                    if (liga.Id > 0)
                    {
                        // A positive Id with no matching row leaves ligabase null; this line then
                        // throws and the catch returns "txtOcorreuErro".
                        ligabase.Id = liga.Id;
                        ligabase.Nome = liga.Nome;
                        ligabase.DataAtualizacao = Convert.ToDateTime(DateTime.Now, CultureInfo.GetCultureInfo("pt-br").DateTimeFormat);
                        context.SaveChanges();
                        retorno.Sucesso = true;
                        retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(0, 0, "txtRegistroCadastrado");
                    }
                    else
                    {
                        var inErp = InsertEntidade(liga);
                        // The saved entity returned by the repository gives the new Id, which is
                        // placed in Data for the caller.
                        var idLiga = _ligaRepositorio.Save(inErp);
                        retorno.Data = idLiga.Id;
                        retorno.Sucesso = true;
                        retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(0, 0, "txtRegistroCadastrado");
                    }
                }
            }
            catch (Exception)
            {
                // The exception is swallowed without logging.
                retorno.Sucesso = false;
                retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(0, 0, "txtOcorreuErro");
            }
            return retorno;
        }

        /// <summary>
        /// A new league starts active, with only the name copied and the inclusion time set to now.
        /// </summary>
        private Liga InsertEntidade(LigaDTO liga)
        {
            var ent = new Liga()
            {
                Nome = liga.Nome,
            };
            ent.Ativo = true;
            ent.DataInclusao = Convert.ToDateTime(DateTime.Now, CultureInfo.GetCultureInfo("pt-br").DateTimeFormat);
            return ent;
        }

        /// <summary>
        /// Returns true when another league already has exactly this name. When editing, the
        /// league's own Id is excluded, so saving "Liga A" on Id 3, where only league 3 holds that
        /// name, gives false. A new league (Id 0) with an existing name gives true.
        /// </summary>
        private bool ValidaDuplicidade(string descricao, int id)
        {
            var val = false;
            using (var context = new Context())
            {
                var ent = context.Ligas.Where(f => f.Nome == descricao).ToList();
                if (id != 0)
                {
                    ent = ent.Where(w => w.Id != id).ToList();
                }
                if (ent.Count() > 0)
                {
                    val = true;
                }
            }
            return val;
        }

        #endregion

    }
}
