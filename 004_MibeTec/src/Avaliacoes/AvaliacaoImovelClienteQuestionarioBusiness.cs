/*
 * Business layer for a questionnaire answer in a property evaluation.
 * InsertAvaliacaoImovelClienteQuestionario builds an AvaliacaoImovelClienteQuestionario through
 * InsertEntidade, saves it through the caller's Context and returns the new Id in Data. The answer
 * is tied to both the property evaluation and its client record by the two id arguments the caller
 * supplies. Any failure, including a fill-in date that does not parse, yields Sucesso false with a
 * generic message.
 */
using SydeRo;
using QualeMex.AvaliacaoImovels;
using WellaNix.AvaliacaoImovels;
using MibeTec.Base;
using System;
using ZenraVel.Retornos;
using BelreVik.AvaliacaoImovels;
using System.Globalization;

namespace MibeTec.Avaliacoes
{
    public class AvaliacaoImovelClienteQuestionarioBusiness : BaseBusiness<AvaliacaoImovelClienteQuestionarioDTO>
    {
        #region [ Atributos ]

        private readonly AvaliacaoImovelClienteQuestionarioRepositorio _avaliacaoImovelQuestionarioRepositorio;

        #endregion

        #region [ Construtor ]

        public AvaliacaoImovelClienteQuestionarioBusiness()
            : base()
        {
            _avaliacaoImovelQuestionarioRepositorio = new AvaliacaoImovelClienteQuestionarioRepositorio();
        }

        #endregion

        #region [ Insert ]

        /// <summary>
        /// Both ids have to come from rows the caller saved earlier. A null Save result and an
        /// exception are reported the same way, without logging.
        /// </summary>
        public Retorno<int> InsertAvaliacaoImovelClienteQuestionario(Context context, AvaliacaoImovelClienteQuestionarioDTO avaliacaoImovelQuestionario, int idAvaliacaoImovel, int idAvaliacaoImovelCliente)
        {
            Retorno<int> retorno = new Retorno<int>();
            try
            {
                var _avaliacaoImovelQuestionario = _avaliacaoImovelQuestionarioRepositorio.Save(context, InsertEntidade(avaliacaoImovelQuestionario, idAvaliacaoImovel, idAvaliacaoImovelCliente));

                if (_avaliacaoImovelQuestionario != null)
                    retorno.Data = _avaliacaoImovelQuestionario.Id;
                else
                {
                    retorno.Sucesso = false;
                    retorno.Mensagem = "Erro ao Salvar Avaliação";
                }
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Erro ao Salvar Avaliação";
            }

            return retorno;
        }

        /// <summary>
        /// DataPreenchimento is optional. Null or empty text becomes a null date; any other text is
        /// parsed with pt-BR day-before-month rules and throws if it does not parse. Every other
        /// answer field is copied from the DTO as given.
        /// </summary>
        public AvaliacaoImovelClienteQuestionario InsertEntidade(AvaliacaoImovelClienteQuestionarioDTO avaliacaoImovelClienteQuestionario, int idAvaliacaoImovel, int idAvaliacaoImovelCliente)
        {
            var _avaliacaoImovelClienteQuestionario = new AvaliacaoImovelClienteQuestionario()
            {
                IdAvaliacaoImovelCliente = idAvaliacaoImovelCliente,
                IdAvaliacaoImovel = idAvaliacaoImovel,
                IdQuestionario = avaliacaoImovelClienteQuestionario.IdQuestionario,
                IdCriterio = avaliacaoImovelClienteQuestionario.IdCriterio,
                Resposta = avaliacaoImovelClienteQuestionario.Resposta,
                RespostaAcao = avaliacaoImovelClienteQuestionario.RespostaAcao,
                GUID = avaliacaoImovelClienteQuestionario.GUID,
                Correta = avaliacaoImovelClienteQuestionario.Correta,
                DataPreenchimento = (!string.IsNullOrEmpty(avaliacaoImovelClienteQuestionario.DataPreenchimento) ? Convert.ToDateTime(avaliacaoImovelClienteQuestionario.DataPreenchimento, CultureInfo.GetCultureInfo("pt-br").DateTimeFormat) : new DateTime?()),
                IdTipoIndicador = avaliacaoImovelClienteQuestionario.IdTipoIndicador
            };

            // Each answer starts active, with the current local time as its inclusion date.
            _avaliacaoImovelClienteQuestionario.Ativo = true;
            _avaliacaoImovelClienteQuestionario.DataInclusao = Convert.ToDateTime(DateTime.Now, CultureInfo.GetCultureInfo("pt-br").DateTimeFormat);

            return _avaliacaoImovelClienteQuestionario;
        }

        #endregion
    }
}
