/*
 * Stores one answered questionnaire line of a facilities evaluation, linked to the parent
 * evaluation id that the caller passes in. The insert saves through the caller's Context, so
 * ProcessoAvaliacaoFacilities can run it inside its transaction. The new Id it returns is then
 * used as the parent key by the item inserts. A null save result and any exception, including a
 * badly formatted fill-in date, both return Sucesso false with the same message.
 */
using MibeTec.Base;
using SydeRo;
using QualeMex.Facilities;
using WellaNix.Facilities;
using ZenraVel.Retornos;
using BelreVik.Facilities;
using System;
using System.Globalization;

namespace MibeTec.Facilities
{
    public class AvaliacaoFacilitiesQuestionarioBusiness : BaseBusiness<AvaliacaoFacilitiesQuestionarioDTO>
    {
        private readonly AvaliacaoFacilitiesQuestionarioRepositorio _avaliacaoFacilitiesQuestionarioRepositorio;

        public AvaliacaoFacilitiesQuestionarioBusiness()
        {
            _avaliacaoFacilitiesQuestionarioRepositorio = new AvaliacaoFacilitiesQuestionarioRepositorio();
        }

        public Retorno<int> InsertAvaliacaoFacilitiesQuestionario(Context context, AvaliacaoFacilitiesQuestionarioDTO avaliacaoQuestionario, int idAvaliacaoFacilities)
        {
            var ret = new Retorno<int>();
            try
            {
                var entidade = _avaliacaoFacilitiesQuestionarioRepositorio.Save(context, InsertEntidade(avaliacaoQuestionario, idAvaliacaoFacilities));
                if (entidade != null)
                {
                    ret.Data = entidade.Id;
                }
                else
                {
                    ret.Sucesso = false;
                    ret.Mensagem = "Ocorreu um erro ao salvar a avaliação";
                };
            }
            catch (Exception)
            {
                ret.Sucesso = false;
                ret.Mensagem = "Ocorreu um erro ao salvar a avaliação";
            }
            return ret;
        }

        /// <summary>
        /// The parent link is taken from the idAvaliacaoFacilities argument, not from the DTO.
        /// </summary>
        public AvaliacaoFacilitiesQuestionario InsertEntidade(AvaliacaoFacilitiesQuestionarioDTO AvaliacaoFacilitiesQuestionario, int idAvaliacaoFacilities)
        {
            // DataPreenchimento arrives as text. Null or empty becomes a null date; any other
            // value is read in pt-BR order, with the day before the month. A month-first value
            // therefore lands on another day or throws FormatException, which the caller turns
            // into the generic save error.
            var entidade = new AvaliacaoFacilitiesQuestionario
            {
                IdAvaliacaoFacilities = idAvaliacaoFacilities,
                IdQuestionario = AvaliacaoFacilitiesQuestionario.IdQuestionario,
                IdCriterio = AvaliacaoFacilitiesQuestionario.IdCriterio,
                Resposta = AvaliacaoFacilitiesQuestionario.Resposta,
                RespostaAcao = AvaliacaoFacilitiesQuestionario.RespostaAcao,
                Nota = AvaliacaoFacilitiesQuestionario.Nota,
                GUID = AvaliacaoFacilitiesQuestionario.GUID,
                Correta = AvaliacaoFacilitiesQuestionario.Correta,
                DataPreenchimento = !string.IsNullOrEmpty(AvaliacaoFacilitiesQuestionario.DataPreenchimento)
                                    ? Convert.ToDateTime(AvaliacaoFacilitiesQuestionario.DataPreenchimento, CultureInfo.GetCultureInfo("pt-br").DateTimeFormat)
                                    : (DateTime?)null,
                IdTipoIndicador = AvaliacaoFacilitiesQuestionario.IdTipoIndicador
            };

            entidade.Ativo = true;
            // DataInclusao is the current local time; the pt-BR culture does not change a value
            // that is already a DateTime.
            entidade.DataInclusao = Convert.ToDateTime(DateTime.Now, CultureInfo.GetCultureInfo("pt-br").DateTimeFormat);
            return entidade;
        }
    }
}
