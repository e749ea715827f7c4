/*
 * Exposes service operations that each pass their arguments to one business or process object and
 * repackage its result into a new Retorno for the caller. Every operation follows the same path:
 * build an empty Retorno, create a fresh worker object, call it, then copy Data on success or
 * Sucesso and Mensagem on failure. Any exception is caught and becomes Sucesso = false with a
 * message fetched through DicionarioRepositorio under the key txtOcorreuErro, so callers never
 * receive the exception object. The FluxoCaixa and PlanoAula saves open a SydeRo.Context around
 * the call and hand it to the business layer. No state is kept between calls; each operation
 * creates everything it uses and discards it on return.
 */
using MibeTec.Base;
using MibeTec.Sports;
using QualeMex.Sports;
using ZenraVel.Retornos;
using BelreVik.Global;
using BririRex.IntegracaoSports.BS2;
using System;
using System.Collections.Generic;
using System.Data;
using System.ServiceModel;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;

using System.ServiceModel.Activation;

namespace BririRex.Web.Sports
{
    public partial class ServiceWebSports : IServiceWebSports
    {
        #region Chamada

        /// <summary>
        /// Select de Chamadas por ID Aluno
        /// </summary>
        /// <param name="IdEmpresa">ID Empresa</param>
        /// <param name="IdUsuario">ID Usuario</param>
        /// <param name="IdAluno">ID Aluno</param>
        /// <returns></returns>
        public Retorno<List<ChamadaPorAlunoDTO>> SelectChamadaPorAluno(int IdEmpresa, int IdUsuario, int IdAluno)
        {
            // The result starts as a new Retorno. On success only Data is assigned, so Sucesso and
            // Mensagem keep whatever values a newly built Retorno has; the caller depends on those
            // starting values to read this as a success.
            Retorno<List<ChamadaPorAlunoDTO>> retorno = new Retorno<List<ChamadaPorAlunoDTO>>();

            try
            {
                // A new ChamadaBusiness is created for every call, so no connection, cache or
                // other state is shared between requests through this method.
                ChamadaBusiness chamadaBusiness = new ChamadaBusiness();

                // This method receives IdEmpresa before IdUsuario and forwards them in that order.
                // The error lookup in the catch takes IdUsuario first, so the two calls list the
                // same identifiers in opposite orders, and swapping them by mistake would not be
                // caught by the compiler because both are int.
                var retornoLogServico = chamadaBusiness.SelectChamadaPorAluno(IdEmpresa, IdUsuario, IdAluno);

                if (retornoLogServico.Sucesso)
                {
                    retorno.Data = retornoLogServico.Data;
                }
                else
                {
                    // On failure the flag and the business layer's message are both copied and
                    // Data stays unset, so a caller never receives a partial list together with a
                    // failure.
                    retorno.Sucesso = retornoLogServico.Sucesso;
                    retorno.Mensagem = retornoLogServico.Mensagem;
                }
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                // The exception is discarded and only the translated generic text is returned,
                // looked up with IdUsuario first and IdEmpresa second. If the lookup itself
                // throws, that second exception is not caught here and leaves the method.
                retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(IdUsuario, IdEmpresa, "txtOcorreuErro");
            }

            return retorno;
        }
        #endregion
        #region FluxoCaixa

        /// <summary>
        /// Select de FluxoCaixa
        /// </summary>
        /// <param name="IdUsuario">ID de usuário</param>
        /// <param name="IdEmpresa">ID Empresa</param>
        /// <param name="IdCliente">ID Cliente</param>
        /// <param name="DataInicio">Data em que inicia a busca</param>
        /// <param name="DataTermino">Data em que termina a busca</param>
        /// <returns></returns>
        public Retorno<List<FluxoCaixaDTO>> SelectFluxoCaixa(int IdUsuario, int IdEmpresa, int IdCliente, DateTime DataInicio, DateTime DataTermino)
        {
            // Same wrapper shape as SelectChamadaPorAluno: the list is passed through on success
            // and the flag and message on failure.
            Retorno<List<FluxoCaixaDTO>> retorno = new Retorno<List<FluxoCaixaDTO>>();

            try
            {
                FluxoCaixaBusiness fluxoCaixaBusiness = new FluxoCaixaBusiness();

                // All five arguments pass straight through; nothing here checks that DataInicio is
                // before DataTermino or that IdCliente is positive, so a reversed range such as
                // start 31 and end 1 of the same month reaches the business call unchanged.
                var retornoLogServico = fluxoCaixaBusiness.SelectFluxoCaixa(IdUsuario, IdEmpresa, IdCliente, DataInicio, DataTermino);

                // The branch follows the business result's Sucesso only. A successful call that
                // found nothing still lands here and returns its list, possibly empty, as Data
                // rather than as a failure.
                if (retornoLogServico.Sucesso)
                {
                    retorno.Data = retornoLogServico.Data;
                }
                else
                {
                    retorno.Sucesso = retornoLogServico.Sucesso;
                    retorno.Mensagem = retornoLogServico.Mensagem;
                }
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                // Exception details are dropped; the caller gets only the translated
                // txtOcorreuErro text for this user and company.
                retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(IdUsuario, IdEmpresa, "txtOcorreuErro");
            }

            return retorno;
        }

        /// <summary>
        /// Select de FluxoCaixa - Para extrair
        /// </summary>
        /// <param name="IdUsuario">ID de usuário</param>
        /// <param name="IdEmpresa">ID Empresa</param>
        /// <param name="IdCliente">ID Cliente</param>
        /// <param name="DataInicio">Data em que inicia a busca</param>
        /// <param name="DataTermino">Data em que termina a busca</param>
        /// <returns></returns>
		public Retorno<DataSet> SelectFluxoCaixaExtrair(int IdUsuario, int IdEmpresa, int IdCliente, DateTime DataInicio, DateTime DataTermino)
        {
            // Returns a DataSet instead of DTOs, so the caller receives the business layer's
            // tables exactly as produced; this method neither inspects nor reshapes them.
            Retorno<DataSet> retorno = new Retorno<DataSet>();

            try
            {
                FluxoCaixaBusiness fluxoCaixaBusiness = new FluxoCaixaBusiness();

                // Takes the same filter arguments as SelectFluxoCaixa in the same order, so the
                // same range and identifier behaviour applies.
                var retornoLogServico = fluxoCaixaBusiness.SelectFluxoCaixaExtrair(IdUsuario, IdEmpresa, IdCliente, DataInicio, DataTermino);

                if (retornoLogServico.Sucesso)
                {
                    retorno.Data = retornoLogServico.Data;
                }
                else
                {
                    // On failure the DataSet stays unset, so callers must check Sucesso before
                    // reading tables from Data.
                    retorno.Sucesso = retornoLogServico.Sucesso;
                    retorno.Mensagem = retornoLogServico.Mensagem;
                }
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                // Same generic error handling as the list selects.
                retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(IdUsuario, IdEmpresa, "txtOcorreuErro");
            }

            return retorno;
        }

        /// <summary>
        /// Select de FluxoCaixa por Id
        /// </summary>
        /// <param name="Id">ID do FluxoCaixa</param>
        /// <param name="IdUsuario">ID de usuário</param>
        /// <param name="IdEmpresa">ID Empresa</param>
        /// <returns></returns>
        public Retorno<FluxoCaixaDTO> SelectFluxoCaixaPorId(int Id, int IdUsuario, int IdEmpresa)
        {
            // Single-record lookup: the result type holds one FluxoCaixaDTO rather than a list.
            Retorno<FluxoCaixaDTO> retorno = new Retorno<FluxoCaixaDTO>();

            try
            {
                FluxoCaixaBusiness fluxoCaixaBusiness = new FluxoCaixaBusiness();

                // The record Id comes first, followed by IdUsuario and IdEmpresa, which is also
                // the order the business method receives.
                var retornoLogServico = fluxoCaixaBusiness.SelectFluxoCaixaPorId(Id, IdUsuario, IdEmpresa);

                if (retornoLogServico.Sucesso)
                {
                    // If the business layer reports success without finding a record, Data is
                    // whatever it returned; this method does not turn a missing record into a
                    // failure.
                    retorno.Data = retornoLogServico.Data;
                }
                else
                {
                    retorno.Sucesso = retornoLogServico.Sucesso;
                    retorno.Mensagem = retornoLogServico.Mensagem;
                }
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                // The error lookup uses the user and company arguments, not the record Id.
                retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(IdUsuario, IdEmpresa, "txtOcorreuErro");
            }

            return retorno;
        }

        /// <summary>
        /// Insert/Update de FluxoCaixa
        /// </summary>
        /// <param name="fluxoCaixa">DTO FluxoCaixa</param>
        /// <returns></returns>
        public Retorno InsertUpdateFluxoCaixa(FluxoCaixaDTO fluxoCaixa)
        {
            // Unlike the selects, both branches of this save copy Sucesso and Mensagem, so the
            // business layer's own success message reaches the caller, and Data carries whatever
            // the business call returned.
            Retorno retorno = new Retorno();

            // The context is created before the business object and passed into the save, so the
            // business work runs against this one context. Because the try/catch sits inside the
            // using block, the context is disposed only after any exception has already been
            // turned into a failure result.
            using (SydeRo.Context context = new SydeRo.Context())
            {
                try
                {
                    FluxoCaixaBusiness fluxoCaixaBusiness = new FluxoCaixaBusiness();

                    // This method does not separate insert from update; it passes the whole DTO
                    // and leaves that choice to the call it makes.
                    var retornoFluxoCaixa = fluxoCaixaBusiness.InsertUpdateFluxoCaixa(context, fluxoCaixa);

                    if (retornoFluxoCaixa.Sucesso)
                    {

                        retorno.Data = retornoFluxoCaixa.Data;
                        retorno.Sucesso = retornoFluxoCaixa.Sucesso;
                        retorno.Mensagem = retornoFluxoCaixa.Mensagem;
                    }
                    else
                    {
                        retorno.Sucesso = retornoFluxoCaixa.Sucesso;
                        retorno.Mensagem = retornoFluxoCaixa.Mensagem;
                    }


                }
                catch (Exception)
                {
                    retorno.Sucesso = false;
                    // Having no separate user and company parameters, the lookup reads IdUsuario
                    // and IdEmpresa from the submitted DTO itself.
                    retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(fluxoCaixa.IdUsuario, fluxoCaixa.IdEmpresa, "txtOcorreuErro");
                }
            }

            // Returned after the using block ends, so the context is already disposed when the
            // caller receives the result.
            return retorno;
        }

        /// <summary>
        /// Select de FluxoCaixa Sintético
        /// </summary>
        /// <param name="IdUsuario">ID de usuário</param>
        /// <param name="IdEmpresa">ID Empresa</param>
        /// <param name="IdCliente">ID Cliente</param>
        /// <param name="DataInicio">Data em que inicia a busca</param>
        /// <param name="DataTermino">Data em que termina a busca</param>
        /// <returns></returns>
        public Retorno<List<FluxoCaixaSinteticoDTO>> SelectFluxoCaixaSintetico(int IdUsuario, int IdEmpresa, int IdCliente, DateTime DataInicio, DateTime DataTermino)
        {
            // Same wrapper as SelectFluxoCaixa, but the list holds FluxoCaixaSinteticoDTO items.
            Retorno<List<FluxoCaixaSinteticoDTO>> retorno = new Retorno<List<FluxoCaixaSinteticoDTO>>();

            try
            {
                FluxoCaixaBusiness fluxoCaixaBusiness = new FluxoCaixaBusiness();

                // Same five filter arguments in the same order as SelectFluxoCaixa and
                // SelectFluxoCaixaExtrair.
                var retornoLogServico = fluxoCaixaBusiness.SelectFluxoCaixaSintetico(IdUsuario, IdEmpresa, IdCliente, DataInicio, DataTermino);

                if (retornoLogServico.Sucesso)
                {
                    retorno.Data = retornoLogServico.Data;
                }
                else
                {
                    retorno.Sucesso = retornoLogServico.Sucesso;
                    retorno.Mensagem = retornoLogServico.Mensagem;
                }
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                // Generic translated error, as in the other FluxoCaixa selects.
                retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(IdUsuario, IdEmpresa, "txtOcorreuErro");
            }

            return retorno;
        }

        /// <summary>
        /// Select de FluxoCaixa Analítico
        /// </summary>
        /// <param name="IdUsuario">ID de usuário</param>
        /// <param name="IdEmpresa">ID Empresa</param>
        /// <param name="IdCliente">ID Cliente</param>
        /// <param name="DataInicio">Data em que inicia a busca</param>
        /// <param name="DataTermino">Data em que termina a busca</param>
        /// <param name="IdTipoStatusPagamento">ID do Tipo Status de Pagamento</param>
        /// <returns></returns>
        public Retorno<List<FluxoCaixaAnaliticoDTO>> SelectFluxoCaixaAnalitico(int IdUsuario, int IdEmpresa, int IdCliente, DateTime DataInicio, DateTime DataTermino, int IdTipoStatusPagamento)
        {
            // Same wrapper as SelectFluxoCaixa with one extra filter and a FluxoCaixaAnaliticoDTO
            // list.
            Retorno<List<FluxoCaixaAnaliticoDTO>> retorno = new Retorno<List<FluxoCaixaAnaliticoDTO>>();

            try
            {
                FluxoCaixaBusiness fluxoCaixaBusiness = new FluxoCaixaBusiness();

                // IdTipoStatusPagamento is forwarded as the sixth argument with no range check
                // here, so any value, including zero or a negative number, reaches the business
                // call unchanged.
                var retornoLogServico = fluxoCaixaBusiness.SelectFluxoCaixaAnalitico(IdUsuario, IdEmpresa, IdCliente, DataInicio, DataTermino, IdTipoStatusPagamento);

                if (retornoLogServico.Sucesso)
                {
                    retorno.Data = retornoLogServico.Data;
                }
                else
                {
                    retorno.Sucesso = retornoLogServico.Sucesso;
                    retorno.Mensagem = retornoLogServico.Mensagem;
                }
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                // Generic translated error for this user and company.
                retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(IdUsuario, IdEmpresa, "txtOcorreuErro");
            }

            return retorno;
        }
        #region Integrações Bs2
        /// <summary>
        /// Impressão de boletos envio via WS para o Banco BS2
        /// </summary>
        /// <param name="numeroBoleto">Número do boleto</param>
        /// <returns></returns>
        public Retorno<byte[]> ImpressaoBoletos(string numeroBoleto)
        {
            // This operation calls ServiceIntegracaoSports rather than a business class and takes
            // no user or company identifiers, so its error path cannot use the translated message
            // lookup the others use.
            Retorno<byte[]> retorno = new Retorno<byte[]>();
            try
            {
                ServiceIntegracaoSports servico = new ServiceIntegracaoSports();
                // numeroBoleto is forwarded as received; a null or empty string is not rejected
                // here.
                var retornoBoleto = servico.ImprimirBoletos(numeroBoleto);
                // All three fields are copied whatever Sucesso is, so a failed call still passes
                // on any Data the integration returned alongside its message.
                retorno.Data = retornoBoleto.Data;
                retorno.Sucesso = retornoBoleto.Sucesso;
                retorno.Mensagem = retornoBoleto.Mensagem;
            }
            catch (Exception ex)
            {
                retorno.Sucesso = false;
                // The raw exception message is returned to the caller instead of a translated
                // text.
                retorno.Mensagem = ex.Message;
            }
            return retorno;
        }
        #endregion
        #endregion

        #region PlanoAula

        /// <summary>
        /// Select para BO de PlanoAula
        /// </summary>
        /// <param name="IdUsuario">ID Usuario</param>
        /// <param name="IdEmpresa">ID Empresa</param>
        /// <param name="IdCliente">ID Cliente</param>
        /// <param name="CampoBusca">Campo para a busca</param>
        /// <returns></returns>
        public Retorno<List<PlanoAulaDTO>> SelectPlanoAula(int IdUsuario, int IdEmpresa, int[] IdCliente, string CampoBusca)
        {
            // Same select wrapper as above, over PlanoAulaDTO items.
            Retorno<List<PlanoAulaDTO>> retorno = new Retorno<List<PlanoAulaDTO>>();

            try
            {
                PlanoAulaBusiness PlanoAulaBusiness = new PlanoAulaBusiness();

                // IdCliente is an array, so one request can cover several clients; the array and
                // CampoBusca are forwarded without null or emptiness checks.
                var retornoPlanoAula = PlanoAulaBusiness.SelectPlanoAula(IdUsuario, IdEmpresa, IdCliente, CampoBusca);

                if (retornoPlanoAula.Sucesso)
                {
                    retorno.Data = retornoPlanoAula.Data;
                }
                else
                {
                    retorno.Sucesso = retornoPlanoAula.Sucesso;
                    retorno.Mensagem = retornoPlanoAula.Mensagem;
                }
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                // Generic translated error for this user and company.
                retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(IdUsuario, IdEmpresa, "txtOcorreuErro");
            }

            return retorno;
        }

        /// <summary>
        /// Select para BO de PlanoAula por ID
        /// </summary>
        /// <param name="Id">ID do PlanoAula</param>
        /// <param name="IdUsuario">ID Usuario</param>
        /// <param name="IdEmpresa">ID Empresa</param>
        /// <returns></returns>
        public Retorno<PlanoAulaDTO> SelectPlanoAulaPorId(int Id, int IdUsuario, int IdEmpresa)
        {
            // Single-record lookup, returning one PlanoAulaDTO.
            Retorno<PlanoAulaDTO> retorno = new Retorno<PlanoAulaDTO>();

            try
            {
                PlanoAulaBusiness PlanoAulaBusiness = new PlanoAulaBusiness();

                // Argument order is Id, IdUsuario, IdEmpresa, the same as the other lookups by Id
                // in this class.
                var retornoPlanoAula = PlanoAulaBusiness.SelectPlanoAulaPorId(Id, IdUsuario, IdEmpresa);

                if (retornoPlanoAula.Sucesso)
                {
                    retorno.Data = retornoPlanoAula.Data;
                }
                else
                {
                    retorno.Sucesso = retornoPlanoAula.Sucesso;
                    retorno.Mensagem = retornoPlanoAula.Mensagem;
                }
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(IdUsuario, IdEmpresa, "txtOcorreuErro");
            }

            return retorno;
        }

        /// <summary>
        /// Ativar/Desativar de PlanoAula
        /// </summary>        
        /// <param name="Id">Id PlanoAula</param>
        /// <param name="IdUsuario">ID Usuario</param>
        /// <param name="IdEmpresa">ID Empresa</param>
        /// <returns></returns>
        public Retorno AtivarDesativarPlanoAula(int Id, int IdUsuario, int IdEmpresa)
        {
            // Result for an activate/deactivate call; it carries Data and a message but no list.
            Retorno retorno = new Retorno();

            try
            {
                PlanoAulaBusiness PlanoAulaBusiness = new PlanoAulaBusiness();

                // The business method here is named AtivarDesativar, so the PlanoAula business
                // class is called with only the record Id and the two identifiers.
                var retornoPlanoAula = PlanoAulaBusiness.AtivarDesativar(Id, IdUsuario, IdEmpresa);

                // On success Data and Mensagem are copied but Sucesso is not, leaving it at the
                // new Retorno's value; the business message is kept so the caller can show what
                // the call did.
                if (retornoPlanoAula.Sucesso)
                {
                    retorno.Data = retornoPlanoAula.Data;
                    retorno.Mensagem = retornoPlanoAula.Mensagem;
                }
                else
                {
                    retorno.Sucesso = retornoPlanoAula.Sucesso;
                    retorno.Mensagem = retornoPlanoAula.Mensagem;
                }
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                // Generic translated error for this user and company.
                retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(IdUsuario, IdEmpresa, "txtOcorreuErro");
            }

            return retorno;
        }

        /// <summary>
        /// Insert/Update de PlanoAula
        /// </summary>
        /// <param name="PlanoAula">DTO PlanoAula</param>
        /// <returns></returns>
        public Retorno InsertUpdatePlanoAula(PlanoAulaDTO PlanoAula)
        {
            // Same save wrapper as InsertUpdateFluxoCaixa, with both branches copying Sucesso and
            // Mensagem.
            Retorno retorno = new Retorno();

            // As in InsertUpdateFluxoCaixa, one context is opened for the save and disposed after
            // the try/catch ends.
            using (SydeRo.Context context = new SydeRo.Context())
            {
                try
                {
                    PlanoAulaBusiness PlanoAulaBusiness = new PlanoAulaBusiness();

                    // The whole DTO is passed with the context; insert or update is not decided
                    // here.
                    var retornoPlanoAula = PlanoAulaBusiness.InsertUpdatePlanoAula(context, PlanoAula);

                    if (retornoPlanoAula.Sucesso)
                    {

                        retorno.Data = retornoPlanoAula.Data;
                        retorno.Sucesso = retornoPlanoAula.Sucesso;
                        retorno.Mensagem = retornoPlanoAula.Mensagem;
                    }
                    else
                    {
                        retorno.Sucesso = retornoPlanoAula.Sucesso;
                        retorno.Mensagem = retornoPlanoAula.Mensagem;
                    }
                }
                catch (Exception)
                {
                    retorno.Sucesso = false;
                    // The user argument to the lookup is fixed at 0 and only the DTO's IdEmpresa
                    // is used, unlike InsertUpdateFluxoCaixa, which reads the user from its DTO.
                    retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(0, PlanoAula.IdEmpresa, "txtOcorreuErro");
                }
            }

            return retorno;
        }

        #endregion

        #region PlanoAulaExercicio

        /// <summary>
        /// Select para BO de PlanoAulaExercicio
        /// </summary>
        /// <param name="IdUsuario">ID Usuario</param>
        /// <param name="IdEmpresa">ID Empresa</param>
        /// <param name="IdPlanoAula">ID PlanoAula</param>
        /// <returns></returns>
        public Retorno<List<PlanoAulaExercicioDTO>> SelectPlanoAulaExercicio(int IdUsuario, int IdEmpresa, int IdPlanoAula)
        {
            // Same select wrapper, listing PlanoAulaExercicioDTO items for one IdPlanoAula.
            Retorno<List<PlanoAulaExercicioDTO>> retorno = new Retorno<List<PlanoAulaExercicioDTO>>();

            try
            {
                PlanoAulaExercicioBusiness PlanoAulaExercicioBusiness = new PlanoAulaExercicioBusiness();

                // IdPlanoAula is forwarded as is; a zero or unknown id is not rejected here.
                var retornoPlanoAulaExercicio = PlanoAulaExercicioBusiness.SelectPlanoAulaExercicio(IdUsuario, IdEmpresa, IdPlanoAula);

                if (retornoPlanoAulaExercicio.Sucesso)
                {
                    retorno.Data = retornoPlanoAulaExercicio.Data;
                }
                else
                {
                    retorno.Sucesso = retornoPlanoAulaExercicio.Sucesso;
                    retorno.Mensagem = retornoPlanoAulaExercicio.Mensagem;
                }
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                // Generic translated error for this user and company.
                retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(IdUsuario, IdEmpresa, "txtOcorreuErro");
            }

            return retorno;
        }

        /// <summary>
        /// Ativar/Desativar de PlanoAulaExercicio
        /// </summary>
        /// <param name="Id">ID PlanoAulaExercicio</param>
        /// <param name="IdUsuario">ID Usuario</param>
        /// <param name="IdEmpresa">ID Empresa</param>
        /// <returns></returns>
        public Retorno AtivarDesativarPlanoAulaExercicio(int Id, int IdUsuario, int IdEmpresa)
        {
            // Same activate/deactivate wrapper as AtivarDesativarPlanoAula.
            Retorno retorno = new Retorno();

            try
            {
                PlanoAulaExercicioBusiness PlanoAulaExercicioBusiness = new PlanoAulaExercicioBusiness();

                var retornoPlanoAulaExercicio = PlanoAulaExercicioBusiness.AtivarDesativar(Id, IdUsuario, IdEmpresa);

                // As with the other AtivarDesativar wrappers, success copies Data and Mensagem and
                // leaves Sucesso untouched.
                if (retornoPlanoAulaExercicio.Sucesso)
                {
                    retorno.Data = retornoPlanoAulaExercicio.Data;
                    retorno.Mensagem = retornoPlanoAulaExercicio.Mensagem;
                }
                else
                {
                    retorno.Sucesso = retornoPlanoAulaExercicio.Sucesso;
                    retorno.Mensagem = retornoPlanoAulaExercicio.Mensagem;
                }
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                // Generic translated error for this user and company.
                retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(IdUsuario, IdEmpresa, "txtOcorreuErro");
            }

            return retorno;
        }

        #endregion
        #region AgendaAlunoSports

        /// <summary>
        /// Select da lista de AgendaAlunoSports
        /// </summary>
        /// <param name="IdUsuario">ID Usuario</param>
        /// <param name="IdEmpresa">ID Empresa</param>
        /// <param name="IdAgendaSports">ID AgendaSports</param>
        /// <returns></returns>
        public Retorno<List<AgendaAlunoSportsDTO>> SelectAgendaAlunoSports(int IdUsuario, int IdEmpresa, int IdAgendaSports)
        {
            // Same select wrapper, listing AgendaAlunoSportsDTO items for one IdAgendaSports.
            Retorno<List<AgendaAlunoSportsDTO>> retorno = new Retorno<List<AgendaAlunoSportsDTO>>();
            try
            {
                // The business object is created inline and used for this single call only.
                var retornoAgendaAlunoSports = new AgendaAlunoSportsBusiness().SelectAgendaAlunoSports(IdUsuario, IdEmpresa, IdAgendaSports);

                if (retornoAgendaAlunoSports.Sucesso)
                {
                    retorno.Data = retornoAgendaAlunoSports.Data;
                }
                else
                {
                    retorno.Sucesso = retornoAgendaAlunoSports.Sucesso;
                    retorno.Mensagem = retornoAgendaAlunoSports.Mensagem;
                }
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                // Generic translated error for this user and company.
                retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(IdUsuario, IdEmpresa, "txtOcorreuErro");
            }

            return retorno;
        }

        /// <summary>
        /// Ativar/Desativar AgendaAlunoSports
        /// </summary>
        /// <param name="Id">ID AgendaAlunoSports</param>
        /// <param name="IdUsuario">ID Usuario</param>
        /// <param name="IdEmpresa">ID Empresa</param>
        /// <returns></returns>
        public Retorno AtivarDesativarAgendaAlunoSports(int Id, int IdUsuario, int IdEmpresa)
        {
            // Same activate/deactivate wrapper pattern.
            Retorno retorno = new Retorno();

            try
            {
                var retornoAgendaAlunoSports = new AgendaAlunoSportsBusiness().AtivarDesativar(Id, IdUsuario, IdEmpresa);

                if (retornoAgendaAlunoSports.Sucesso)
                {
                    // Success copies Data and Mensagem but not Sucesso, matching the other
                    // AtivarDesativar wrappers.
                    retorno.Data = retornoAgendaAlunoSports.Data;
                    retorno.Mensagem = retornoAgendaAlunoSports.Mensagem;
                }
                else
                {
                    retorno.Sucesso = retornoAgendaAlunoSports.Sucesso;
                    retorno.Mensagem = retornoAgendaAlunoSports.Mensagem;
                }
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                // Generic translated error for this user and company.
                retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(IdUsuario, IdEmpresa, "txtOcorreuErro");
            }

            return retorno;
        }

        /// <summary>
        /// Insert/Update de AgendaAlunoSports
        /// </summary>
        /// <param name="agendaAlunoSports">DTO AgendaAlunoSports</param>
        /// <returns></returns>
        public Retorno InsertUpdateAgendaAlunoSports(AgendaAlunoSportsDTO agendaAlunoSports)
        {
            // Save wrapper with both branches copying Sucesso and Mensagem.
            Retorno retorno = new Retorno();

            try
            {
                // No SydeRo.Context is opened here, unlike the FluxoCaixa and PlanoAula saves; the
                // business method receives only the DTO.
                var retornoAgendaAlunoSports = new AgendaAlunoSportsBusiness().InsertUpdateAgendaAlunoSports(agendaAlunoSports);

                if (retornoAgendaAlunoSports.Sucesso)
                {

                    retorno.Data = retornoAgendaAlunoSports.Data;
                    retorno.Sucesso = retornoAgendaAlunoSports.Sucesso;
                    retorno.Mensagem = retornoAgendaAlunoSports.Mensagem;
                }
                else
                {
                    retorno.Sucesso = retornoAgendaAlunoSports.Sucesso;
                    retorno.Mensagem = retornoAgendaAlunoSports.Mensagem;
                }
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                // As in InsertUpdatePlanoAula, the user argument is fixed at 0 and the company
                // comes from the DTO.
                retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(0, agendaAlunoSports.IdEmpresa, "txtOcorreuErro");
            }

            return retorno;
        }

        /// <summary>
        /// Select de AgendaAlunoSports por Id
        /// </summary>
        /// <param name="Id">ID AgendaAlunoSports</param>
        /// <param name="IdUsuario">ID Usuario</param>
        /// <param name="IdEmpresa">ID Empresa</param>
        /// <returns></returns>
        public Retorno<AgendaAlunoSportsDTO> SelectAgendaAlunoSportsPorId(int Id, int IdUsuario, int IdEmpresa)
        {
            // Single-record lookup returning one AgendaAlunoSportsDTO.
            Retorno<AgendaAlunoSportsDTO> retorno = new Retorno<AgendaAlunoSportsDTO>();
            try
            {
                // Argument order is Id, IdUsuario, IdEmpresa, matching the other lookups by Id.
                var retornoAgendaAlunoSports = new AgendaAlunoSportsBusiness().SelectAgendaAlunoSportsPorId(Id, IdUsuario, IdEmpresa);

                if (retornoAgendaAlunoSports.Sucesso)
                {
                    retorno.Data = retornoAgendaAlunoSports.Data;
                }
                else
                {
                    retorno.Sucesso = retornoAgendaAlunoSports.Sucesso;
                    retorno.Mensagem = retornoAgendaAlunoSports.Mensagem;
                }
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                // Generic translated error for this user and company.
                retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(IdUsuario, IdEmpresa, "txtOcorreuErro");
            }

            return retorno;
        }
        #endregion
        #region AgendaExercicioSports

        /// <summary>
        /// Select da lista de AgendaExercicioSports
        /// </summary>
        /// <param name="IdUsuario">ID Usuario</param>
        /// <param name="IdEmpresa">ID Empresa</param>
        /// <param name="IdAgendaSports">ID AgendaSports</param>
        /// <returns></returns>
        public Retorno<List<AgendaExercicioSportsDTO>> SelectAgendaExercicioSports(int IdUsuario, int IdEmpresa, int IdAgendaSports)
        {
            // Same select wrapper, listing AgendaExercicioSportsDTO items.
            Retorno<List<AgendaExercicioSportsDTO>> retorno = new Retorno<List<AgendaExercicioSportsDTO>>();
            try
            {
                // Only IdUsuario and IdAgendaSports are passed to the business call; in this
                // method IdEmpresa is used only for the error message lookup.
                var retornoAgendaExercicioSports = new AgendaExercicioSportsBusiness().SelectAgendaExercicioSports(IdUsuario, IdAgendaSports);

                if (retornoAgendaExercicioSports.Sucesso)
                {
                    retorno.Data = retornoAgendaExercicioSports.Data;
                }
                else
                {
                    retorno.Sucesso = retornoAgendaExercicioSports.Sucesso;
                    retorno.Mensagem = retornoAgendaExercicioSports.Mensagem;
                }
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                // Generic translated error for this user and company.
                retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(IdUsuario, IdEmpresa, "txtOcorreuErro");
            }

            return retorno;
        }

        /// <summary>
        /// Ativar/Desativar AgendaExercicioSports
        /// </summary>
        /// <param name="Id">ID AgendaExercicioSports</param>
        /// <param name="IdUsuario">ID Usuario</param>
        /// <param name="IdEmpresa">ID Empresa</param>
        /// <returns></returns>
        public Retorno AtivarDesativarAgendaExercicioSports(int Id, int IdUsuario, int IdEmpresa)
        {
            // Same activate/deactivate wrapper pattern.
            Retorno retorno = new Retorno();

            try
            {
                var retornoAgendaExercicioSports = new AgendaExercicioSportsBusiness().AtivarDesativar(Id, IdUsuario, IdEmpresa);

                if (retornoAgendaExercicioSports.Sucesso)
                {
                    // Success copies Data and Mensagem but leaves Sucesso at the new Retorno's
                    // value.
                    retorno.Data = retornoAgendaExercicioSports.Data;
                    retorno.Mensagem = retornoAgendaExercicioSports.Mensagem;
                }
                else
                {
                    retorno.Sucesso = retornoAgendaExercicioSports.Sucesso;
                    retorno.Mensagem = retornoAgendaExercicioSports.Mensagem;
                }
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                // Generic translated error for this user and company.
                retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(IdUsuario, IdEmpresa, "txtOcorreuErro");
            }

            return retorno;
        }

        #endregion
        #region Exercicio

        /// <summary>
        /// Select para BO de Exercicio
        /// </summary>
        /// <param name="IdUsuario">ID Usuario</param>
        /// <param name="IdEmpresa">ID Empresa</param>
        /// <param name="CampoBusca">Campo para a busca</param>
        /// <returns></returns>
        public Retorno<List<ExercicioDTO>> SelectExercicio(int IdUsuario, int IdEmpresa, string CampoBusca)
        {
            // Same select wrapper, listing ExercicioDTO items.
            Retorno<List<ExercicioDTO>> retorno = new Retorno<List<ExercicioDTO>>();

            try
            {
                // CampoBusca is forwarded without null or emptiness checks.
                var retornoExercicio = new ExercicioBusiness().SelectExercicio(IdUsuario, IdEmpresa, CampoBusca);

                if (retornoExercicio.Sucesso)
                {
                    retorno.Data = retornoExercicio.Data;
                }
                else
                {
                    retorno.Sucesso = retornoExercicio.Sucesso;
                    retorno.Mensagem = retornoExercicio.Mensagem;
                }
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                // Generic translated error for this user and company.
                retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(IdUsuario, IdEmpresa, "txtOcorreuErro");
            }

            return retorno;
        }

        /// <summary>
        /// Select para BO de Exercicio por ID
        /// </summary>
        /// <param name="Id">ID do Exercicio</param>
        /// <param name="IdUsuario">ID Usuario</param>
        /// <param name="IdEmpresa">ID Empresa</param>
        /// <returns></returns>
        public Retorno<ExercicioDTO> SelectExercicioPorId(int Id, int IdUsuario, int IdEmpresa)
        {
            // Single-record lookup returning one ExercicioDTO.
            Retorno<ExercicioDTO> retorno = new Retorno<ExercicioDTO>();

            try
            {
                // Besides the three identifiers, the class-level caminhoImagemPlanoAula value is
                // passed as a fourth argument; this method reads it but does not change it.
                var retornoExercicio = new ExercicioBusiness().SelectExercicioPorId(Id, IdUsuario, IdEmpresa, caminhoImagemPlanoAula);

                if (retornoExercicio.Sucesso)
                {
                    retorno.Data = retornoExercicio.Data;
                }
                else
                {
                    retorno.Sucesso = retornoExercicio.Sucesso;
                    retorno.Mensagem = retornoExercicio.Mensagem;
                }
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                // Generic translated error for this user and company.
                retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(IdUsuario, IdEmpresa, "txtOcorreuErro");
            }

            return retorno;
        }

        /// <summary>
        /// Ativar/Desativar de Exercicio
        /// </summary>        
        /// <param name="Id">Id Exercicio</param>
        /// <param name="IdUsuario">ID Usuario</param>
        /// <param name="IdEmpresa">ID Empresa</param>
        /// <returns></returns>
        public Retorno AtivarDesativarExercicio(int Id, int IdUsuario, int IdEmpresa)
        {
            // Same activate/deactivate wrapper pattern.
            Retorno retorno = new Retorno();

            try
            {
                var retornoExercicio = new ExercicioBusiness().AtivarDesativar(Id, IdUsuario, IdEmpresa);

                if (retornoExercicio.Sucesso)
                {
                    // Success copies Data and Mensagem but leaves Sucesso untouched, as in the
                    // other AtivarDesativar wrappers.
                    retorno.Data = retornoExercicio.Data;
                    retorno.Mensagem = retornoExercicio.Mensagem;
                }
                else
                {
                    retorno.Sucesso = retornoExercicio.Sucesso;
                    retorno.Mensagem = retornoExercicio.Mensagem;
                }
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                // Generic translated error for this user and company.
                retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(IdUsuario, IdEmpresa, "txtOcorreuErro");
            }

            return retorno;
        }

        /// <summary>
        /// Insert/Update de Exercicio
        /// </summary>
        /// <param name="Exercicio">DTO Exercicio</param>
        /// <returns></returns>
        public Retorno InsertUpdateExercicio(ExercicioDTO Exercicio)
        {
            // Save wrapper with both branches copying Sucesso and Mensagem.
            Retorno retorno = new Retorno();

            try
            {
                // The save runs through ProcessoInsertUpdateExercicio, built around the DTO and
                // then run with Processar, instead of through a business class; its result is
                // copied the same way as the other saves.
                var retornoExercicio = new ProcessoInsertUpdateExercicio(Exercicio).Processar();

                if (retornoExercicio.Sucesso)
                {

                    retorno.Data = retornoExercicio.Data;
                    retorno.Sucesso = retornoExercicio.Sucesso;
                    retorno.Mensagem = retornoExercicio.Mensagem;
                }
                else
                {
                    retorno.Sucesso = retornoExercicio.Sucesso;
                    retorno.Mensagem = retornoExercicio.Mensagem;
                }
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                // The user argument is fixed at 0 and the company comes from the DTO, as in the
                // other saves without a context.
                retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(0, Exercicio.IdEmpresa, "txtOcorreuErro");
            }

            return retorno;
        }

        /// <summary>
        /// Deletar de imagem na tabela de exercicio imagem
        /// </summary>        
        /// <param name="IdExercicio">ID Exercicio</param>
        /// <param name="Id">Id ExercicioImagem</param>
        /// <param name="IdUsuario">ID Usuario</param>
        /// <param name="IdEmpresa">ID Empresa</param>
        /// <returns></returns>
        public Retorno DesativarExercicioImagem(int IdExercicio, int Id, int IdUsuario, int IdEmpresa)
        {
            // Result for removing one image of an exercise.
            Retorno retorno = new Retorno();

            try
            {
                // Both the exercise id and the image Id are forwarded, in that order, followed by
                // the user and company.
                var retornoExercicioImagem = new ExercicioImagemBusiness().DesativarExercicioImagem(IdExercicio, Id, IdUsuario, IdEmpresa);

                if (retornoExercicioImagem.Sucesso)
                {
                    retorno.Data = retornoExercicioImagem.Data;
                    // On success the business message is replaced by the translated
                    // txtImagemRemovida text for this user and company, while Sucesso keeps the
                    // new Retorno's value.
                    retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(IdUsuario, IdEmpresa, "txtImagemRemovida");
                }
                else
                {
                    retorno.Sucesso = retornoExercicioImagem.Sucesso;
                    // On failure the business layer's own flag and message are passed on
                    // unchanged.
                    retorno.Mensagem = retornoExercicioImagem.Mensagem;
                }
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                // Generic translated error for this user and company.
                retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(IdUsuario, IdEmpresa, "txtOcorreuErro");
            }

            return retorno;
        }

		#endregion
		
        #region TipoExercicio
		
        /// <summary>
        /// Select para BO de TipoExercicio
        /// </summary>
        /// <param name="IdEmpresa">ID Empresa</param>
        /// <param name="IdUsuario">ID Usuario</param>
        /// <returns></returns>
        public Retorno<List<TipoExercicioDTO>> SelectTipoExercicioPorEmpresa(int IdEmpresa, int IdUsuario)
        {
            // Same select wrapper, listing TipoExercicioDTO items for one company.
            Retorno<List<TipoExercicioDTO>> retorno = new Retorno<List<TipoExercicioDTO>>();

            try
            {
                // This method takes IdEmpresa before IdUsuario and forwards them that way, while
                // the lookup in the catch takes IdUsuario first.
                var retornoTipoExercicio = new TipoExercicioBusiness().SelectTipoExercicioPorEmpresa(IdEmpresa, IdUsuario);

                if (retornoTipoExercicio.Sucesso)
                {
                    retorno.Data = retornoTipoExercicio.Data;
                }
                else
                {
                    retorno.Sucesso = retornoTipoExercicio.Sucesso;
                    retorno.Mensagem = retornoTipoExercicio.Mensagem;
                }
            } catch(Exception)
            {
                retorno.Sucesso = false;
                // Generic translated error, with the identifiers in the lookup's own order.
                retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(IdUsuario, IdEmpresa, "txtOcorreuErro");
            }

            return retorno;
        }
		
        /// <summary>
        /// Insert/Update de TipoExercicio
        /// </summary>
        /// <param name="TipoExercicio">DTO TipoExercicio</param>
        /// <returns></returns>
        public Retorno InsertUpdateTipoExercicio(TipoExercicioDTO TipoExercicio)
        {
            // Save wrapper with both branches copying Sucesso and Mensagem.
            Retorno retorno = new Retorno();

            try
            {
                // The DTO alone is passed; no context is opened for this save.
                var retornoTipoExercicio = new TipoExercicioBusiness().InsertUpdateTipoExercicio(TipoExercicio);

                if (retornoTipoExercicio.Sucesso)
                {

                    retorno.Data = retornoTipoExercicio.Data;
                    retorno.Sucesso = retornoTipoExercicio.Sucesso;
                    retorno.Mensagem = retornoTipoExercicio.Mensagem;
                }
                else
                {
                    retorno.Sucesso = retornoTipoExercicio.Sucesso;
                    retorno.Mensagem = retornoTipoExercicio.Mensagem;
                }
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                // The user argument is fixed at 0 and the company comes from the DTO.
                retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(0, TipoExercicio.IdEmpresa, "txtOcorreuErro");
            }

            return retorno;
        }
        #endregion
        #region ObjetivoAula
        /// <summary>
        /// Select para BO de ObjetivoAula
        /// </summary>
        /// <param name="IdEmpresa">ID Empresa</param>
        /// <param name="IdUsuario">ID Usuario</param>
        /// <returns></returns>
        public Retorno<List<ObjetivoAulaDTO>> SelectObjetivoAulaPorEmpresa(int IdEmpresa, int IdUsuario)
        {
            // Same select wrapper, listing ObjetivoAulaDTO items for one company.
            Retorno<List<ObjetivoAulaDTO>> retorno = new Retorno<List<ObjetivoAulaDTO>>();

            try
            {
                // As in SelectTipoExercicioPorEmpresa, IdEmpresa comes before IdUsuario in both
                // this method and the business call.
                var retornoObjetivoAula = new ObjetivoAulaBusiness().SelectObjetivoAulaPorEmpresa(IdEmpresa, IdUsuario);

                if (retornoObjetivoAula.Sucesso)
                {
                    retorno.Data = retornoObjetivoAula.Data;
                }
                else
                {
                    retorno.Sucesso = retornoObjetivoAula.Sucesso;
                    retorno.Mensagem = retornoObjetivoAula.Mensagem;
                }
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                // Generic translated error; the lookup takes IdUsuario first, the reverse of this
                // method's parameter order.
                retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(IdUsuario, IdEmpresa, "txtOcorreuErro");
            }

            return retorno;
        }
        #endregion
    }
}
