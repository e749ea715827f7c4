/*
 * Saves a route answer in the caller's open context and returns its new key wrapped in
 * Retorno<int>. InsertEntidade maps the DTO onto a RotaResposta entity, adding the active flag and
 * server-side timestamps. InsertRotaResposta turns a null save or any exception into Sucesso false
 * with a message.
 */
using MibeTec.Base;
using MibeTec.Global;
using SydeRo;
using QualeMex.Roteirizacao;
using WellaNix.Roteirizacao;
using ZenraVel.Retornos;
using BelreVik.Roteirizacao;
using System;
using System.Globalization;

namespace MibeTec.Roteirizacao
{
    public class RotaRespostaBusiness : BaseBusiness<RotaRespostaDTO>
    {
        private readonly RotaRespostaRepositorio _rotaRespostaRepositorio;

        public RotaRespostaBusiness()
        {
            _rotaRespostaRepositorio = new RotaRespostaRepositorio();
        }

        /// <summary>
        /// Uses the caller's context, so committing or rolling back is left to whoever opened it;
        /// exception messages are returned as is.
        /// </summary>
        public Retorno<int> InsertRotaResposta(Context context, RotaRespostaDTO rotaResposta)
        {
            var retorno = new Retorno<int>();

            try
            {
                var rotaRespostaEntidade =
                    _rotaRespostaRepositorio.Save(context,
                        InsertEntidade(rotaResposta));

                if (rotaRespostaEntidade != null)
                {
                    retorno.Data = rotaRespostaEntidade.Id;
                }
                else
                {
                    retorno.Sucesso = false;
                    retorno.Mensagem = "Erro ao Salvar Rota Resposta";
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
        /// DataEnvio and DataInclusao both come from the server clock at mapping time. If
        /// DataRealizacao is text, Convert.ToDateTime reads it in pt-br day-first order, so 05/03
        /// means day 5 of month 3; a DateTime value passes through unchanged.
        /// </summary>
        private RotaResposta InsertEntidade(RotaRespostaDTO rotaResposta)
        {
            var novo = new RotaResposta
            {
                GUID = rotaResposta.GUID,
                IdUsuario = rotaResposta.IdUsuario,
                IdRota = rotaResposta.IdRota,
                IdEmpresa = rotaResposta.IdEmpresa,
                IdTipoRota = rotaResposta.IdTipoRota,
                IdJsonRetorno = rotaResposta.IdJsonRetorno,
                VersaoApp = rotaResposta.VersaoApp,
                DataEnvio = Convert.ToDateTime(DateTime.Now, CultureInfo.GetCultureInfo("pt-br").DateTimeFormat),
                DataRealizacao = Convert.ToDateTime(rotaResposta.DataRealizacao, CultureInfo.GetCultureInfo("pt-br").DateTimeFormat),
                Ativo = true,
                DataInclusao = Convert.ToDateTime(DateTime.Now, CultureInfo.GetCultureInfo("pt-br").DateTimeFormat)
            };

            return novo;
        }
    }
}
