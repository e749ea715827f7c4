/*
 * Builds and saves AvaliacaoClienteQuestionario rows that belong to the evaluation itself rather
 * than to a client, so IdAvaliacaoCliente is always null. InsertAvaliacaoQuestionario wraps the
 * repository save and reports either the new Id or a failed Retorno with a fixed message, while
 * InsertEntidade does the mapping.
 */
using MibeTec.Base;
using QualeMex;
using ZenraVel.Retornos;
using System;
using QualeMex.Avaliacoes;
using BelreVik.Avaliacoes;
using SydeRo;
using WellaNix.Avaliacoes;
using System.Globalization;

namespace MibeTec.Avaliacoes
{
    public class AvaliacaoQuestionarioBusiness : BaseBusiness<AvaliacaoQuestionarioDTO>
    {
        private readonly AvaliacaoQuestionarioRepositorio _avaliacaoQuestionarioRepositorio = new AvaliacaoQuestionarioRepositorio();

        public Retorno<int> InsertAvaliacaoQuestionario(Context context, AvaliacaoQuestionarioDTO avaliacaoQuestionario, int idAvaliacao)
        {
            var auxRetorno = new Retorno<int>();

            try
            {
                // InsertEntidade runs inside the try, so mapping errors and save errors alike end
                // as Sucesso false, with the exception discarded.
                var retorno = _avaliacaoQuestionarioRepositorio.Save(context, InsertEntidade(avaliacaoQuestionario, idAvaliacao));

                if (retorno != null)
                {
                    auxRetorno.Data = retorno.Id;
                }
                else
                {
                    auxRetorno.Sucesso = false;
                    auxRetorno.Mensagem = "Erro ao Salvar Avaliação";
                }
            }
            catch (Exception)
            {
                auxRetorno.Sucesso = false;
                auxRetorno.Mensagem = "Erro ao Salvar Avaliação";
            }


            return auxRetorno;
        }

        /// <summary>
        /// Unlike the client version, this mapping leaves DataPreenchimento and IdTipoIndicador
        /// unset. The row starts active, with DataInclusao at the server's local time.
        /// </summary>
        public AvaliacaoClienteQuestionario InsertEntidade(AvaliacaoQuestionarioDTO avaliacaoQuestionario, int idAvaliacao)
        {
            var avaliacaoQuestionarioEntidade = new AvaliacaoClienteQuestionario()
            {
                IdAvaliacao = idAvaliacao,
                IdAvaliacaoCliente = null,
                IdQuestionario = avaliacaoQuestionario.IdQuestionario,
                IdCriterio = avaliacaoQuestionario.IdCriterio,
                Resposta = avaliacaoQuestionario.Resposta,
                RespostaAcao = avaliacaoQuestionario.RespostaAcao,
                RespostaAgrupada = avaliacaoQuestionario.RespostaAgrupada,
                Nota = avaliacaoQuestionario.Nota,
                Correta = avaliacaoQuestionario.Correta,
                GUID = avaliacaoQuestionario.GUID

            };
            avaliacaoQuestionarioEntidade.Ativo = true;
            avaliacaoQuestionarioEntidade.DataInclusao = Convert.ToDateTime(DateTime.Now, CultureInfo.GetCultureInfo("pt-br").DateTimeFormat);

            return avaliacaoQuestionarioEntidade;
        }
    }
}
