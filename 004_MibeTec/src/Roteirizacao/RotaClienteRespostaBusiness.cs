/*
 * Maps one client visit response DTO to an entity and saves it on the caller's context, returning
 * the new Id in Retorno.Data. A null entity or any exception becomes a failed Retorno, including
 * an exception raised while converting the check-in and check-out times.
 */
using System;
using System.Globalization;
using MibeTec.Base;
using QualeMex.Roteirizacao;
using WellaNix.Roteirizacao;
using ZenraVel.Retornos;
using BelreVik.Roteirizacao;

namespace MibeTec.Roteirizacao
{
    public class RotaClienteRespostaBusiness : BaseBusiness<RotaClienteRespostaDTO>
    {
        private readonly RotaClienteRespostaRepositorio _rotaClienteRespostaRepositorio;

        public RotaClienteRespostaBusiness()
        {
            _rotaClienteRespostaRepositorio = new RotaClienteRespostaRepositorio();
        }

        /// <summary>
        /// ProcessoRotaResposta passes its transaction's context and the parent route response id.
        /// The returned Id becomes the parent of that visit's questionnaire answers.
        /// </summary>
        public Retorno<int> InsertRotaClienteResposta(SydeRo.Context context, RotaClienteRespostaDTO rotaClienteResposta, int idRotaResposta)
        {
            Retorno<int> retorno = new Retorno<int>();

            try
            {
                RotaClienteResposta rotaClienteRespostaEntidade = _rotaClienteRespostaRepositorio.Save(context, InsertEntidade(rotaClienteResposta, idRotaResposta));
                if (rotaClienteRespostaEntidade != null)
                {
                    retorno.Data = rotaClienteRespostaEntidade.Id;
                }
                else
                {
                    retorno.Sucesso = false;
                    retorno.Mensagem = "Erro ao Salvar Rota Resposta Cliente";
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
        /// CheckIn and CheckOut go through Convert.ToDateTime with the pt-br date format, so text
        /// values are read day first and a null becomes DateTime.MinValue. Text that does not parse
        /// throws, and InsertRotaClienteResposta reports that with the exception message. The in
        /// and out coordinates, network, battery and note are copied as they are.
        /// </summary>
        public RotaClienteResposta InsertEntidade(RotaClienteRespostaDTO rotaClienteResposta, int idRotaResposta)
        {
            RotaClienteResposta entidade = new RotaClienteResposta
            {
                IdRotaResposta = idRotaResposta,
                IdCliente = rotaClienteResposta.IdCliente,
                IdStatusOrdemServico = rotaClienteResposta.IdStatusOrdemServico,
                LatitudeIn = rotaClienteResposta.LatitudeIn,
                LongitudeIn = rotaClienteResposta.LongitudeIn,
                LatitudeOut = rotaClienteResposta.LatitudeOut,
                LongitudeOut = rotaClienteResposta.LongitudeOut,
                CheckIn = Convert.ToDateTime(rotaClienteResposta.CheckIn, CultureInfo.GetCultureInfo("pt-br").DateTimeFormat),
                CheckOut = Convert.ToDateTime(rotaClienteResposta.CheckOut, CultureInfo.GetCultureInfo("pt-br").DateTimeFormat),
                RedeIn = rotaClienteResposta.RedeIn,
                RedeOut = rotaClienteResposta.RedeOut,
                BateriaIn = rotaClienteResposta.BateriaIn,
                BateriaOut = rotaClienteResposta.BateriaOut,
                Observacao = rotaClienteResposta.Observacao
            };
            entidade.Ativo = true;
            entidade.DataInclusao = Convert.ToDateTime(DateTime.Now, CultureInfo.GetCultureInfo("pt-br").DateTimeFormat);
            return entidade;
        }
    }
}
