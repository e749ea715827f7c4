/*
 * Stores which contacts are attached to an evaluation's status emails. InsertAvaliacaoStatusEmail
 * saves one link. InsertUpdateAvaliacaoStatusEmail replaces the whole set for an evaluation: it
 * deletes every stored row and then inserts the given list. Both build entities through
 * InsertEntidade and report errors through Retorno<int> instead of throwing.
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
using System.Data.Entity;
using System.Linq;
using System.Security.Policy;

namespace MibeTec.Avaliacoes
{
    public class AvaliacaoStatusEmailBusiness : BaseBusiness<AvaliacaoStatusEmailDTO>
    {
        private readonly AvaliacaoStatusEmailRepositorio _avaliacaoStatusEmailRepositorio;
        public AvaliacaoStatusEmailBusiness()
        {
            _avaliacaoStatusEmailRepositorio = new AvaliacaoStatusEmailRepositorio();
        }

        public Retorno<int> InsertAvaliacaoStatusEmail(Context context, AvaliacaoStatusEmailDTO AvaliacaoStatusEmail)
        {
            var retorno = new Retorno<int>();
            try
            {
                var novo = _avaliacaoStatusEmailRepositorio.Save(context, InsertEntidade(AvaliacaoStatusEmail));

                if (novo != null)
                    retorno.Data = novo.Id;
                else
                {
                    retorno.Sucesso = false;
                    retorno.Mensagem = "Erro ao Salvar Avaliação";
                }

            }
            catch (Exception e)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Erro ao Salvar Avaliação";
            }

            return retorno;
        }

        public Retorno<int> InsertUpdateAvaliacaoStatusEmail(Context context, List<AvaliacaoStatusEmailDTO> listaAvaliacaoStatusEmail, int idAvaliacao)
        {
            var retorno = new Retorno<int>();
            try
            {
                // Every row already stored for the evaluation is removed first, and each deletion
                // is saved at once. With an empty incoming list, the evaluation ends up with no
                // contacts.
                foreach (var avaliacaoStatusEmail in context.AvaliacaoStatusEmail.Where(w => w.IdAvaliacao == idAvaliacao).ToList())
                {
                    // The row is looked up again by Id and marked Deleted through its Context
                    // entry, so SaveChanges issues the delete.
                    var aStatusEmail = context.AvaliacaoStatusEmail.FirstOrDefault(f => f.Id == avaliacaoStatusEmail.Id);
                    context.Entry(aStatusEmail).State = EntityState.Deleted;
                    context.SaveChanges();
                }

                foreach (var avaliacaoStatusEmail in listaAvaliacaoStatusEmail)
                {
                    // The caller's DTO is overwritten with idAvaliacao, so each new row belongs to
                    // this evaluation whatever the DTO carried.
                    avaliacaoStatusEmail.IdAvaliacao = idAvaliacao;
                    var asq = _avaliacaoStatusEmailRepositorio.Save(context, InsertEntidade(avaliacaoStatusEmail));
                    // A failed save does not stop the loop. Sucesso stays false once set, and Data
                    // ends as the Id of the last row saved. Example: three contacts saved with Ids
                    // 10, 11 and 12 give Data 12.
                    if (asq != null)
                        retorno.Data = asq.Id;
                    else
                    {
                        retorno.Sucesso = false;
                        retorno.Mensagem = "Erro ao Salvar Avaliação";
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
        public AvaliacaoStatusEmail InsertEntidade(AvaliacaoStatusEmailDTO avaliacaoStatusEmail)
        {
            var Entidade = new AvaliacaoStatusEmail
            {
                IdAvaliacao = avaliacaoStatusEmail.IdAvaliacao,
                IdContato = avaliacaoStatusEmail.IdContato,
            };

            // New rows start active, with the local current time as their inclusion date.
            Entidade.Ativo = true;
            Entidade.DataInclusao = Convert.ToDateTime(DateTime.Now, System.Globalization.CultureInfo.CreateSpecificCulture("pt-br").DateTimeFormat);
            return Entidade;
        }
        
    }
}
