/*
 * Saves one questionnaire answer of an EPI media answer, linking it to its parent record through
 * idRespostaMidiaEPI. InsertEntidade builds the entity, which is then saved through the caller's
 * Context so it stays inside the caller's transaction. The result holds the new Id. It holds
 * Sucesso false with the exception's message when Save throws, or with a fixed text when Save
 * returns null.
 */
using System;
using System.Globalization;
using SydeRo;
using QualeMex.EPIs;
using WellaNix.EPIs;
using ZenraVel.Retornos;
using BelreVik.EPIs;

namespace MibeTec.EPIs
{
    public class RespostaMidiaEPIQuestionarioRespostaBusiness : Base.BaseBusiness<RespostaMidiaEPIQuestionarioRespostaDTO>
    {
        private readonly RespostaMidiaEPIQuestionarioRespostaRepositorio _respostaMidiaEPIQuestionarioRespostaRepositorio;

        public RespostaMidiaEPIQuestionarioRespostaBusiness()
        {
            _respostaMidiaEPIQuestionarioRespostaRepositorio = new RespostaMidiaEPIQuestionarioRespostaRepositorio();
        }

        /// <summary>
        /// idRespostaMidiaEPI must be the Id of a header already saved in the same context, such as
        /// the one ProcessoRespostaMidiaEPI inserts just before.
        /// </summary>
        public Retorno<int> InsertRespostaMidiaEPIQuestionarioResposta(Context context, RespostaMidiaEPIQuestionarioRespostaDTO respostaMidiaEPIQuestionarioResposta, int idRespostaMidiaEPI)
        {
            Retorno<int> retorno = new Retorno<int>();

            try
            {
                WellaNix.EPIs.RespostaMidiaEPIQuestionarioResposta teste = _respostaMidiaEPIQuestionarioRespostaRepositorio.Save(context, InsertEntidade(respostaMidiaEPIQuestionarioResposta, idRespostaMidiaEPI));

                if (teste != null)
                {
                    retorno.Data = teste.Id;
                }
                else
                {
                    retorno.Sucesso = false;
                    retorno.Mensagem = "Erro ao Salvar Midia EPI Questionario";
                }
            }
            catch (Exception e)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = e.Message;
            }

            return retorno;
        }

        /// <summary>
        /// Being public, it can also be called to build the entity without saving it. The parent Id
        /// comes from the argument rather than the DTO. Every other field, including the answer's
        /// GUID, is copied as given, and the row is marked active with the current time as its
        /// inclusion date.
        /// </summary>
        public WellaNix.EPIs.RespostaMidiaEPIQuestionarioResposta InsertEntidade(RespostaMidiaEPIQuestionarioRespostaDTO respostaMidiaEPIQuestionarioResposta, int idRespostaMidiaEPI)
        {
            WellaNix.EPIs.RespostaMidiaEPIQuestionarioResposta respostaMidiaEPIQuestionario = new WellaNix.EPIs.RespostaMidiaEPIQuestionarioResposta
            {
                IdRespostaMidiaEPI = idRespostaMidiaEPI,
                IdQuestionario = respostaMidiaEPIQuestionarioResposta.IdQuestionario,
                IdCriterio = respostaMidiaEPIQuestionarioResposta.IdCriterio,
                Resposta = respostaMidiaEPIQuestionarioResposta.Resposta,
                Nota = respostaMidiaEPIQuestionarioResposta.Nota,
                Correta = respostaMidiaEPIQuestionarioResposta.Correta,
                IdMaterial = respostaMidiaEPIQuestionarioResposta.IdMaterial,
                GUID = respostaMidiaEPIQuestionarioResposta.GUID
            };

            respostaMidiaEPIQuestionario.Ativo = true;
            respostaMidiaEPIQuestionario.DataInclusao = Convert.ToDateTime(DateTime.Now, CultureInfo.GetCultureInfo("pt-br").DateTimeFormat);

            return respostaMidiaEPIQuestionario;
        }
    }
}
