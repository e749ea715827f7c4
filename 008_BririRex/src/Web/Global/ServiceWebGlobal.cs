/*
 * Exposes a web-service facade that forwards each call to a business-layer class and repackages
 * its result in a fresh Retorno envelope. Every method builds its own envelope, creates a new
 * business object for that call, and copies Data on success or Sucesso and Mensagem on failure.
 * Any exception raised inside the try block, including one from constructing the business object,
 * is swallowed and replaced by a fixed message with Sucesso set to false. The constructor is the
 * only shared setup: it loads folder or URL paths from AppSettings into instance fields. No method
 * reads those fields or depends on another method having been called first.
 */
using Newtonsoft.Json;
using MibeTec.Areas;
using MibeTec.Clientes;
using MibeTec.Global;
using MibeTec.PesquisaOnline;
using MibeTec.PontoEletronico;
using MibeTec.RelogioPontos;
using MibeTec.Relatorios;
using MibeTec.Treinamento;
using MibeTec.Treinamentos;
using QualeMex;
using QualeMex.Areas;
using QualeMex.Global;
using QualeMex.PontoEletronico;
using QualeMex.RelogioPontos;
using QualeMex.Treinamento;
using ZenraVel.Retornos;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data.SqlClient;
using System.IO;
using System.Web;

namespace BririRex.Web.Global
{
    public partial class ServiceWebGlobal : IServiceWebGlobal
    {
        /// <summary>
        /// Path settings loaded once per instance by the constructor.
        /// ConfigurationManager.AppSettings returns null for a missing key, so any unset key leaves
        /// its field null rather than throwing.
        /// </summary>
        private string caminhoImagemProduto;
        private string caminhoArquivo;
        private string caminhoImagemPerfil;
        private string caminhoInsertImagemPerfil;
        private string caminhoIcones;
        private string caminhoArquivosFeed;
        private string caminhoImagemAluno;
        private string caminhoImagemMetodologia;
        private string caminhoImagemTreino;
        private string caminhoImagemMaterial;
        private string caminhoDocumentoAssinatura;

        /// <summary>
        /// Reads ten AppSettings keys into the path fields. Each key is looked up independently, so
        /// one absent key does not stop the others from loading, and the constructor itself cannot
        /// fail on a missing key.
        /// </summary>
        public ServiceWebGlobal()
        {
            this.caminhoImagemProduto = ConfigurationManager.AppSettings["UrlSelectImagemProduto"];
            this.caminhoImagemPerfil = ConfigurationManager.AppSettings["UrlSelectImagemPerfil"];
            this.caminhoInsertImagemPerfil = ConfigurationManager.AppSettings["UrlInsertImagemPerfil"];
            this.caminhoArquivo = ConfigurationManager.AppSettings["UrlSelectArquivos"];
            this.caminhoIcones = ConfigurationManager.AppSettings["UrlSelectIcones"];
            this.caminhoArquivosFeed = ConfigurationManager.AppSettings["UrlSelectArquivosFeed"];
            this.caminhoImagemAluno = ConfigurationManager.AppSettings["UrlSelectImagemAluno"];
            this.caminhoImagemMetodologia = ConfigurationManager.AppSettings["UrlSelectImagemMetodologia"];
            this.caminhoImagemMaterial = ConfigurationManager.AppSettings["UrlSelectImagemMaterial"];
            this.caminhoDocumentoAssinatura = ConfigurationManager.AppSettings["UrlSelectDocumentoAssinatura"];
        }

        #region Funcionalidade E Area Funcionalidade
        /// <summary>
        /// Returns the functionality list for a user and area type from AreaFuncionalidadeBusiness.
        /// On success only Data is copied, so Ret.Sucesso keeps whatever value a new Retorno starts
        /// with, and any success message from the business layer is dropped.
        /// </summary>
        public Retorno<List<FuncionalidadeDTO>> SelectFuncionalidade(int IdUsuario, int IdTipoArea)
        {
            Retorno<List<FuncionalidadeDTO>> Ret = new Retorno<List<FuncionalidadeDTO>>();

            try
            {
                Retorno<List<FuncionalidadeDTO>> retorno = new AreaFuncionalidadeBusiness().SelectFuncionalidade(IdUsuario, IdTipoArea);

                // Only an explicit true counts as success. The failure branch forwards the
                // business layer's own Sucesso and Mensagem so the caller sees the original
                // reason.
                if (retorno.Sucesso == true)
                {
                    Ret.Data = retorno.Data;
                }
                else
                {
                    Ret.Sucesso = retorno.Sucesso;
                    Ret.Mensagem = retorno.Mensagem;
                }
                return Ret;
            }
            catch (Exception ex)
            {
                // The exception object is not logged or forwarded. The caller gets only this fixed
                // text, so diagnosing a failure requires the business layer's own logging.
                Ret.Sucesso = false;
                Ret.Mensagem = "Erro ao retornar filtro";
                return Ret;
            }
        }

        /// <summary>
        /// Returns filter options for a company, a user and a date window via FiltroBusiness. The
        /// dates are passed through unchanged, so any range check, including a start date after the
        /// end date, is left to the business layer.
        /// </summary>
        public Retorno<List<FiltroDTO>> SelectFiltro(int idEmpresa, int idUsuario, DateTime DataInicio, DateTime DataTermino)
        {
            Retorno<List<FiltroDTO>> Ret = new Retorno<List<FiltroDTO>>();

            try
            {
                Retorno<List<FiltroDTO>> retorno = new FiltroBusiness().SelectFiltro(idEmpresa, idUsuario, DataInicio, DataTermino);

                if (retorno.Sucesso == true)
                {
                    Ret.Data = retorno.Data;
                }
                else
                {
                    Ret.Sucesso = retorno.Sucesso;
                    Ret.Mensagem = retorno.Mensagem;
                }
                return Ret;
            }
            catch (Exception ex)
            {
                Ret.Sucesso = false;
                Ret.Mensagem = "Erro ao retornar filtro";
                return Ret;
            }
        }
        #endregion

        #region Chamadas Da Api Mobile

        #region Geral


        /// <summary>
        /// Lists the companies under a given companhia that are visible to the user, via
        /// EmpresaBusiness, using the same copy-Data-on-success and copy-status-on-failure pattern.
        /// </summary>
        public Retorno<List<EmpresaDTO>> SelectEmpresaCompanhia(int idCompanhia, int idUsuario)
        {
            Retorno<List<EmpresaDTO>> Ret = new Retorno<List<EmpresaDTO>>();

            try
            {
                Retorno<List<EmpresaDTO>> retorno = new EmpresaBusiness().SelectEmpresaCompanhia(idCompanhia, idUsuario);

                if (retorno.Sucesso == true)
                {
                    Ret.Data = retorno.Data;
                }
                else
                {
                    Ret.Sucesso = retorno.Sucesso;
                    Ret.Mensagem = retorno.Mensagem;
                }
                return Ret;
            }
            catch (Exception ex)
            {
                Ret.Sucesso = false;
                Ret.Mensagem = "Erro ao retornar empresa";
                return Ret;
            }
        }

        /// <summary>
        /// Returns area and functionality records for a user inside one company. This differs from
        /// SelectAreaFuncionalidadeWeb only in which AreaFuncionalidadeBusiness method it calls;
        /// the envelope handling is identical.
        /// </summary>
        public Retorno<List<AreaFuncionalidadeDTO>> SelectAreaFuncionalidade(int idUsuario, int IdEmpresa)
        {
            Retorno<List<AreaFuncionalidadeDTO>> Ret = new Retorno<List<AreaFuncionalidadeDTO>>();

            try
            {
                Retorno<List<AreaFuncionalidadeDTO>> retorno = new AreaFuncionalidadeBusiness().SelectAreaFuncionalidade(idUsuario, IdEmpresa);

                if (retorno.Sucesso == true)
                {
                    Ret.Data = retorno.Data;
                }
                else
                {
                    Ret.Sucesso = retorno.Sucesso;
                    Ret.Mensagem = retorno.Mensagem;
                }
                return Ret;
            }
            catch (Exception ex)
            {
                Ret.Sucesso = false;
                Ret.Mensagem = "Erro ao retornar Area Funcionalidade";
                return Ret;
            }
        }

        /// <summary>
        /// Web counterpart of SelectAreaFuncionalidade, routed to SelectAreaFuncionalidadeWeb on
        /// the business object. Errors produce the same fixed message as the mobile variant, so a
        /// caller cannot tell from the text which one failed.
        /// </summary>
        public Retorno<List<AreaFuncionalidadeDTO>> SelectAreaFuncionalidadeWeb(int idUsuario, int IdEmpresa)
        {
            Retorno<List<AreaFuncionalidadeDTO>> Ret = new Retorno<List<AreaFuncionalidadeDTO>>();

            try
            {
                Retorno<List<AreaFuncionalidadeDTO>> retorno = new AreaFuncionalidadeBusiness().SelectAreaFuncionalidadeWeb(idUsuario, IdEmpresa);

                if (retorno.Sucesso == true)
                {
                    Ret.Data = retorno.Data;
                }
                else
                {
                    Ret.Sucesso = retorno.Sucesso;
                    Ret.Mensagem = retorno.Mensagem;
                }
                return Ret;
            }
            catch (Exception ex)
            {
                Ret.Sucesso = false;
                Ret.Mensagem = "Erro ao retornar Area Funcionalidade";
                return Ret;
            }
        }

        /// <summary>
        /// Returns the values of a domain. IdUsuario is nullable and is forwarded as-is, so a call
        /// with null reaches ValorBusiness unchanged and the business layer decides what a missing
        /// user means.
        /// </summary>
        public Retorno<List<ValorDTO>> SelectValorDominio(int? IdUsuario, int IdDominio)
        {
            Retorno<List<ValorDTO>> Ret = new Retorno<List<ValorDTO>>();

            try
            {
                Retorno<List<ValorDTO>> retorno = new ValorBusiness().SelectValorDominio(IdUsuario, IdDominio);

                if (retorno.Sucesso == true)
                {
                    Ret.Data = retorno.Data;
                }
                else
                {
                    Ret.Sucesso = retorno.Sucesso;
                    Ret.Mensagem = retorno.Mensagem;
                }
                return Ret;
            }
            catch (Exception ex)
            {
                Ret.Sucesso = false;
                Ret.Mensagem = "Erro ao retornar metas";
                return Ret;
            }
        }

        /// <summary>
        /// Returns the evaluation status types configured for a company, sourced from
        /// PesquisaOnlineBusiness rather than ValorBusiness even though the result type is also
        /// ValorDTO.
        /// </summary>
        public Retorno<List<ValorDTO>> SelectTipoStatusAvaliacao(int IdEmpresa)
        {
            Retorno<List<ValorDTO>> Ret = new Retorno<List<ValorDTO>>();

            try
            {
                Retorno<List<ValorDTO>> retorno = new PesquisaOnlineBusiness().SelectTipoStatusAvaliacao(IdEmpresa);

                if (retorno.Sucesso == true)
                {
                    Ret.Data = retorno.Data;
                }
                else
                {
                    Ret.Sucesso = retorno.Sucesso;
                    Ret.Mensagem = retorno.Mensagem;
                }
                return Ret;
            }
            catch (Exception ex)
            {
                Ret.Sucesso = false;
                Ret.Mensagem = "Erro ao retornar status";
                return Ret;
            }
        }

        /// <summary>
        /// Returns the list of states for a user from EstadoBusiness. The catch message reuses the
        /// text of the goals methods, so the message alone does not identify this call.
        /// </summary>
        public Retorno<List<EstadoDTO>> SelectEstado(int IdUsuario)
        {
            Retorno<List<EstadoDTO>> Ret = new Retorno<List<EstadoDTO>>();

            try
            {
                Retorno<List<EstadoDTO>> retorno = new EstadoBusiness().SelectEstado(IdUsuario);

                if (retorno.Sucesso == true)
                {
                    Ret.Data = retorno.Data;
                }
                else
                {
                    Ret.Sucesso = retorno.Sucesso;
                    Ret.Mensagem = retorno.Mensagem;
                }
                return Ret;
            }
            catch (Exception ex)
            {
                Ret.Sucesso = false;
                Ret.Mensagem = "Erro ao retornar metas";
                return Ret;
            }
        }

        /// <summary>
        /// Changes the status of an intermediate location and returns the business layer's string
        /// Data on success. Both ids are forwarded without validation.
        /// </summary>
        public Retorno<string> UpdateStatusLocalIntermediario(int IdLocalIntermediario, int IdStatatusLocalIntermediario)
        {
            Retorno<string> Ret = new Retorno<string>();

            try
            {
                Retorno<string> retorno = new LocalIntermediarioBusiness().UpdateStatusLocalIntermediario(IdLocalIntermediario, IdStatatusLocalIntermediario);

                if (retorno.Sucesso == true)
                {
                    Ret.Data = retorno.Data;
                }
                else
                {
                    Ret.Sucesso = retorno.Sucesso;
                    Ret.Mensagem = retorno.Mensagem;
                }
                return Ret;
            }
            catch (Exception ex)
            {
                Ret.Sucesso = false;
                Ret.Mensagem = "Ocorreu um erro ao alterar o status do apontamento";
                return Ret;
            }
        }

        /// <summary>
        /// Returns photo indicator types for a company. Unlike most methods here, the success and
        /// failure paths leave the try block and reach the single return at the end, which gives
        /// the same result as returning inside it.
        /// </summary>
        public Retorno<List<TipoIndicadorDTO>> SelectIndicadorFotoEmpresa(int IdEmpresa)
        {
            var Ret = new Retorno<List<TipoIndicadorDTO>>();

            try
            {
                Retorno<List<TipoIndicadorDTO>> retorno = new TipoIndicadorBusiness().SelectIndicadorFotoEmpresa(IdEmpresa);

                if (retorno.Sucesso == true)
                {
                    Ret.Data = retorno.Data;
                }
                else
                {
                    Ret.Sucesso = retorno.Sucesso;
                    Ret.Mensagem = retorno.Mensagem;
                }
            }
            catch (Exception ex)
            {
                Ret.Sucesso = false;
                Ret.Mensagem = "Erro ao retornar Tipo Indicador!";
                return Ret;
            }
            return Ret;
        }

        /// <summary>
        /// Loads one time-clock record formatted for the edit-mirror report, via RelatorioBusiness,
        /// keyed only by the record id.
        /// </summary>
        public Retorno<RelogioPontoDTO> SelectRelatorioEspelhoEdicaoRelogioPonto(int idRelogioPonto)
        {
            Retorno<RelogioPontoDTO> Ret = new Retorno<RelogioPontoDTO>();

            try
            {
                Retorno<RelogioPontoDTO> retorno = new RelatorioBusiness().SelectRelatorioEspelhoEdicaoRelogioPonto(idRelogioPonto);

                if (retorno.Sucesso == true)
                {
                    Ret.Data = retorno.Data;
                }
                else
                {
                    Ret.Sucesso = retorno.Sucesso;
                    Ret.Mensagem = retorno.Mensagem;
                }
                return Ret;
            }
            catch (Exception ex)
            {
                Ret.Sucesso = false;
                Ret.Mensagem = "erro ao retornar de relatório!";
                return Ret;
            }
        }

        /// <summary>
        /// Returns a user's time-clock records for one day. The guid and data arguments are strings
        /// forwarded without parsing, so the date format and guid check belong to
        /// RelatorioBusiness.
        /// </summary>
        public Retorno<List<RelogioPontoDTO>> SelectRelogioPontoPorUsuarioDia(string guid, string data, int idUsuario)
        {
            Retorno<List<RelogioPontoDTO>> Ret = new Retorno<List<RelogioPontoDTO>>();

            try
            {
                Retorno<List<RelogioPontoDTO>> retorno = new RelatorioBusiness().SelectRelogioPontoPorUsuarioDia(guid, data, idUsuario);

                if (retorno.Sucesso == true)
                {
                    Ret.Data = retorno.Data;
                }
                else
                {
                    Ret.Sucesso = retorno.Sucesso;
                    Ret.Mensagem = retorno.Mensagem;
                }
                return Ret;
            }
            catch (Exception ex)
            {
                Ret.Sucesso = false;
                Ret.Mensagem = "erro ao retornar de relatório!";
                return Ret;
            }
        }

        /// <summary>
        /// Inserts or updates a time-clock record. Unlike the select methods, the success branch
        /// copies Data, Sucesso and Mensagem, so the caller receives the business layer's
        /// confirmation text.
        /// </summary>
        public Retorno InsertUpdateRelogioPonto(RelogioPontoDTO relogioPonto)
        {
            Retorno Ret = new Retorno();

            try
            {
                Retorno retorno = new RelogioPontoBusiness().InsertUpdateRelogioPonto(relogioPonto);

                if (retorno.Sucesso == true)
                {
                    Ret.Data = retorno.Data;
                    Ret.Sucesso = retorno.Sucesso;
                    Ret.Mensagem = retorno.Mensagem;

                }
                else
                {
                    Ret.Sucesso = retorno.Sucesso;
                    Ret.Mensagem = retorno.Mensagem;
                }
                return Ret;
            }
            catch (Exception ex)
            {
                Ret.Sucesso = false;
                Ret.Mensagem = "Erro ao inserir";
                return Ret;
            }
        }

        #endregion

        #region Agenda

        /// <summary>
        /// Builds the days of a month for the agenda view from a reference date and a radio-button
        /// value, both passed straight to AgendaBusiness.
        /// </summary>
        public Retorno<List<DiasMesDTO>> SelectDiaMesAgenda(DateTime Data, int valorRadio)
        {
            Retorno<List<DiasMesDTO>> Ret = new Retorno<List<DiasMesDTO>>();

            try
            {
                Retorno<List<DiasMesDTO>> retorno = new AgendaBusiness().SelectDiaMesAgenda(Data, valorRadio);

                if (retorno.Sucesso == true)
                {
                    Ret.Data = retorno.Data;
                }
                else
                {
                    Ret.Sucesso = retorno.Sucesso;
                    Ret.Mensagem = retorno.Mensagem;
                }
            }
            catch (Exception ex)
            {
                Ret.Sucesso = false;
                Ret.Mensagem = "Erro ao retornar agenda";
                return Ret;
            }
            return Ret;
        }

        /// <summary>
        /// Returns the week's days for a user's route starting from the given date. Results reach
        /// the caller only through the final return after the try block.
        /// </summary>
        public Retorno<List<DiasSemanaDTO>> SelectDiaSemanaRoteiro(DateTime Data, int IdUsuario)
        {
            Retorno<List<DiasSemanaDTO>> Ret = new Retorno<List<DiasSemanaDTO>>();

            try
            {
                Retorno<List<DiasSemanaDTO>> retorno = new AgendaBusiness().SelectDiaSemanaRoteiro(Data, IdUsuario);

                if (retorno.Sucesso == true)
                {
                    Ret.Data = retorno.Data;
                }
                else
                {
                    Ret.Sucesso = retorno.Sucesso;
                    Ret.Mensagem = retorno.Mensagem;
                }
            }
            catch (Exception ex)
            {
                Ret.Sucesso = false;
                Ret.Mensagem = "Erro ao retornar agenda";
                return Ret;
            }
            return Ret;
        }

        /// <summary>
        /// Returns the client portfolio agenda for a user around a reference date, using the same
        /// envelope pattern as the other agenda reads.
        /// </summary>
        public Retorno<List<AgendaCarteiraClienteDTO>> SelectAgendaCarteiraCliente(int IdUsuario, DateTime DataReferencia)
        {
            var Ret = new Retorno<List<AgendaCarteiraClienteDTO>>();

            try
            {
                Retorno<List<AgendaCarteiraClienteDTO>> retorno = new AgendaBusiness().SelectAgendaCarteiraCliente(IdUsuario, DataReferencia);

                if (retorno.Sucesso == true)
                {
                    Ret.Data = retorno.Data;
                }
                else
                {
                    Ret.Sucesso = retorno.Sucesso;
                    Ret.Mensagem = retorno.Mensagem;
                }
            }
            catch (Exception ex)
            {
                Ret.Sucesso = false;
                Ret.Mensagem = "Erro ao retornar agenda";
                return Ret;
            }
            return Ret;
        }

        /// <summary>
        /// Duplicates a user's weekly agenda over the given range. On success Data and Mensagem are
        /// copied so the caller sees the business layer's message, but Sucesso is not, so it stays
        /// at the envelope's starting value.
        /// </summary>
        public Retorno DuplicaAgendaSemana(int IdUsuario, DateTime DataInicio, DateTime DataTermino)
        {
            var Ret = new Retorno();

            try
            {
                Retorno retorno = new AgendaBusiness().DuplicaAgendaSemana(IdUsuario, DataInicio, DataTermino);

                if (retorno.Sucesso == true)
                {
                    Ret.Data = retorno.Data;
                    Ret.Mensagem = retorno.Mensagem;
                }
                else
                {
                    Ret.Sucesso = retorno.Sucesso;
                    Ret.Mensagem = retorno.Mensagem;
                }
            }
            catch (Exception ex)
            {
                Ret.Sucesso = false;
                Ret.Mensagem = "Ocorreu um erro ao duplicar a agenda!";
                return Ret;
            }
            return Ret;
        }

        /// <summary>
        /// Removes a user's agenda entries in the given range. The copy rules match
        /// DuplicaAgendaSemana: message forwarded on both paths, Sucesso forwarded only on failure.
        /// </summary>
        public Retorno RemoveAgendaSemana(int IdUsuario, DateTime DataInicio, DateTime DataTermino)
        {
            var Ret = new Retorno();

            try
            {
                Retorno retorno = new AgendaBusiness().RemoveAgendaSemana(IdUsuario, DataInicio, DataTermino);

                if (retorno.Sucesso == true)
                {
                    Ret.Data = retorno.Data;
                    Ret.Mensagem = retorno.Mensagem;
                }
                else
                {
                    Ret.Sucesso = retorno.Sucesso;
                    Ret.Mensagem = retorno.Mensagem;
                }
            }
            catch (Exception ex)
            {
                Ret.Sucesso = false;
                Ret.Mensagem = "Ocorreu um erro ao remover a agenda!";
                return Ret;
            }
            return Ret;
        }

        /// <summary>
        /// Duplicates the weekly schedule (cronograma) variant of the agenda for one user over the
        /// range, with the same envelope handling as DuplicaAgendaSemana.
        /// </summary>
        public Retorno DuplicaAgendaSemanaCronograma(int IdUsuario, DateTime DataInicio, DateTime DataTermino)
        {
            var Ret = new Retorno();

            try
            {
                Retorno retorno = new AgendaBusiness().DuplicaAgendaSemanaCronograma(IdUsuario, DataInicio, DataTermino);

                if (retorno.Sucesso == true)
                {
                    Ret.Data = retorno.Data;
                    Ret.Mensagem = retorno.Mensagem;
                }
                else
                {
                    Ret.Sucesso = retorno.Sucesso;
                    Ret.Mensagem = retorno.Mensagem;
                }
            }
            catch (Exception ex)
            {
                Ret.Sucesso = false;
                Ret.Mensagem = "Ocorreu um erro ao duplicar a agenda!";
                return Ret;
            }
            return Ret;
        }

        /// <summary>
        /// Copies one user's weekly schedule to the users in IdUsuariosCopia. The array is
        /// forwarded unchanged, so an empty or null array is handled only by AgendaBusiness.
        /// </summary>
        public Retorno CopiarAgendaSemanaCronograma(int IdUsuario, int[] IdUsuariosCopia, DateTime DataInicio, DateTime DataTermino)
        {
            var Ret = new Retorno();

            try
            {
                Retorno retorno = new AgendaBusiness().CopiarAgendaSemanaCronograma(IdUsuario, IdUsuariosCopia, DataInicio, DataTermino);

                if (retorno.Sucesso == true)
                {
                    Ret.Data = retorno.Data;
                    Ret.Mensagem = retorno.Mensagem;
                }
                else
                {
                    Ret.Sucesso = retorno.Sucesso;
                    Ret.Mensagem = retorno.Mensagem;
                }
            }
            catch (Exception ex)
            {
                Ret.Sucesso = false;
                Ret.Mensagem = "Ocorreu um erro ao duplicar a agenda!";
                return Ret;
            }
            return Ret;
        }

        #endregion

        #region Meta
        /// <summary>
        /// Returns goals as a DataSet filtered by company, optional user, date range and eight
        /// hierarchy id arrays. All arrays are passed through untouched, so whether null or empty
        /// means no filter is decided by MetaBusiness.
        /// </summary>
        public Retorno<System.Data.DataSet> SelectMetaPortal(int IdEmpresa, int? IdUsuario, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdDiretor, int[] IdGerenteRegional, int[] IdGerenteFilial, int[] IdSupervisor, int[] IdPromotor, DateTime DataInicio, DateTime DataTermino)
        {
            Retorno<System.Data.DataSet> Ret = new Retorno<System.Data.DataSet>();

            try
            {
                Retorno<System.Data.DataSet> retorno = new MetaBusiness().SelectMetaPortal(IdEmpresa, IdUsuario, IdDiretoria, IdRegional, IdFilial, IdDiretor, IdGerenteRegional, IdGerenteFilial, IdSupervisor, IdPromotor, DataInicio, DataTermino);

                if (retorno.Sucesso == true)
                {
                    Ret.Data = retorno.Data;
                }
                else
                {
                    Ret.Sucesso = retorno.Sucesso;
                    Ret.Mensagem = retorno.Mensagem;
                }
                return Ret;
            }
            catch (Exception ex)
            {
                Ret.Sucesso = false;
                Ret.Mensagem = "Erro ao retornar metas";
                return Ret;
            }
        }

        /// <summary>
        /// Loads a single goal by id for a user, with the same copy rules as the other reads.
        /// </summary>
        public Retorno<MetaDTO> SelectMetaPortalPorId(int IdUsuario, int IdMeta)
        {
            Retorno<MetaDTO> Ret = new Retorno<MetaDTO>();

            try
            {
                Retorno<MetaDTO> retorno = new MetaBusiness().SelectMetaPortalPorId(IdUsuario, IdMeta);

                if (retorno.Sucesso == true)
                {
                    Ret.Data = retorno.Data;
                }
                else
                {
                    Ret.Sucesso = retorno.Sucesso;
                    Ret.Mensagem = retorno.Mensagem;
                }
                return Ret;
            }
            catch (Exception ex)
            {
                Ret.Sucesso = false;
                Ret.Mensagem = "Erro ao retornar metas";
                return Ret;
            }
        }

        /// <summary>
        /// Inserts or updates a goal, or deactivates it when desativar is true, as decided by
        /// MetaBusiness. The business result is examined only for failure.
        /// </summary>
        public Retorno InsertUpdateMeta(int IdEmpresa, int? IdUsuario, MetaDTO meta, bool desativar)
        {
            Retorno Ret = new Retorno();

            try
            {
                Retorno retorno = new MetaBusiness().InsertUpdateMeta(IdEmpresa, IdUsuario, meta, desativar);

                // On success nothing is copied, so the caller gets an empty envelope and any Data
                // or message from MetaBusiness is discarded.
                if (retorno.Sucesso == false)
                {
                    Ret.Sucesso = retorno.Sucesso;
                    Ret.Mensagem = retorno.Mensagem;
                }

                return Ret;
            }
            catch (Exception ex)
            {
                Ret.Sucesso = false;
                Ret.Mensagem = "Erro ao inserir meta";
                return Ret;
            }
        }

        /// <summary>
        /// Bulk-loads goals from an uploaded spreadsheet at path arquivo. The file extension
        /// selects an Excel connection string, which is passed to MetaBusiness with the main
        /// database connection string named Context.
        /// </summary>
        public Retorno InsertCargaMeta(int IdEmpresa, int? IdUsuario, string arquivo, string extensao, DateTime Datareferencia, int IdTipoMeta)
        {
            Retorno Ret = new Retorno();

            try
            {
                // Stays empty for any extension that does not match a case below, and the empty
                // value is still passed on to MetaBusiness.
                String connectionString = "";
                #region switch connectionString

                // A string switch compares ordinally and is case-sensitive. For example, ".xls"
                // picks Excel03ConString and ".xlsx" picks Excel07ConString, while ".XLSX" or
                // ".csv" falls through to default.
                switch (extensao)
                {
                    case (".xls"):
                        connectionString = ConfigurationManager.ConnectionStrings["Excel03ConString"].ConnectionString;
                        break;
                    case (".xlsx"):
                        connectionString = ConfigurationManager.ConnectionStrings["Excel07ConString"].ConnectionString;
                        break;
                    default:
                        break;
                }
                #endregion
                // If a named connection string is absent, the ConnectionStrings indexer returns
                // null and reading it throws NullReferenceException. That exception lands in the
                // catch, which deletes the uploaded file.
                Retorno retorno = new MetaBusiness().InsertCargaMeta(IdEmpresa, IdUsuario, arquivo, extensao, Datareferencia, IdTipoMeta, connectionString, ConfigurationManager.ConnectionStrings["Context"].ToString());

                // When MetaBusiness reports failure without throwing, its message is forwarded and
                // the file at arquivo is left in place. Only the exception path below removes it.
                if (retorno.Sucesso == false)
                {
                    Ret.Sucesso = retorno.Sucesso;
                    Ret.Mensagem = retorno.Mensagem;
                }

                return Ret;
            }
            catch (Exception ex)
            {
                Ret.Sucesso = false;
                Ret.Mensagem = "Erro ao inserir meta";
                // Deletes the uploaded spreadsheet after an exception so a failed load does not
                // leave it on disk. File.Exists guards the delete when the path was never written
                // or is invalid.
                if (File.Exists(arquivo))
                {
                    File.Delete(arquivo);
                }
                return Ret;
            }
        }
        #endregion

        #region Treinamento
        /// <summary>
        /// Returns training records as a DataSet filtered by company, active status and a free-text
        /// search term, all forwarded unchanged to TreinamentoBusiness.
        /// </summary>
        public Retorno<System.Data.DataSet> SelectCadastroTreinamento(int IdEmpresa, bool Status, string CampoBusca)
        {
            Retorno<System.Data.DataSet> Ret = new Retorno<System.Data.DataSet>();

            try
            {
                Retorno<System.Data.DataSet> retorno = new TreinamentoBusiness().SelectCadastroTreinamento(IdEmpresa, Status, CampoBusca);

                if (retorno.Sucesso == true)
                {
                    Ret.Data = retorno.Data;
                }
                else
                {
                    Ret.Sucesso = retorno.Sucesso;
                    Ret.Mensagem = retorno.Mensagem;
                }
                return Ret;
            }
            catch (Exception ex)
            {
                Ret.Sucesso = false;
                Ret.Mensagem = "Erro ao retornar treinamento";
                return Ret;
            }
        }

        /// <summary>
        /// Toggles a training media item between active and inactive by id. The single return after
        /// the catch serves both the normal and the exception paths.
        /// </summary>
        public Retorno AtivarDesativarTreinamento(int idMidia)
        {
            var Ret = new Retorno();

            try
            {
                Retorno retorno = new TreinamentoBusiness().AtivarDesativarTreinamento(idMidia);

                if (retorno.Sucesso == true)
                {
                    Ret.Data = retorno.Data;
                }
                else
                {
                    Ret.Sucesso = retorno.Sucesso;
                    Ret.Mensagem = retorno.Mensagem;
                }
            }
            catch (Exception ex)
            {
                Ret.Sucesso = false;
                Ret.Mensagem = "erro ao Alterar!";
            }
            return Ret;
        }

        /// <summary>
        /// Creates a training through ProcessoCadastroTreinamento rather than TreinamentoBusiness.
        /// Whatever message the process produces is replaced by fixed text on both outcomes.
        /// </summary>
        public Retorno InsertTreinamento(TreinamentoCadastroDTO treinamento)
        {
            var Ret = new Retorno();

            try
            {
                // The process object is built around the DTO, and Processar runs the whole
                // registration. An exception from either the constructor or Processar reaches the
                // catch below.
                Retorno retorno = new ProcessoCadastroTreinamento(treinamento).Processar();

                // On failure the business message is discarded and a generic text is used, so the
                // caller cannot see which step of the registration failed.
                if (retorno.Sucesso)
                {
                    Ret.Sucesso = retorno.Sucesso;
                    Ret.Mensagem = "Treinamento salvo com sucesso";
                }
                else
                {
                    Ret.Sucesso = false;
                    Ret.Mensagem = "Erro ao incluir treinamento";
                }
            }
            catch (Exception)
            {
                Ret.Sucesso = false;
                Ret.Mensagem = "Erro ao inserir treinamento";
            }
            return Ret;
        }

        /// <summary>
        /// Updates an existing training through TreinamentoBusiness. Like InsertTreinamento, it
        /// replaces the business message with fixed texts on success, failure and exception alike.
        /// </summary>
        public Retorno AlterarTreinamento(TreinamentoCadastroDTO treinamentoDTO)
        {
            var Ret = new Retorno();

            try
            {
                Retorno retorno = new TreinamentoBusiness().AlterarTreinamento(treinamentoDTO);

                if (retorno.Sucesso == true)
                {
                    Ret.Sucesso = retorno.Sucesso;
                    Ret.Mensagem = "Treinamento alterado com sucesso";
                }
                else
                {
                    Ret.Sucesso = false;
                    Ret.Mensagem = "Erro ao incluir treinamento";
                }
            }
            catch (Exception ex)
            {
                Ret.Sucesso = false;
                Ret.Mensagem = "Erro ao inserir treinamento";
            }
            return Ret;
        }

        /// <summary>
        /// Loads one training for the edit screen by calling TreinamentoBusiness.SelectTreinamento.
        /// On failure Sucesso is set explicitly to false instead of being copied, which gives the
        /// same value.
        /// </summary>
        public Retorno<TreinamentoCadastroDTO> SelectTreinamentoUpdate(int IdTreinamento)
        {
            Retorno<TreinamentoCadastroDTO> Ret = new Retorno<TreinamentoCadastroDTO>();

            try
            {
                Retorno<TreinamentoCadastroDTO> retorno = new TreinamentoBusiness().SelectTreinamento(IdTreinamento);

                if (retorno.Sucesso == true)
                {
                    Ret.Data = retorno.Data;
                }
                else
                {
                    Ret.Sucesso = false;
                    Ret.Mensagem = retorno.Mensagem;
                }
                return Ret;
            }
            catch (Exception ex)
            {
                Ret.Sucesso = false;
                Ret.Mensagem = "Erro ao retornar treinamento";
                return Ret;
            }
        }

        /// <summary>
        /// Returns the media tab types available to a user within a company, using the standard
        /// read envelope.
        /// </summary>
        public Retorno<List<TipoTabMidiaDTO>> SelectTipoTabMidia(int IdUsuario, int IdEmpresa)
        {
            Retorno<List<TipoTabMidiaDTO>> Ret = new Retorno<List<TipoTabMidiaDTO>>();

            try
            {
                Retorno<List<TipoTabMidiaDTO>> retorno = new TreinamentoBusiness().SelectTipoTabMidia(IdUsuario, IdEmpresa);

                if (retorno.Sucesso == true)
                {
                    Ret.Data = retorno.Data;
                }
                else
                {
                    Ret.Sucesso = retorno.Sucesso;
                    Ret.Mensagem = retorno.Mensagem;
                }
                return Ret;
            }
            catch (Exception ex)
            {
                Ret.Sucesso = false;
                Ret.Mensagem = "Erro ao retornar os tipos de tab";
                return Ret;
            }
        }

        #endregion

        #region Extrair Cliente
        /// <summary>
        /// Returns all clients of a company as a DataSet for extraction, via ClienteBusiness, with
        /// the same copy rules as the other DataSet reads.
        /// </summary>
        public Retorno<System.Data.DataSet> SelectExtrairClientes(int IdEmpresa)
        {
            Retorno<System.Data.DataSet> Ret = new Retorno<System.Data.DataSet>();

            try
            {
                Retorno<System.Data.DataSet> retorno = new ClienteBusiness().SelectExtrairClientes(IdEmpresa);

                if (retorno.Sucesso == true)
                {
                    Ret.Data = retorno.Data;
                }
                else
                {
                    Ret.Sucesso = retorno.Sucesso;
                    Ret.Mensagem = retorno.Mensagem;
                }
                return Ret;
            }
            catch (Exception ex)
            {
                Ret.Sucesso = false;
                Ret.Mensagem = "Erro ao retornar cliente";
                return Ret;
            }
        }
        #endregion

        #endregion

    }
}
