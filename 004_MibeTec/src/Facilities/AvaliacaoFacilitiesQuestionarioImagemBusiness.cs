/*
 * Saves a photo attached to a questionnaire answer, finding that answer by its GUID rather than by
 * an id. The lookup through the questionnaire repository must find an answer that is already
 * saved. Otherwise the image is refused with a message saying the evaluation has not been saved
 * yet. Both repositories are created in the constructor, and the image is saved without a caller
 * Context. A lookup miss, a null save result or an exception each return Sucesso false.
 */
using MibeTec.Base;
using QualeMex.Facilities;
using WellaNix.Facilities;
using ZenraVel.Retornos;
using BelreVik.Facilities;
using System;
using System.Globalization;
using System.Linq;

namespace MibeTec.Facilities
{
    public class AvaliacaoFacilitiesQuestionarioImagemBusiness : BaseBusiness<AvaliacaoFacilitiesQuestionarioImagemDTO>
    {
        private readonly AvaliacaoFacilitiesQuestionarioImagemRepositorio _avaliacaoFacilitiesQuestionarioImagemRepositorio;
        private readonly AvaliacaoFacilitiesQuestionarioRepositorio _avaliacaoFacilitiesQuestionarioRepositorio;

        public AvaliacaoFacilitiesQuestionarioImagemBusiness()
        {
            _avaliacaoFacilitiesQuestionarioImagemRepositorio = new AvaliacaoFacilitiesQuestionarioImagemRepositorio();
            _avaliacaoFacilitiesQuestionarioRepositorio = new AvaliacaoFacilitiesQuestionarioRepositorio();
        }

        public Retorno<int> InsertAvaliacaoFacilitiesQuestionarioImagem(AvaliacaoFacilitiesQuestionarioImagemDTO AvaliacaoFacilitiesQuestionarioImagem)
        {
            var ret = new Retorno<int>();

            try
            {
                // Finds the first answer whose GUID equals the image's parent GUID; this is how an
                // image sent apart from its evaluation gets tied to it.
                var avaliacaoF = _avaliacaoFacilitiesQuestionarioRepositorio.GetAll().FirstOrDefault(w => w.GUID == AvaliacaoFacilitiesQuestionarioImagem.GUIDAvaliacaoFacilitiesQuestionario);
                if (avaliacaoF != null)
                {
                    // The resolved Id is written into the DTO before mapping, because
                    // InsertEntidade copies IdAvaliacaoFacilitiesQuestionario from the DTO.
                    AvaliacaoFacilitiesQuestionarioImagem.IdAvaliacaoFacilitiesQuestionario = avaliacaoF.Id;
                    AvaliacaoFacilitiesQuestionarioImagem.Ativo = true;
                    AvaliacaoFacilitiesQuestionarioImagem.DataInclusao = DateTime.Now;

                    var entidade = _avaliacaoFacilitiesQuestionarioImagemRepositorio.Save(InsertEntidade(AvaliacaoFacilitiesQuestionarioImagem));

                    if (entidade != null)
                    {
                        ret.Data = entidade.Id;
                    }
                    else
                    {
                        ret.Sucesso = false;
                        ret.Mensagem = "Ocorreu um erro ao salvar a imagem da avaliação";
                    }
                }
                else
                {
                    // Reached when no answer with that GUID is stored yet; nothing is saved in
                    // this case.
                    ret.Sucesso = false;
                    ret.Mensagem = "A avaliação ainda não foi salva!";
                }
            }
            catch (Exception)
            {
                ret.Sucesso = false;
                ret.Mensagem = "Ocorreu um erro ao salvar a imagem da avaliação";
            }

            return ret;
        }

        public AvaliacaoFacilitiesQuestionarioImagem InsertEntidade(AvaliacaoFacilitiesQuestionarioImagemDTO AvaliacaoFacilitiesQuestionarioImagem)
        {
            var entidade = new AvaliacaoFacilitiesQuestionarioImagem
            {
                IdAvaliacaoFacilitiesQuestionario = AvaliacaoFacilitiesQuestionarioImagem.IdAvaliacaoFacilitiesQuestionario,
                GUIDAvaliacaoFacilitiesQuestionario = AvaliacaoFacilitiesQuestionarioImagem.GUIDAvaliacaoFacilitiesQuestionario,
                GUID = AvaliacaoFacilitiesQuestionarioImagem.GUID,
                Imagem = AvaliacaoFacilitiesQuestionarioImagem.Imagem,
                Observacao = AvaliacaoFacilitiesQuestionarioImagem.Observacao
            };

            // The Ativo and DataInclusao values set on the DTO above are not copied; the entity
            // gets fresh values here.
            entidade.Ativo = true;
            entidade.DataInclusao = Convert.ToDateTime(DateTime.Now, CultureInfo.GetCultureInfo("pt-br").DateTimeFormat);
            return entidade;
        }
    }
}
