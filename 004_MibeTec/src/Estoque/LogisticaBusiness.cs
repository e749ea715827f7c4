/*
 * Turns a logistics visit record from the app into a Logistica entity and saves it in the caller's
 * context, and reads a user's logistics history. ProcessoLogistica calls InsertLogistica inside
 * its transaction. InsertLogistica catches its own exceptions and reports failure through
 * Retorno.Sucesso and Mensagem, so the caller can decide to roll back. InsertEntidade copies the
 * DTO field by field and converts the date fields with the pt-BR culture. SelectHistoricoLogistica
 * maps repository rows to DTOs and logs any exception through ErroBusiness.
 */
using AutoMapper;
using WellaNix.Estoques;
using WellaNix.SolicitacaoMaterials;
using MibeTec.Base;
using SydeRo;
using System;
using System.Collections.Generic;
using System.Globalization;
using QualeMex.Estoque;
using ZenraVel.Retornos;
using BelreVik.Estoque;

namespace MibeTec.Estoque
{
    public class LogisticaBusiness : BaseBusiness<LogisticaDTO>
    {
        private readonly LogisticaRepositorio _logisticaRepositorio;

        public LogisticaBusiness()
        {
            _logisticaRepositorio = new LogisticaRepositorio();
        }

        /// <summary>
        /// Data receives the new row's Id. A null result from Save and a thrown exception both set
        /// Sucesso to false. A null result gives a fixed message and an exception gives its own
        /// message. Neither is logged.
        /// </summary>
        public Retorno<int> InsertLogistica(Context context, LogisticaDTO logistica)
        {
            var retorno = new Retorno<int>();
            try
            {
                var logisticaGame = _logisticaRepositorio.Save(context, InsertEntidade(logistica));

                if (logisticaGame != null)
                {
                    retorno.Data = logisticaGame.Id;
                }
                else
                {
                    retorno.Sucesso = false;
                    retorno.Mensagem = "Erro ao Salvar Logistica";
                    return retorno;
                }
            }
            catch (Exception ex)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = ex.Message;
            }

            return retorno;
        }

        private Logistica InsertEntidade(LogisticaDTO logistica)
        {
            // When these values are text, Convert.ToDateTime reads them with the pt-BR format,
            // which puts the day first, so 05/03 followed by a year is day 5 of month 3. A null
            // value becomes DateTime.MinValue rather than throwing. Text that cannot be parsed
            // throws, and InsertLogistica catches it.
            Logistica entidade = new Logistica()
            {
                IdDiretoria = logistica.IdDiretoria,
                IdRegional = logistica.IdRegional,
                IdFilial = logistica.IdFilial,
                IdUsuario = logistica.IdUsuario,
                IdSubordinado = logistica.IdSubordinado,
                IdEmpresa = logistica.IdEmpresa,
                GUID = logistica.GUID,
                IdJsonRetorno = logistica.IdJsonRetorno,
                VersaoApp = logistica.VersaoApp,
                DataEnvio = Convert.ToDateTime(logistica.DataEnvio, CultureInfo.GetCultureInfo("pt-br").DateTimeFormat),
                DataRealizacao = Convert.ToDateTime(logistica.DataRealizacao, CultureInfo.GetCultureInfo("pt-br").DateTimeFormat)
            };

            // Every new row starts active and is stamped with the server's local time. CheckIn and
            // CheckOut below go through the same pt-BR conversion as the dates above.
            entidade.Ativo = true;
            entidade.DataInclusao = Convert.ToDateTime(DateTime.Now, CultureInfo.GetCultureInfo("pt-br").DateTimeFormat);
            entidade.IdCliente = logistica.IdCliente;
            entidade.LatitudeIn = logistica.LatitudeIn;
            entidade.LongitudeIn = logistica.LongitudeIn;
            entidade.LatitudeOut = logistica.LatitudeOut;
            entidade.LongitudeOut = logistica.LongitudeOut;
            entidade.CheckIn = Convert.ToDateTime(logistica.CheckIn, CultureInfo.GetCultureInfo("pt-br").DateTimeFormat);
            entidade.CheckOut = Convert.ToDateTime(logistica.CheckOut, CultureInfo.GetCultureInfo("pt-br").DateTimeFormat);
            entidade.BateriaIn = logistica.BateriaIn;
            entidade.BateriaOut = logistica.BateriaOut;
            entidade.RedeIn = logistica.RedeIn;
            entidade.RedeOut = logistica.RedeOut;
            entidade.IdTipoStatusLocalizacaoIn = logistica.IdTipoStatusLocalizacaoIn;
            entidade.IdTipoStatusLocalizacaoOut = logistica.IdTipoStatusLocalizacaoOut;
            entidade.Observacao = logistica.Observacao;
            return entidade;
        }

        public Retorno<List<HistoricoLogisticaDTO>> SelectHistoricoLogistica(int idEmpresa, int idUsuario)
        {
            var retorno = new Retorno<List<HistoricoLogisticaDTO>>();
            try
            {
                // AutoMapper's DynamicMap builds the DTO list from whatever shape the repository
                // returns, matching members by name.
                var ret = _logisticaRepositorio.SelectHistoricoLogistica(idEmpresa, idUsuario);
                retorno.Data = Mapper.DynamicMap<List<HistoricoLogisticaDTO>>(ret);
            }
            catch (Exception exception)
            {
                // The failure is recorded through ErroBusiness with the stack trace. The caller
                // receives a fixed message instead of the exception text.
                new Erros.ErroBusiness().IncluirErro(idEmpresa, exception.StackTrace, exception.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao carregar historico logistica!";
            }

            return retorno;
        }
    }
}
