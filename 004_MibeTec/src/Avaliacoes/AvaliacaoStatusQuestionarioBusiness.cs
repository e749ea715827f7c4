/*
 * Records per-questionnaire status notes for an evaluation.
 * InsertUpdateAvaliacaoStatusQuestionario walks the incoming list through the caller's Context.
 * For each questionnaire it either inserts a new row built by InsertEntidade or updates the
 * observation on the stored row. Errors are reported through Retorno<int> with a fixed message
 * rather than thrown.
 */
using AutoMapper;
using Google.Apis.Calendar.v3.Data;
using MibeTec.Base;
using MibeTec.Global;
using SydeRo;
using QualeMex.Avaliacoes;
using WellaNix.Avaliacoes;
using ZenraVel.Retornos;
using BelreVik.Avaliacoes;
using BelreVik.Global;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Policy;

namespace MibeTec.Avaliacoes
{
    public class AvaliacaoStatusQuestionarioBusiness : BaseBusiness<AvaliacaoStatusQuestionarioDTO>
    {
        private readonly AvaliacaoStatusQuestionarioRepositorio _avaliacaoStatusQuestionarioRepositorio;
        public AvaliacaoStatusQuestionarioBusiness()
        {
            _avaliacaoStatusQuestionarioRepositorio = new AvaliacaoStatusQuestionarioRepositorio();
        }

        public Retorno<int> InsertUpdateAvaliacaoStatusQuestionario(Context context, List<AvaliacaoStatusQuestionarioDTO> listaAvaliacaoStatusQuestionario,  int idAvaliacao)
        {
            var retorno = new Retorno<int>();
            try
            {               
                foreach (var avaliacaoStatusQuestionario in listaAvaliacaoStatusQuestionario)
                {
                    // Rows are matched on the pair of evaluation and questionnaire ids; if several
                    // match, only the first is edited.
                    var asq = context.AvaliacaoStatusQuestionario.FirstOrDefault(w => w.IdAvaliacao == idAvaliacao && w.IdQuestionario == avaliacaoStatusQuestionario.IdQuestionario);
                    if (asq == null)
                    {
                        // The DTO's IdAvaliacao is replaced before mapping, so the new row belongs
                        // to idAvaliacao.
                        avaliacaoStatusQuestionario.IdAvaliacao = idAvaliacao;
                        var novo = _avaliacaoStatusQuestionarioRepositorio.Save(context, InsertEntidade(avaliacaoStatusQuestionario));

                        // Data holds the Id of the last inserted row. Updates do not touch it, so
                        // a list made only of stored questionnaires leaves Data at its default.
                        if (novo != null)
                            retorno.Data = novo.Id;                      
                        else
                        {
                            retorno.Sucesso = false;
                            retorno.Mensagem = "Erro ao Salvar Avaliação";                             
                        }                        
                    }
                    else
                    {
                        // For a stored row, only Observacao and DataAtualizacao change, and each
                        // update is saved at once.
                        asq.Observacao = avaliacaoStatusQuestionario.Observacao;
                        asq.DataAtualizacao = Convert.ToDateTime(DateTime.Now, System.Globalization.CultureInfo.CreateSpecificCulture("pt-br").DateTimeFormat);
                        context.SaveChanges();
                    }
                }
                
            }
            catch (Exception e)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Erro ao Salvar Avaliação";
            }

            return retorno;
        }
        public AvaliacaoStatusQuestionario InsertEntidade(AvaliacaoStatusQuestionarioDTO AvaliacaoStatusQuestionario)
        {
            var Entidade = new AvaliacaoStatusQuestionario
            {
                IdAvaliacao = AvaliacaoStatusQuestionario.IdAvaliacao,
                IdQuestionario = AvaliacaoStatusQuestionario.IdQuestionario,
                Observacao = AvaliacaoStatusQuestionario.Observacao,

            };

            // Inserted rows start active, with the local current time as inclusion date.
            Entidade.Ativo = true;
            Entidade.DataInclusao = Convert.ToDateTime(DateTime.Now, System.Globalization.CultureInfo.CreateSpecificCulture("pt-br").DateTimeFormat);
            return Entidade;
        }


    }
}
