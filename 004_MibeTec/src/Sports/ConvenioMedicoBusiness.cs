/*
 * Business operations for ConvenioMedico records follow the same pattern as the other sports
 * entities. Lookups, company listings, searches and the active toggle call
 * ConvenioMedicoRepositorio and map the results to ConvenioMedicoDTO with AutoMapper. Saving is a
 * single entry point: it checks for an active record with the same Nome in the company, then
 * either updates the tracked row on a local Context or inserts a new entity through the
 * repository. Exceptions never leave the public methods. Each returns a Retorno whose Sucesso is
 * false and whose Mensagem is a term translated for the user and company.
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
    public class ConvenioMedicoBusiness : BaseBusiness<ConvenioMedicoDTO>
    {
        /// <summary>
        /// Built in the constructor; the read, toggle and insert paths use it, while the update and
        /// duplicate check use their own Context.
        /// </summary>
        private readonly ConvenioMedicoRepositorio _convenioMedicoRepositorio;

        public ConvenioMedicoBusiness()
        {
            _convenioMedicoRepositorio = new ConvenioMedicoRepositorio();
        }

        /// <summary>
        /// Fetches one health plan by Id and maps it to a DTO. The other two parameters serve only
        /// error logging and translation.
        /// </summary>
        public Retorno<ConvenioMedicoDTO> SelectConvenioMedicoPorId(int Id, int IdUsuario, int IdEmpresa)
        {
            Retorno<ConvenioMedicoDTO> retorno = new Retorno<ConvenioMedicoDTO>();

            try
            {
                ConvenioMedico convenioMedico = _convenioMedicoRepositorio.SelectConvenioMedicoPorId(Id);
                retorno.Data = Mapper.DynamicMap<ConvenioMedicoDTO>(convenioMedico);
            }
            catch (Exception ex)
            {
                // Logs stack trace and message under IdUsuario, then replaces any data with the
                // translated "txtOcorreuErro" message.
                new ErroBusiness().IncluirErro(IdUsuario, ex.StackTrace, ex.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(IdUsuario, IdEmpresa, "txtOcorreuErro");
            }

            return retorno;
        }

        /// <summary>
        /// Lists by company only; unlike the Colegio listing, there is no client filter.
        /// </summary>
        public Retorno<List<ConvenioMedicoDTO>> SelectConvenioMedicoPorEmpresa(int IdEmpresa, int IdUsuario)
        {
            Retorno<List<ConvenioMedicoDTO>> retorno = new Retorno<List<ConvenioMedicoDTO>>();

            try
            {
                List<ConvenioMedico> convenioMedico = _convenioMedicoRepositorio.SelectConvenioMedicoPorEmpresa(IdEmpresa);
                retorno.Data = Mapper.DynamicMap<List<ConvenioMedicoDTO>>(convenioMedico);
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
        /// Flips the active state via the repository. The success message reuses
        /// "txtRegistroCadastrado", and a failure is logged with a null user.
        /// </summary>
        public Retorno AtivarDesativar(int Id, int IdUsuario, int IdEmpresa)
        {
            Retorno retorno = new Retorno();
            try
            {
                _convenioMedicoRepositorio.AtivarDesativar(Id);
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

        /// <summary>
        /// Searches within one company by CampoBusca; how the text is matched is left to the
        /// repository.
        /// </summary>
        public Retorno<List<ConvenioMedicoDTO>> SelectConvenioMedico(int IdUsuario, int IdEmpresa, string CampoBusca)
        {
            Retorno<List<ConvenioMedicoDTO>> retorno = new Retorno<List<ConvenioMedicoDTO>>();

            try
            {
                List<ConvenioMedico> convenioMedico = _convenioMedicoRepositorio.SelectConvenioMedico(IdEmpresa, CampoBusca);
                retorno.Data = Mapper.DynamicMap<List<ConvenioMedicoDTO>>(convenioMedico);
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
        /// A positive Id updates Nome on the existing row and zero inserts; the Nome duplicate
        /// check runs before either branch.
        /// </summary>
        public Retorno InsertUpdateConvenioMedico(ConvenioMedicoDTO ConvenioMedico)
        {
            Retorno retorno = new Retorno();

            try
            {
                using (var context = new Context())
                {
                    // Fetched first so that, on update, changing this tracked entity and calling
                    // SaveChanges on the same context writes it back.
                    var registro = context
                                     .ConvenioMedicos?
                                     .FirstOrDefault(o => o.Id == ConvenioMedico.Id);

                    // Translation in this method always uses user 0, because the DTO carries no
                    // user id.
                    if (ValidaDuplicidade(ConvenioMedico.Nome, ConvenioMedico.Id, ConvenioMedico.IdEmpresa))
                    {
                        retorno.Sucesso = false;
                        retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(0, ConvenioMedico.IdEmpresa, "txtRegistroDuplicado");
                        return retorno;
                    }

                    else if (ConvenioMedico.Id > 0)
                    {
                        // Nome and DataAtualizacao are the only fields written. A positive Id with
                        // no stored row leaves registro null, so the exception is caught and
                        // "txtOcorreuErro" is returned.
                        registro.Id = ConvenioMedico.Id;
                        registro.Nome = ConvenioMedico.Nome;
                        registro.DataAtualizacao = Convert.ToDateTime(DateTime.Now, CultureInfo.GetCultureInfo("pt-br").DateTimeFormat);
                        context.SaveChanges();
                        retorno.Sucesso = true;
                        retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(0, ConvenioMedico.IdEmpresa, "txtRegistroCadastrado");
                    }
                    else
                    {
                        // Insert goes through the repository; Data receives the Id of the entity
                        // that Save returns so the caller can refer to the new record.
                        var convenioMedico = _convenioMedicoRepositorio.Save(InsertEntidade(ConvenioMedico));
                        retorno.Data = convenioMedico.Id;
                        retorno.Sucesso = true;
                        retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(0, ConvenioMedico.IdEmpresa, "txtRegistroCadastrado");
                    }
                }
            }
            catch (Exception)
            {
                // Errors in this method are not logged through ErroBusiness, unlike the select
                // methods.
                retorno.Sucesso = false;
                retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(0, ConvenioMedico.IdEmpresa, "txtOcorreuErro");
            }

            return retorno;
        }

        /// <summary>
        /// Copies only Nome and IdEmpresa from the DTO, and marks the new record active with the
        /// current time as DataInclusao.
        /// </summary>
        private ConvenioMedico InsertEntidade(ConvenioMedicoDTO ConvenioMedico)
        {
            var convenioMedicoEntidade = new ConvenioMedico()
            {
                Nome = ConvenioMedico.Nome,
                IdEmpresa = ConvenioMedico.IdEmpresa,
            };
            convenioMedicoEntidade.Ativo = true;
            convenioMedicoEntidade.DataInclusao = Convert.ToDateTime(DateTime.Now, CultureInfo.GetCultureInfo("pt-br").DateTimeFormat); ;

            return convenioMedicoEntidade;
        }

        /// <summary>
        /// Matches active rows with exactly this Nome in the same company, then drops the record
        /// being edited. For example, if active Id 3 is "Plano A" in company 1, saving Id 3 as
        /// "Plano A" gives false and saving Id 0 as "Plano A" gives true.
        /// </summary>
        private bool ValidaDuplicidade(string descricao, int id, int IdEmpresa)
        {
            bool retorno = false;
            using (var context = new Context())
            {
                var lista = context
                             .ConvenioMedicos
                             .Where(f => f.Nome == descricao
                                && f.IdEmpresa == IdEmpresa
                                 && f.Ativo)
                             .ToList();

                // Excluding the edited Id lets a record be saved again under its own name; a new
                // record (Id 0) is compared against every match.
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
