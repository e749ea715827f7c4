/*
 * Business layer for lesson plans. It provides reads for the app, for a student on a given date,
 * by id and by search. It also has a toggle that first checks the plan belongs to the company, and
 * a save that rejects a second active plan for the same class on the same day. Every method
 * catches exceptions and returns Sucesso false with a translated generic message, but only some
 * log through ErroBusiness. InsertUpdatePlanoAula takes the caller's Context for updates, while
 * its duplicate check opens a separate Context.
 */
using System;
using System.Collections.Generic;
using MibeTec.Base;
using QualeMex.Sports;
using ZenraVel.Retornos;
using BelreVik.Global;
using BelreVik.Sports;
using WellaNix.Sports;
using System.Linq;
using SydeRo;
using System.Globalization;
using MibeTec.Erros;

namespace MibeTec.Sports
{
    public class PlanoAulaBusiness : BaseBusiness<PlanoAulaAppDTO>
    {
        private readonly PlanoAulaRepositorio _planoAulaRepositorio;

        public PlanoAulaBusiness()
        {
            _planoAulaRepositorio = new PlanoAulaRepositorio();
        }

        public Retorno<List<PlanoAulaAppDTO>> SelectPlanoAulaApp(int IdEmpresa, int IdUsuario, string CaminhoImagem)
        {
            Retorno<List<PlanoAulaAppDTO>> retorno = new Retorno<List<PlanoAulaAppDTO>>();

            try
            {
                // Company, user and image path go to the repository unchanged. Errors here are not
                // logged.
                retorno.Data = _planoAulaRepositorio.SelectPlanoAulaApp(IdEmpresa, IdUsuario, CaminhoImagem);
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(IdUsuario, IdEmpresa, "txtOcorreuErro");

            }

            return retorno;
        }

        public Retorno<List<PlanoAulaAlunoDTO>> SelectPlanoAulaAluno(int IdEmpresa, int IdAluno, DateTime Data, string CaminhoImagem)
        {
            Retorno<List<PlanoAulaAlunoDTO>> retorno = new Retorno<List<PlanoAulaAlunoDTO>>();

            try
            {
                // The date and image path are passed through unchanged. User 0 is used for the
                // translation because no user id is available.
                retorno.Data = _planoAulaRepositorio.SelectPlanoAulaAluno(IdEmpresa, IdAluno, Data, CaminhoImagem);
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(0, IdEmpresa, "txtOcorreuErro");
            }

            return retorno;
        }

        public Retorno<PlanoAulaDTO> SelectPlanoAulaPorId(int Id, int IdUsuario, int IdEmpresa)
        {
            var retorno = new Retorno<PlanoAulaDTO>();

            try
            {
                // Only the id is passed; no company filter is applied here.
                retorno.Data = _planoAulaRepositorio.SelectPlanoAulaPorId(Id);
            }
            catch (Exception er)
            {
                #region Log
                new ErroBusiness().IncluirErro(IdUsuario, er.StackTrace, er.Message);
                #endregion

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
                using (var contexto = new Context())
                {
                    // Ownership check: a plan id that does not exist, or that belongs to another
                    // company, is rejected with the generic error before any change is made.
                    if (!contexto.PlanoAula.Any(f => f.Id == Id && f.IdEmpresa == IdEmpresa))
                    {
                        retorno.Sucesso = false;
                        retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(IdUsuario, IdEmpresa, "txtOcorreuErro");
                        return retorno;
                    }
                }
                // Runs after the checking context is disposed, so the check and the toggle do not
                // share a context.
                _planoAulaRepositorio.AtivarDesativar(Id);
                retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(IdUsuario, IdEmpresa, "txtRegistroCadastrado");
            }
            catch (Exception er)
            {
                #region Log
                // Logged with a null user rather than IdUsuario.
                new ErroBusiness().IncluirErro(null, er.StackTrace, er.Message);
                #endregion

                retorno.Sucesso = false;
                retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(IdUsuario, IdEmpresa, "txtOcorreuErro");
            }
            return retorno;
        }

        public Retorno<List<PlanoAulaDTO>> SelectPlanoAula(int IdUsuario, int IdEmpresa, int[] IdCliente, string CampoBusca)
        {
            var retorno = new Retorno<List<PlanoAulaDTO>>();

            try
            {
                // IdCliente is an array of client ids, passed to the repository together with the
                // search text.
                retorno.Data = _planoAulaRepositorio.SelectPlanoAula(IdEmpresa, IdCliente, CampoBusca);

            }
            catch (Exception er)
            {
                #region Log
                new ErroBusiness().IncluirErro(IdUsuario, er.StackTrace, er.Message);
                #endregion

                retorno.Sucesso = false;
                retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(IdUsuario, IdEmpresa, "txtOcorreuErro");
            }
            return retorno;
        }

        public Retorno<int> InsertUpdatePlanoAula(Context contexto, PlanoAulaDTO PlanoAula)
        {
            var retorno = new Retorno<int>();

            try
            {
                // Matches on both id and company, so an id from another company is treated as not
                // found.
                var planoAulaEntidade = contexto.PlanoAula.FirstOrDefault(f => f.Id == PlanoAula.Id && f.IdEmpresa == PlanoAula.IdEmpresa);
                // Runs before the existence check, so an update of an unknown id can first be
                // rejected as a duplicate.
                if (ValidaDuplicidade(PlanoAula.IdTurma, PlanoAula.Id, PlanoAula.IdObjetivoAula, PlanoAula.DataReferencia))
                {
                    retorno.Sucesso = false;
                    retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(0, PlanoAula.IdEmpresa, "txtRegistroDuplicado");
                    return retorno;
                }

                if (PlanoAula.Id > 0)
                {
                    // A positive id with no match in this company ends with the generic error
                    // instead of an exception.
                    if (planoAulaEntidade == null)
                    {
                        retorno.Sucesso = false;
                        retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(0, PlanoAula.IdEmpresa, "txtOcorreuErro");
                        return retorno;
                    }
                    planoAulaEntidade.Id = PlanoAula.Id;
                    planoAulaEntidade.IdTurma = PlanoAula.IdTurma;
                    planoAulaEntidade.IdObjetivoAula = PlanoAula.IdObjetivoAula;
                    // DataReferencia is already a DateTime, so the conversion keeps it as it is,
                    // including its time part.
                    planoAulaEntidade.DataReferencia = Convert.ToDateTime(PlanoAula.DataReferencia, CultureInfo.GetCultureInfo("pt-br").DateTimeFormat);
                    planoAulaEntidade.DataAtualizacao = Convert.ToDateTime(DateTime.Now, CultureInfo.GetCultureInfo("pt-br").DateTimeFormat);
                    // Saved on the caller's context, so the update is part of any transaction the
                    // caller opened on it.
                    contexto.SaveChanges();
                    retorno.Sucesso = true;
                    retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(0, PlanoAula.IdEmpresa, "txtRegistroCadastrado");
                }
                else
                {
                    // Save is not given contexto. The new id comes back in Data, which the update
                    // path leaves unset.
                    var planoAulaSave = _planoAulaRepositorio.Save(InsertEntidade(PlanoAula));
                    retorno.Data = planoAulaSave.Id;
                    retorno.Sucesso = true;
                    retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(0, PlanoAula.IdEmpresa, "txtRegistroCadastrado");
                }
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                // The exception is not logged; user 0 is used for the translation.
                retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(0, PlanoAula.IdEmpresa, "txtOcorreuErro");
            }

            return retorno;
        }

        /// <summary>
        /// Builds a new active plan from the DTO. It copies IdCliente, which the update path never
        /// changes.
        /// </summary>
        private PlanoAula InsertEntidade(PlanoAulaDTO PlanoAula)
        {
            return new PlanoAula
            {
                IdCliente = PlanoAula.IdCliente,
                IdEmpresa = PlanoAula.IdEmpresa,
                IdTurma = PlanoAula.IdTurma,
                IdObjetivoAula = PlanoAula.IdObjetivoAula,
                Ativo = true,
                DataReferencia = Convert.ToDateTime(PlanoAula.DataReferencia, CultureInfo.GetCultureInfo("pt-br").DateTimeFormat),
                DataInclusao = Convert.ToDateTime(DateTime.Now, CultureInfo.GetCultureInfo("pt-br").DateTimeFormat),
            };
        }

        /// <summary>
        /// Returns true when another active plan for the same class falls on the same calendar day,
        /// ignoring the time of day. For example, class 3 has active plan Id 10 at 08:00. A new
        /// plan (id 0) for class 3 at 19:30 that day is a duplicate, but re-saving plan 10 is not,
        /// because it excludes itself by id. A plan on another day, or an inactive one, never
        /// conflicts.
        /// </summary>
        private bool ValidaDuplicidade(int IdTurma, int id, int IdEmpresa, DateTime DataReferencia)
        {
            var duplicidade = false;
            using (var contexto = new Context())
            {
                // Year, Month and Day are compared separately so that rows match on the date
                // whatever their time.
                var valida = contexto.PlanoAula.Where(f => f.IdTurma == IdTurma && f.DataReferencia.Year == DataReferencia.Year && f.DataReferencia.Month == DataReferencia.Month && f.DataReferencia.Day == DataReferencia.Day && f.Ativo).ToList();

                if (id != 0)
                {
                    // The plan being edited is excluded in memory, after ToList.
                    valida = valida.Where(w => w.Id != id).ToList();
                }
                if (valida.Count() > 0)
                {
                    duplicidade = true;                    
                }
            }
            return duplicidade;
        }
    }
}
