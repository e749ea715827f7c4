/*
 * Saves an atendimento and searches atendimentos for the app. InsertAtendimento copies the DTO
 * into a new entity through InsertEntidade, saves it on the context the caller supplies and
 * returns the new Id. A null save result or any exception, including a date that cannot be
 * converted, gives Sucesso false with the same message. SelectBuscaAtendimentoApp passes company,
 * form and search text to the repository and logs failures under the user id.
 */
using BelreVik.Global;
using MibeTec.Base;
using SydeRo;
using QualeMex.Global;
using WellaNix.Global;
using ZenraVel.Retornos;
using System;
using System.Collections.Generic;
using MibeTec.Erros;
using BelreVik.Base;

namespace MibeTec.Global
{
    public class AtendimentoBusiness : BaseBusiness<AtendimentoDTO>
    {
        private readonly AtendimentoRepositorio _atendimentoRepositorio;

        public AtendimentoBusiness()
        {
            _atendimentoRepositorio = new AtendimentoRepositorio();
        }

        /// <summary>
        /// The context belongs to the caller, who controls its lifetime and any transaction around
        /// it; this method neither opens nor disposes it. A caught exception is discarded without
        /// logging, so Mensagem is the only trace of it.
        /// </summary>
        public Retorno<int> InsertAtendimento(Context context, AtendimentoDTO Atendimento)
        {
            var retorno = new Retorno<int>();

            try
            {
                var atendimento = _atendimentoRepositorio.Save(context, InsertEntidade(Atendimento));

                if (atendimento != null)
                {
                    retorno.Data = atendimento.Id;
                }
                else
                {
                    retorno.Sucesso = false;
                    retorno.Mensagem = "Erro ao Salvar Atendimento";
                }
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Erro ao Salvar Atendimento";
            }

            return retorno;
        }

        public Retorno<List<BuscaAtendimentoAppDTO>> SelectBuscaAtendimentoApp(int IdEmpresa, int IdUsuario, int IdFormulario, string Busca)
        {
            var retorno = new Retorno<List<BuscaAtendimentoAppDTO>>();

            try
            {
                // IdUsuario is not part of the query; it is only used to tag the logged error.
                retorno.Data = _atendimentoRepositorio.SelectBuscaAtendimentoApp(IdEmpresa, IdFormulario, Busca);
            }
            catch (Exception e)
            {
                new ErroBusiness().IncluirErro(IdUsuario, e.StackTrace, e.Message);

                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao buscar atendimento!";
            }

            return retorno;
        }

        private Atendimento InsertEntidade(AtendimentoDTO atendimento)
        {
            // DataEnvio and DataRealizacao go through Convert.ToDateTime with the pt-br format.
            // When they are strings, the day comes first and a null gives DateTime.MinValue. Text
            // that is not a date throws FormatException, which InsertAtendimento catches.
            var Atendimento = new Atendimento
            {
                IdAtendimentoCadastro = atendimento.IdAtendimentoCadastro,
                IdUsuario = atendimento.IdUsuario,
                IdCargo = atendimento.IdCargo,
                IdEmpresa = atendimento.IdEmpresa,
                IdDiretoria = atendimento.IdDiretoria,
                IdRegional = atendimento.IdRegional,
                IdFilial = atendimento.IdFilial,
                IdJsonRetorno = atendimento.IdJsonRetorno,
                VersaoApp = atendimento.VersaoApp,
                GUID = atendimento.GUID,
                StatusBateria = atendimento.StatusBateria,
                StatusRede = atendimento.StatusRede,
                Latitude = atendimento.Latitude,
                Longitude = atendimento.Longitude,
                ImeiPrimario = atendimento.ImeiPrimario,
                ImeiSecundario = atendimento.ImeiSecundario,
                NumeroTelefone = atendimento.NumeroTelefone,
                NomeEquipamento = atendimento.NomeEquipamento,
                Precisao = atendimento.Precisao,
                Velocidade = atendimento.Velocidade,
                Altitude = atendimento.Altitude,
                Tempo = atendimento.Tempo,
                DataEnvio = Convert.ToDateTime(atendimento.DataEnvio, System.Globalization.CultureInfo.GetCultureInfo("pt-br").DateTimeFormat),
                DataRealizacao = Convert.ToDateTime(atendimento.DataRealizacao, System.Globalization.CultureInfo.GetCultureInfo("pt-br").DateTimeFormat),
            };

            Atendimento.Ativo = true;
            // The culture has no effect here, because a DateTime passed to Convert.ToDateTime
            // comes back unchanged.
            Atendimento.DataInclusao = Convert.ToDateTime(DateTime.Now, System.Globalization.CultureInfo.GetCultureInfo("pt-br").DateTimeFormat);

            return Atendimento;
        }
    }
}
