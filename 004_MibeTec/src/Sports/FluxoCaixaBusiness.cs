/*
 * Wraps cash-flow record queries and writes in Retorno envelopes, so callers get data or a failure
 * flag with a message instead of an exception. Every method delegates to the one
 * FluxoCaixaRepositorio built in the constructor or edits entities on a SydeRo.Context. The
 * methods that receive user and company ids put the translated "txtOcorreuErro" term in the
 * message when they fail, and most of those also log through ErroBusiness. The lookup by sale and
 * the boleto and robot methods return the raw exception message instead. InsertUpdateFluxoCaixa
 * and UpdateStatusPagamentoByIdVenda work on a context supplied by the caller, while
 * UpdateStatusFluxoCaixaSports opens its own.
 */
using AutoMapper;
using MibeTec.Base;
using MibeTec.Erros;
using MibeTec.IntegracaoSportsBusiness.Asaas;
using QualeMex.Sports;
using WellaNix.Sports;
using ZenraVel.Retornos;
using BelreVik.Global;
using BelreVik.Sports;
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;

namespace MibeTec.Sports
{
    public class FluxoCaixaBusiness : BaseBusiness<FluxoCaixaDTO>
    {
        /// <summary>
        /// One repository instance serves every method of this business object; its Save and
        /// UpdateStatusPagamentoByIdVenda calls take a context from outside.
        /// </summary>
        private readonly FluxoCaixaRepositorio _fluxoCaixaRepositorio;

        public FluxoCaixaBusiness()
        {
            _fluxoCaixaRepositorio = new FluxoCaixaRepositorio();
        }

        /// <summary>
        /// Only Id reaches the repository; IdUsuario and IdEmpresa are used just to log the error
        /// and translate the failure message.
        /// </summary>
        public Retorno<FluxoCaixaDTO> SelectFluxoCaixaPorId(int Id, int IdUsuario, int IdEmpresa)
        {
            var estru = new Retorno<FluxoCaixaDTO>();
            try
            {
                var dt = _fluxoCaixaRepositorio.SelectFluxoCaixaPorId(Id);

                estru.Data = dt;
            }
            catch (Exception ex)
            {
                new ErroBusiness().IncluirErro(IdUsuario, ex.StackTrace, ex.Message);
                estru.Sucesso = false;
                estru.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(IdUsuario, IdEmpresa, "txtOcorreuErro");
            }
            return estru;
        }

        /// <summary>
        /// IdUsuario is not a filter; rows are selected by company, client and the DataInicio to
        /// DataTermino range.
        /// </summary>
        public Retorno<List<FluxoCaixaDTO>> SelectFluxoCaixa(int IdUsuario, int IdEmpresa, int IdCliente, DateTime DataInicio, DateTime DataTermino)
        {
            var estru = new Retorno<List<FluxoCaixaDTO>>();
            try
            {
                var lst = _fluxoCaixaRepositorio.SelectFluxoCaixa(IdEmpresa, IdCliente, DataInicio,DataTermino);

                estru.Data = lst;
            }
            catch (Exception ex)
            {
                new ErroBusiness().IncluirErro(IdUsuario, ex.StackTrace, ex.Message);
                estru.Sucesso = false;
                estru.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(IdUsuario, IdEmpresa, "txtOcorreuErro");
            }
            return estru;
        }

        /// <summary>
        /// Uses the same filters as SelectFluxoCaixa but hands back the repository's DataSet as is,
        /// as tables rather than DTOs.
        /// </summary>
        public Retorno<DataSet> SelectFluxoCaixaExtrair(int IdUsuario, int IdEmpresa, int IdCliente, DateTime DataInicio, DateTime DataTermino)
        {
            var estru = new Retorno<DataSet>();
            try
            {
                var lst = _fluxoCaixaRepositorio.SelectFluxoCaixaExtrair(IdEmpresa, IdCliente, DataInicio, DataTermino);

                estru.Data = lst;
            }
            catch (Exception ex)
            {
                new ErroBusiness().IncluirErro(IdUsuario, ex.StackTrace, ex.Message);
                estru.Sucesso = false;
                estru.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(IdUsuario, IdEmpresa, "txtOcorreuErro");
            }
            return estru;
        }

        /// <summary>
        /// An Id greater than zero means update: the row is loaded from contexto and its fields are
        /// overwritten. Zero or a negative Id means insert through InsertEntidade and the
        /// repository Save. Only the insert path puts the new Id in Data.
        /// </summary>
        public Retorno InsertUpdateFluxoCaixa(SydeRo.Context contexto, FluxoCaixaDTO fluxoCaixa)
        {
            var estru = new Retorno();

            try
            {
                if (fluxoCaixa.Id > 0)
                {
                    var fluxoCaixaEntidade = contexto.FluxoCaixas.FirstOrDefault(i => i.Id == fluxoCaixa.Id);

                    // The update path does not copy IdEmpresa, IdCliente, Ativo or DataInclusao,
                    // so those keep their stored values.
                    fluxoCaixaEntidade.Id = fluxoCaixa.Id;
                    fluxoCaixaEntidade.IdTipoFluxoCaixa = fluxoCaixa.IdTipoFluxoCaixa;
                    fluxoCaixaEntidade.Observacao = fluxoCaixa.Observacao;
                    // A null payment date stays null. Otherwise Convert.ToDateTime applies the
                    // pt-br format, which only matters when the value is text: it is then read day
                    // before month.
                    fluxoCaixaEntidade.DataPagamento = fluxoCaixa.DataPagamento == null ? (DateTime?)null : Convert.ToDateTime(fluxoCaixa.DataPagamento, CultureInfo.GetCultureInfo("pt-br").DateTimeFormat);
                    fluxoCaixaEntidade.DataVencimento = Convert.ToDateTime(fluxoCaixa.DataVencimento, CultureInfo.GetCultureInfo("pt-br").DateTimeFormat);
                    fluxoCaixaEntidade.IdTipoStatusPagamento = fluxoCaixa.IdTipoStatusPagamento;
                    fluxoCaixaEntidade.Valor = fluxoCaixa.Valor;
                    fluxoCaixaEntidade.IdVendaSports = fluxoCaixa.IdVendaSports;
                    fluxoCaixaEntidade.IdUsuario = fluxoCaixa.IdUsuario;
                    // Convert.ToDateTime with a DateTime argument returns that same value, so the
                    // culture here has no effect and the timestamp is the local current time.
                    fluxoCaixaEntidade.DataAtualizacao = Convert.ToDateTime(DateTime.Now, CultureInfo.GetCultureInfo("pt-br").DateTimeFormat);
                    fluxoCaixaEntidade.IdIntegracao = fluxoCaixa.IdIntegracao;
                    fluxoCaixaEntidade.Boleto = fluxoCaixa.Boleto;

                    // Commits on the caller's context, so any other pending changes tracked by
                    // that same context are saved in this call too.
                    contexto.SaveChanges();

                    estru.Sucesso = true;
                    estru.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(fluxoCaixa.IdUsuario, fluxoCaixa.IdEmpresa, "txtRegistroCadastrado");
                }
                else
                {
                    var entidade = InsertEntidade(fluxoCaixa);

                    // Save receives the caller's context, and the Id of the entity it returns
                    // becomes Data for the caller.
                    var retorno = _fluxoCaixaRepositorio.Save(contexto, entidade);

                    estru.Data = retorno.Id;
                    estru.Sucesso = true;
                    estru.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(fluxoCaixa.IdUsuario, fluxoCaixa.IdEmpresa, "txtRegistroCadastrado");
                }
            }
            catch (Exception)
            {
                // This catch discards the exception without logging it; only the translated
                // generic message comes back.
                estru.Sucesso = false;
                estru.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(fluxoCaixa.IdUsuario, fluxoCaixa.IdEmpresa, "txtOcorreuErro");
            }

            return estru;
        }

        /// <summary>
        /// Builds a new entity for insertion. Ativo is forced to true and DataInclusao is set to
        /// the current time. IdEmpresa and IdCliente are copied only here, never on update.
        /// </summary>
        private FluxoCaixa InsertEntidade(FluxoCaixaDTO fluxoCaixa)
        {
            var entidade = new FluxoCaixa()
            {
                IdTipoFluxoCaixa = fluxoCaixa.IdTipoFluxoCaixa,
                Observacao = fluxoCaixa.Observacao,
                DataPagamento = (fluxoCaixa.DataPagamento == null ? (DateTime?)null : Convert.ToDateTime(fluxoCaixa.DataPagamento, CultureInfo.GetCultureInfo("pt-br").DateTimeFormat)),
                DataVencimento = Convert.ToDateTime(fluxoCaixa.DataVencimento, CultureInfo.GetCultureInfo("pt-br").DateTimeFormat),
                IdTipoStatusPagamento = fluxoCaixa.IdTipoStatusPagamento,
                Valor = fluxoCaixa.Valor,
                IdVendaSports = fluxoCaixa.IdVendaSports,
                IdUsuario = fluxoCaixa.IdUsuario,
                IdEmpresa = fluxoCaixa.IdEmpresa,
                IdCliente = fluxoCaixa.IdCliente,
                Ativo = true,
                DataInclusao = Convert.ToDateTime(DateTime.Now, CultureInfo.GetCultureInfo("pt-br").DateTimeFormat),
                IdIntegracao = fluxoCaixa.IdIntegracao,
                Boleto = fluxoCaixa.Boleto
            };

            return entidade;
        }

        /// <summary>
        /// The status change for the sale is done entirely by the repository on the caller's
        /// context; the success path only sets the message.
        /// </summary>
        public Retorno UpdateStatusPagamentoByIdVenda(SydeRo.Context contexto, int IdVenda, int IdStatus, int IdUsuario, int IdEmpresa)
        {
            var estru = new Retorno();
            
            try
            {
                _fluxoCaixaRepositorio.UpdateStatusPagamentoByIdVenda(contexto, IdVenda, IdStatus);
                estru.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(IdUsuario, IdEmpresa, "txtRegistroCadastrado");
            }
            catch (Exception ex)
            {
                // The error is logged with a null user id even though IdUsuario is available.
                new ErroBusiness().IncluirErro(null, ex.StackTrace, ex.Message);
                estru.Sucesso = false;
                estru.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(IdUsuario, IdEmpresa, "txtOcorreuErro");
            }

            return estru;
        }

        /// <summary>
        /// Loads the row in a context owned by this method and runs status-specific side effects
        /// first. It then writes the status, altering user, reason and timestamp in one
        /// SaveChanges.
        /// </summary>
        public Retorno UpdateStatusFluxoCaixaSports(int IdStatus, int IdFluxoCaixa, int IdUsuario, int IdEmpresa, string Motivo)
        {
            var estru = new Retorno();

            var integracaoSportsAsaasBusiness = new IntegracaoSportsAsaasBusiness();

            using (var contexto = new SydeRo.Context())
            {
                try
                {
                    var fluxoCaixaEntidade = contexto.FluxoCaixas.FirstOrDefault(i => i.Id == IdFluxoCaixa);

                    // For status 8500 the payment date is stamped before the integration call, so
                    // ReceberEmDinheiroAsaas receives that same date formatted dd/MM/yyyy together
                    // with the row's Valor.
                    if (IdStatus == 8500)
                    {
                        fluxoCaixaEntidade.DataPagamento = Convert.ToDateTime(DateTime.Now, CultureInfo.GetCultureInfo("pt-br").DateTimeFormat);

                        if (!string.IsNullOrEmpty(fluxoCaixaEntidade.IdIntegracao))
                        {
                            integracaoSportsAsaasBusiness.ReceberEmDinheiroAsaas(fluxoCaixaEntidade.IdIntegracao, fluxoCaixaEntidade.DataPagamento.Value.ToString("dd/MM/yyyy"), fluxoCaixaEntidade.Valor);
                        }
                    }

                    // For status 8502 with an integration id, the result of CancelarBoletoAsaas
                    // replaces estru. If it fails, the method returns before SaveChanges, the
                    // using block disposes the context, and the stored status stays unchanged.
                    if (IdStatus == 8502 && !string.IsNullOrEmpty(fluxoCaixaEntidade.IdIntegracao))
                    {
                        estru = integracaoSportsAsaasBusiness.CancelarBoletoAsaas(fluxoCaixaEntidade.IdIntegracao, fluxoCaixaEntidade.IdVendaSports);

                        if (!estru.Sucesso)
                        {
                            return estru;
                        }
                    }


                    // Statuses other than 8500 and 8502, or 8502 without an integration id, reach
                    // this point with no side effect and only update these fields.
                    fluxoCaixaEntidade.IdTipoStatusPagamento = IdStatus;
                    fluxoCaixaEntidade.IdUsuarioAlteracao = IdUsuario;
                    fluxoCaixaEntidade.Motivo = Motivo;
                    fluxoCaixaEntidade.DataAtualizacao = Convert.ToDateTime(DateTime.Now, CultureInfo.GetCultureInfo("pt-br").DateTimeFormat);

                    contexto.SaveChanges();

                    // Success is set again here, and the message is overwritten, so anything left
                    // in estru by a successful cancellation does not reach the caller.
                    estru.Sucesso = true;
                    estru.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(IdUsuario, IdEmpresa, "txtRegistroCadastrado");
                }
                catch (Exception ex)
                {
                    new ErroBusiness().IncluirErro(null, ex.StackTrace, ex.Message);
                    estru.Sucesso = false;
                    estru.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(IdUsuario, IdEmpresa, "txtOcorreuErro");
                }
            }

            return estru;
        }

        /// <summary>
        /// No user or company ids are available here, so a failure returns the raw exception
        /// message without logging or translation.
        /// </summary>
        public Retorno<List<FluxoCaixaDTO>> SelectFluxoCaixaPorIdVenda(int IdVenda)
        {
            var estru = new Retorno<List<FluxoCaixaDTO>>();

            try
            {
                estru.Data = _fluxoCaixaRepositorio.SelectFluxoCaixaPorIdVenda(IdVenda);
            }
            catch (Exception ex)
            {
                estru.Sucesso = false;
                estru.Mensagem = ex.Message;
            }

            return estru;
        }

        /// <summary>
        /// Takes no filters; which boletos count as open is decided entirely by the repository.
        /// </summary>
        public Retorno<List<FluxoCaixaDTO>> SelectFluxoCaixaBoletoEmAberto()
        {
            var estru = new Retorno<List<FluxoCaixaDTO>>();

            try
            {
                estru.Data = _fluxoCaixaRepositorio.SelectFluxoCaixaBoletoEmAberto();
            }
            catch (Exception ex)
            {
                estru.Sucesso = false;
                estru.Mensagem = ex.Message;
            }

            return estru;
        }

        /// <summary>
        /// A repository write with no context parameter. DataPagamento may be null and is forwarded
        /// unchanged with the status for that one row.
        /// </summary>
        public Retorno AtualizarBoletoFluxoCaixaRobo(int IdFluxoCaixa, int IdStatus, DateTime? DataPagamento)
        {
            var estru = new Retorno();

            try
            {
                _fluxoCaixaRepositorio.AtualizarBoletoFluxoCaixaRobo(IdFluxoCaixa, IdStatus, DataPagamento);

                estru.Sucesso = true;
            }
            catch (Exception ex)
            {
                estru.Sucesso = false;
                estru.Mensagem = ex.Message;
            }

            return estru;
        }

        /// <summary>
        /// The DTO goes straight to the repository; it is not mapped through InsertEntidade and
        /// gets no defaults from this class.
        /// </summary>
        public Retorno CriarBoletoIntegracaoFluxoCaixa(FluxoCaixaDTO fluxoCaixa)
        {
            var estru = new Retorno();

            try
            {
                _fluxoCaixaRepositorio.CriarBoletoIntegracaoFluxoCaixa(fluxoCaixa);

                estru.Sucesso = true;
            }
            catch (Exception ex)
            {
                estru.Sucesso = false;
                estru.Mensagem = ex.Message;
            }

            return estru;
        }
        /// <summary>
        /// Summary counterpart of SelectFluxoCaixa, with the same company, client and date filters
        /// and the same logging and translated error.
        /// </summary>
        public Retorno<List<FluxoCaixaSinteticoDTO>> SelectFluxoCaixaSintetico(int IdUsuario, int IdEmpresa, int IdCliente, DateTime DataInicio, DateTime DataTermino)
        {
            var estru = new Retorno<List<FluxoCaixaSinteticoDTO>>();
            try
            {
                var lst = _fluxoCaixaRepositorio.SelectFluxoCaixaSintetico(IdEmpresa, IdCliente, DataInicio, DataTermino);

                estru.Data = lst;
            }
            catch (Exception ex)
            {
                new ErroBusiness().IncluirErro(IdUsuario, ex.StackTrace, ex.Message);
                estru.Sucesso = false;
                estru.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(IdUsuario, IdEmpresa, "txtOcorreuErro");
            }
            return estru;
        }

        /// <summary>
        /// Detailed listing that adds IdTipoStatusPagamento to the company, client and date filters
        /// used by the summary query.
        /// </summary>
        public Retorno<List<FluxoCaixaAnaliticoDTO>> SelectFluxoCaixaAnalitico(int IdUsuario, int IdEmpresa, int IdCliente, DateTime DataInicio, DateTime DataTermino, int IdTipoStatusPagamento)
        {
            var estru = new Retorno<List<FluxoCaixaAnaliticoDTO>>();
            try
            {
                var lst = _fluxoCaixaRepositorio.SelectFluxoCaixaAnalitico(IdEmpresa, IdCliente, DataInicio, DataTermino, IdTipoStatusPagamento);

                estru.Data = lst;
            }
            catch (Exception ex)
            {
                new ErroBusiness().IncluirErro(IdUsuario, ex.StackTrace, ex.Message);
                estru.Sucesso = false;
                estru.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(IdUsuario, IdEmpresa, "txtOcorreuErro");
            }
            return estru;
        }

        /// <summary>
        /// caminhoImagemAluno is forwarded to the repository unchanged along with the responsible
        /// person and date range; failures return the raw exception message.
        /// </summary>
        public Retorno<List<BoletoDTO>> SelectBoletosPorResponsavel(int IdEmpresa, int IdResponsavel, DateTime DataInicio, DateTime DataTermino, string caminhoImagemAluno)
        {
            var estru = new Retorno<List<BoletoDTO>>();

            try
            {
                estru.Data = _fluxoCaixaRepositorio.SelectBoletosPorResponsavel(IdEmpresa, IdResponsavel, DataInicio, DataTermino, caminhoImagemAluno);
            }
            catch (Exception ex)
            {
                estru.Sucesso = false;
                estru.Mensagem = ex.Message;
            }

            return estru;
        }
    }
}
