/*
 * Creates and updates the status row of an evaluation. InsertAvaliacaoStatus builds a new entity
 * through InsertEntidade and saves it through the repository. UpdateAvaliacaoStatus edits the
 * first matching row in the caller's Context and saves it. Both report failure through a
 * Retorno<int> with a fixed message instead of throwing, so callers must check Sucesso.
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
using System;
using System.Linq;

namespace MibeTec.Avaliacoes
{
    public class AvaliacaoStatusBusiness : BaseBusiness<AvaliacaoStatusDTO>
    {

        private readonly AvaliacaoStatusRepositorio _avaliacaoStatusRepositorio;
        public AvaliacaoStatusBusiness()
        {
            _avaliacaoStatusRepositorio = new AvaliacaoStatusRepositorio();
        }

        public Retorno<int> InsertAvaliacaoStatus(Context context, AvaliacaoStatusDTO avaliacaoStatus, int idAvaliacao)
        {
            var retorno = new Retorno<int>();
            try
            {
                // The entity is saved through the caller's Context, so it joins any transaction
                // the caller opened. A null result counts as a failed save, and Data keeps its
                // default.
                var novo = _avaliacaoStatusRepositorio.Save(context, InsertEntidade(avaliacaoStatus, idAvaliacao));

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

        public AvaliacaoStatus InsertEntidade(AvaliacaoStatusDTO avaliacaoStatus, int idAvaliacao)
        {
            // Assessor, email text and evaluation date start empty; UpdateAvaliacaoStatus is what
            // sets them later.
            var Entidade = new AvaliacaoStatus
            {
                IdAvaliacao = idAvaliacao,
                IdAvaliado = avaliacaoStatus.IdAvaliado,
                IdAvaliador = null,
                IdTipoStatusAvaliacao = avaliacaoStatus.IdTipoStatusAvaliacao,
                DescricaoEmail = null,
                DataAvaliacao = null,
                
            };

            Entidade.Ativo = true;
            // The pt-br format provider does not change a DateTime value, so this stores
            // DateTime.Now in local time.
            Entidade.DataInclusao = Convert.ToDateTime(DateTime.Now, System.Globalization.CultureInfo.CreateSpecificCulture("pt-br").DateTimeFormat);
            return Entidade;
        }

        public Retorno<int> UpdateAvaliacaoStatus(Context context, AvaliacaoStatusDTO avaliacaoStatus)
        {
            Retorno<int> retorno = new Retorno<int>();
            try
            {
                // Only the first status row for the evaluation is edited. If none exists, nothing
                // is saved and no error flag is set on the Retorno.
                var aStatus = context.AvaliacaoStatus.FirstOrDefault(w => w.IdAvaliacao == avaliacaoStatus.IdAvaliacao);
                if (aStatus != null)
                {
                    // A null IdAvaliador or a zero IdTipoStatusAvaliacao keeps the stored value.
                    // DescricaoEmail has no such guard and is always overwritten, even with null.
                    // Example: a DTO with IdAvaliador 7 and type 0 sets the assessor to 7, keeps
                    // the type and replaces the email text.
                    if (avaliacaoStatus.IdAvaliador.HasValue)
                        aStatus.IdAvaliador = avaliacaoStatus.IdAvaliador.Value;


                    if( avaliacaoStatus.IdTipoStatusAvaliacao != 0)
                        aStatus.IdTipoStatusAvaliacao = avaliacaoStatus.IdTipoStatusAvaliacao;

                    aStatus.DescricaoEmail = avaliacaoStatus.DescricaoEmail;
                    // DataAvaliacao is stamped only when the incoming type is 1; any other type
                    // keeps the earlier date.
                    if(avaliacaoStatus.IdTipoStatusAvaliacao == 1)
                        aStatus.DataAvaliacao = Convert.ToDateTime(DateTime.Now, System.Globalization.CultureInfo.CreateSpecificCulture("pt-br").DateTimeFormat);

                    aStatus.DataAtualizacao = Convert.ToDateTime(DateTime.Now, System.Globalization.CultureInfo.CreateSpecificCulture("pt-br").DateTimeFormat);

                    context.SaveChanges();
                }                
            }
            catch (Exception ex)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Erro ao Salvar Avaliação";
            }

            return retorno;
        }


    }
}
