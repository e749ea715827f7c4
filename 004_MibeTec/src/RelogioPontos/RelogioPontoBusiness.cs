/*
 * Business layer for time-clock punches. It turns the DTO into a RelogioPonto entity, saves it
 * through RelogioPontoRepositorio and wraps results and errors in Retorno objects instead of
 * throwing. InsertRelogioPonto runs inside a caller's context and transaction.
 * InsertUpdateRelogioPonto opens its own context and either edits an existing punch or adds one
 * entered from the console. New entities are created active, with an inclusion timestamp from the
 * server clock.
 */
using MibeTec.Base;
using MibeTec.Erros;
using MibeTec.Global;
using SydeRo;
using QualeMex.RelogioPontos;
using WellaNix.RelogioPontos;
using ZenraVel.Retornos;
using BelreVik.Global;
using BelreVik.RelogioPontos;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace MibeTec.RelogioPontos
{
    public class RelogioPontoBusiness : BaseBusiness<RelogioPontoDTO>
    {
        private readonly RelogioPontoRepositorio _relogioPontoRepositorio;

        public RelogioPontoBusiness()
        {
            _relogioPontoRepositorio = new RelogioPontoRepositorio();
        }

        /// <summary>
        /// Returns the saved entity's key in Data. A null from Save or any exception becomes
        /// Sucesso false with a message, and the exception text is passed on as is.
        /// </summary>
        public Retorno<int> InsertRelogioPonto(Context context, RelogioPontoDTO relogioPonto)
        {

            var retorno = new Retorno<int>();

            try
            {
                var relogioPontoEntidade =
                    _relogioPontoRepositorio.Save(context,
                        InsertEntidade(relogioPonto));

                if (relogioPontoEntidade != null)
                {
                    retorno.Data = relogioPontoEntidade.Id;
                }
                else
                {
                    retorno.Sucesso = false;
                    retorno.Mensagem = "Erro ao Salvar relogio ponto!";
                }
            }
            catch (Exception ex)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = ex.Message;
            }
            
            return retorno;

        }

        /// <summary>
        /// Copies every device field from the DTO, including GPS, battery, network and IMEI data;
        /// only Ativo and DataInclusao are set here.
        /// </summary>
        private RelogioPonto InsertEntidade(RelogioPontoDTO relogioPonto)
        {
            // Convert.ToDateTime on a DateTime value returns it unchanged, so the pt-br format has
            // no effect and DataInclusao is the server's local time.
            var novo = new RelogioPonto
            {
                GUID = relogioPonto.GUID,
                Data = relogioPonto.Data,
                Hora = relogioPonto.Hora,
                Latitude = relogioPonto.Latitude,
                Longitude = relogioPonto.Longitude,
                StatusBateria = relogioPonto.StatusBateria,
                StatusRede = relogioPonto.StatusRede,
                ImeiPrimario = relogioPonto.ImeiPrimario,
                ImeiSecundario = relogioPonto.ImeiSecundario,
                NumeroTelefone = relogioPonto.NumeroTelefone,
                NomeEquipamento = relogioPonto.NomeEquipamento,
                IdTipoBatidaPonto = relogioPonto.IdTipoBatidaPonto,
                Observacao = relogioPonto.Observacao,
                Ativo = true,
                IdUsuario = relogioPonto.IdUsuario,
                IdEmpresa = relogioPonto.IdEmpresa,
                DataInclusao = Convert.ToDateTime(DateTime.Now, CultureInfo.GetCultureInfo("pt-br").DateTimeFormat)
            };

            return novo;
        }

        /// <summary>
        /// Read-only query by company and user. Failures are logged through ErroBusiness with the
        /// company id appended, and the caller gets a fixed message instead of the exception text.
        /// </summary>
        public Retorno<List<BatidaRelogioPontoDTO>> SelectRelogioPonto(int idEmpresa, int idUsuario)
        {
            var retorno = new Retorno<List<BatidaRelogioPontoDTO>>();
            try
            {
                retorno.Data = _relogioPontoRepositorio.SelectRelogioPonto(idEmpresa, idUsuario);
            }
            catch (Exception ex)
            {
                new ErroBusiness().IncluirErro(null, ex.StackTrace, ex.Message + "- IdEmpresa: " + idEmpresa.ToString());
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao carregar relógio de ponto!";
            }

            return retorno;
        }

        /// <summary>
        /// Chooses between update and insert by relogioPonto.Id: a value above zero edits the
        /// stored punch, otherwise a new punch is created. Any exception ends as Sucesso false with
        /// one generic message and is not logged.
        /// </summary>
        public Retorno InsertUpdateRelogioPonto(RelogioPontoDTO relogioPonto)
        {
            var retorno = new Retorno();

            try
            {
                using (var context = new Context())
                {
                    // FirstOrDefault yields null when no row has this Id; for an Id of zero or
                    // below the result is not used.
                    var relogios = context.RelogioPontos.FirstOrDefault(t => t.Id == relogioPonto.Id);

                    
                    //entrou com o id é uma alteração
                    if (relogioPonto.Id > 0)
                    { 
                        // Only Hora, Observacao and DataAtualizacao change, while the date, type
                        // and location stay as stored. If the Id matched no row, this assignment
                        // throws and the catch reports the error.
                        relogios.Id = relogioPonto.Id;
                        relogios.Hora = relogioPonto.Hora;
                        relogios.DataAtualizacao = Convert.ToDateTime(DateTime.Now, System.Globalization.CultureInfo.GetCultureInfo("pt-br").DateTimeFormat);
                        relogios.Observacao = relogioPonto.Observacao;
                        
                        context.SaveChanges();
                        retorno.Sucesso = true;
                        retorno.Mensagem = "alterado com sucesso!";
                    }
                    //incluiu uma nova batida de ponto pelo console
                    else
                    {
                        // Saved through the repository overload without a context, so it does not
                        // use the context opened above.
                        var relogioPontoEntidade = _relogioPontoRepositorio.Save(InsertEntidadeRelogioPonto(relogioPonto));
                        retorno.Data = relogioPontoEntidade.Id;
                        retorno.Sucesso = true;
                        retorno.Mensagem = "incluído com sucesso!";
                    }
                }
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao incluir!";
            }

            return retorno;
        }

        /// <summary>
        /// Builds a punch entered on the web platform. With no device, coordinates are zero, device
        /// strings are placeholders and StatusRede marks the source. Unlike InsertEntidade, it also
        /// copies GUIDReferencia.
        /// </summary>
        private RelogioPonto InsertEntidadeRelogioPonto(RelogioPontoDTO relogioPonto)
        {
            var novo = new RelogioPonto
            {
                GUID = relogioPonto.GUID,
                GUIDReferencia = relogioPonto.GUIDReferencia,
                Data = relogioPonto.Data,
                Hora = relogioPonto.Hora,
                Latitude = 0,
                Longitude = 0,
                StatusBateria = "--",
                StatusRede = "Plataforma Web",
                ImeiPrimario = "",
                ImeiSecundario = "",
                NumeroTelefone = "",
                NomeEquipamento = "",
                IdTipoBatidaPonto = relogioPonto.IdTipoBatidaPonto,
                Observacao = relogioPonto.Observacao,
                Ativo = true,
                IdEmpresa = relogioPonto.IdEmpresa,
                IdUsuario = relogioPonto.IdUsuario,
                DataInclusao = Convert.ToDateTime(DateTime.Now, CultureInfo.GetCultureInfo("pt-br").DateTimeFormat)
            };

            return novo;
        }


    }
}
