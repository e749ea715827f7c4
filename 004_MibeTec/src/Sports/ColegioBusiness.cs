/*
 * Application-level operations for Colegio records: lookup by id, listing by company or by search
 * text, toggling active state, and a combined insert or update that rejects duplicates. Reads and
 * the toggle go through ColegioRepositorio, and AutoMapper turns entities into ColegioDTO objects.
 * InsertUpdateColegio works on its own Context and calls ValidaDuplicidade, which opens a second
 * Context. Every public method catches exceptions and returns a Retorno. On failure, Sucesso is
 * false and Mensagem holds the translated "txtOcorreuErro" term, so callers must check Sucesso
 * rather than expect exceptions.
 */
using AutoMapper;
using MibeTec.Base;
using MibeTec.Erros;
using SydeRo;
using QualeMex.Sports;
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
    public class ColegioBusiness : BaseBusiness<ColegioDTO>
    {
        /// <summary>
        /// Created once per instance in the constructor and shared by every method except the
        /// update path and the duplicate check, which query Context directly.
        /// </summary>
        private readonly ColegioRepositorio _colegioRepositorio;

        public ColegioBusiness()
        {
            _colegioRepositorio = new ColegioRepositorio();
        }

        /// <summary>
        /// Returns the single Colegio for Id as a DTO; IdUsuario and IdEmpresa are used only to log
        /// a failure and to translate the error message.
        /// </summary>
        public Retorno<ColegioDTO> SelectColegioPorId(int Id, int IdUsuario, int IdEmpresa)
        {
            Retorno<ColegioDTO> retorno = new Retorno<ColegioDTO>();

            try
            {
                Colegio colegio = _colegioRepositorio.SelectColegioPorId(Id);
                retorno.Data = Mapper.DynamicMap<ColegioDTO>(colegio);
            }
            catch (Exception ex)
            {
                // The exception is recorded against the calling user before the error message is
                // looked up.
                new ErroBusiness().IncluirErro(IdUsuario, ex.StackTrace, ex.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(IdUsuario, IdEmpresa, "txtOcorreuErro");
            }

            return retorno;
        }

        /// <summary>
        /// Lists the colleges for a company and client as DTOs; IdUsuario is only used when
        /// reporting a failure.
        /// </summary>
        public Retorno<List<ColegioDTO>> SelectColegioPorEmpresa(int IdEmpresa, int IdUsuario, int IdCliente)
        {
            Retorno<List<ColegioDTO>> retorno = new Retorno<List<ColegioDTO>>();

            try
            {
                List<Colegio> colegio = _colegioRepositorio.SelectColegioPorEmpresa(IdEmpresa, IdCliente);
                retorno.Data = Mapper.DynamicMap<List<ColegioDTO>>(colegio);
            }
            catch (Exception ex)
            {
                new ErroBusiness().IncluirErro(IdUsuario, ex.StackTrace, ex.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(IdUsuario, IdEmpresa, "txtOcorreuErro");
            }

            return retorno;
        }

        /// <summary>
        /// Toggles the active flag through the repository; on success the message is the
        /// "txtRegistroCadastrado" term.
        /// </summary>
        public Retorno AtivarDesativar(int Id, int IdUsuario, int IdEmpresa)
        {
            Retorno retorno = new Retorno();
            try
            {
                _colegioRepositorio.AtivarDesativar(Id);
                retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(IdUsuario, IdEmpresa, "txtRegistroCadastrado");
            }
            catch (Exception ex)
            {
                // The error is recorded with a null user here, while the select methods pass
                // IdUsuario.
                new ErroBusiness().IncluirErro(null, ex.StackTrace, ex.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(IdUsuario, IdEmpresa, "txtOcorreuErro");
            }
            return retorno;
        }

        /// <summary>
        /// IdCliente is an array, so the repository search can cover several clients for the same
        /// company and search text.
        /// </summary>
        public Retorno<List<ColegioDTO>> SelectColegio(int IdUsuario, int IdEmpresa, string CampoBusca, int[] IdCliente)
        {
            Retorno<List<ColegioDTO>> retorno = new Retorno<List<ColegioDTO>>();

            try
            {
                List<Colegio> colegio = _colegioRepositorio.SelectColegio(IdEmpresa, CampoBusca, IdCliente);
                retorno.Data = Mapper.DynamicMap<List<ColegioDTO>>(colegio);
            }
            catch (Exception ex)
            {
                new ErroBusiness().IncluirErro(IdUsuario, ex.StackTrace, ex.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(IdUsuario, IdEmpresa, "txtOcorreuErro");
            }

            return retorno;
        }

        /// <summary>
        /// Colegio.Id decides the branch: a positive Id updates the existing row and zero inserts a
        /// new one. A duplicate description is checked first in both cases.
        /// </summary>
        public Retorno InsertUpdateColegio(ColegioDTO Colegio)
        {
            Retorno retorno = new Retorno();

            try
            {
                using (var context = new Context())
                {
                    // Loaded before the duplicate check so the update branch can change this
                    // tracked entity and persist it with SaveChanges on the same context.
                    var registro = context
                                     .Colegios?
                                     .FirstOrDefault(o => o.Id == Colegio.Id);

                    // A duplicate ends the call with Sucesso false and "txtRegistroDuplicado", and
                    // nothing is written; translation uses user 0.
                    if (ValidaDuplicidade(Colegio.Descricao, Colegio.Id, Colegio.IdEmpresa, Colegio.IdCliente))
                    {
                        retorno.Sucesso = false;
                        retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(0, Colegio.IdEmpresa, "txtRegistroDuplicado");
                        return retorno;
                    }
                    else if (Colegio.Id > 0)
                    {
                        // Only Descricao and DataAtualizacao change; IdEmpresa, IdCliente and
                        // Ativo keep their stored values. If no row has this Id, registro is null
                        // and the exception lands in the catch below.
                        registro.Id = Colegio.Id;
                        registro.Descricao = Colegio.Descricao;
                        registro.DataAtualizacao = Convert.ToDateTime(DateTime.Now, CultureInfo.GetCultureInfo("pt-br").DateTimeFormat);
                        context.SaveChanges();
                        retorno.Sucesso = true;
                        retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(0, Colegio.IdEmpresa, "txtRegistroCadastrado");
                    }
                    else
                    {
                        // New rows go through the repository rather than this context; the Id of
                        // the entity that Save returns is passed back in Data.
                        var colegio = _colegioRepositorio.Save(InsertEntidade(Colegio));
                        retorno.Data = colegio.Id;
                        retorno.Sucesso = true;
                        retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(0, Colegio.IdEmpresa, "txtRegistroCadastrado");
                    }
                }
            }
            catch (Exception)
            {
                // Failures in this method are not sent to ErroBusiness; only the translated error
                // message is returned.
                retorno.Sucesso = false;
                retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(0, Colegio.IdEmpresa, "txtOcorreuErro");
            }

            return retorno;
        }

        /// <summary>
        /// Builds a new entity from the DTO with Ativo set to true and DataInclusao set to the
        /// current time; Id is left unset for the insert.
        /// </summary>
        private Colegio InsertEntidade(ColegioDTO Colegio)
        {
            var grupoEntidade = new Colegio()
            {
                Descricao = Colegio.Descricao,
                IdEmpresa = Colegio.IdEmpresa,
                IdCliente = Colegio.IdCliente
            };
            grupoEntidade.Ativo = true;
            grupoEntidade.DataInclusao = Convert.ToDateTime(DateTime.Now, CultureInfo.GetCultureInfo("pt-br").DateTimeFormat); ;

            return grupoEntidade;
        }

        /// <summary>
        /// Returns true when another active Colegio in the same company and client already has this
        /// description. For example, with active row Id 5 "Sub-15", saving Id 5 "Sub-15" excludes
        /// itself and returns false, while saving Id 0 "Sub-15" returns true.
        /// </summary>
        private bool ValidaDuplicidade(string descricao, int id, int IdEmpresa, int? IdCliente)
        {
            bool retorno = false;
            using (var context = new Context())
            {
                var lista = context
                             .Colegios
                             .Where(f => f.Descricao == descricao
                                && f.IdEmpresa == IdEmpresa
                                && f.IdCliente == IdCliente
                                && f.Ativo)
                             .ToList();

                // Id 0 means a new record, so no row is excluded; otherwise the record being
                // edited must not count as its own duplicate.
                if (id != 0)
                {
                    lista = lista
                             .Where(w => w.Id != id)
                             .ToList();
                }

                if (lista.Count() > 0)
                {
                    retorno = true;
                }
            }
            return retorno;
        }
    }
}
