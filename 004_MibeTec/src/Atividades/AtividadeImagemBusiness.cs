/*
 * Stores an activity image by mapping the DTO to an AtividadeImagem entity, saving it through the
 * repository and returning the new Id in a Retorno<int>. On failure it reports the exception's own
 * message rather than a fixed one.
 */
using AutoMapper;
using System;
using MibeTec.Base;
using SydeRo;
using QualeMex.Atividades;
using WellaNix.Atividades;
using ZenraVel.Enums;
using ZenraVel.Retornos;
using BelreVik.Atividades;
using System.Globalization;

namespace MibeTec.Atividades
{
    public class AtividadeImagemBusiness : BaseBusiness<AtividadeImagemDTO>
    {
        private readonly AtividadeImagemRepositorio _atividadeImagemRepositorio;

        public AtividadeImagemBusiness()
        {
            _atividadeImagemRepositorio = new AtividadeImagemRepositorio();
        }

        public Retorno<int> InsertAtividadeImagem(AtividadeImagemDTO atividadeImagem)
        {
            var retorno = new Retorno<int>();

            try
            {
                // These assignments change the caller's DTO, but InsertEntidade sets Ativo and
                // DataInclusao on the entity anyway, so the saved values come from there.
                atividadeImagem.Ativo = true;
                atividadeImagem.DataInclusao = DateTime.Now;


                var result = _atividadeImagemRepositorio.Save(InsertEntidade(atividadeImagem));

                if (result != null)
                {
                    retorno.Data = result.Id;
                }
                else
                {
                    retorno.Sucesso = false;
                    retorno.Mensagem = "Erro ao Salvar Atividade Imagem";
                }
            }
            catch (Exception ex)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = ex.Message;
            }

            return retorno;
        }


        public AtividadeImagem InsertEntidade(AtividadeImagemDTO atividadeImagem)
        {
            var a = new AtividadeImagem()
            {
                GUID = atividadeImagem.GUID,
                GUIDAtividade = atividadeImagem.GUIDAtividade,
                Imagem = atividadeImagem.Imagem,
                Observacao = atividadeImagem.Observacao
            };

            a.Ativo = true;
            a.DataInclusao = Convert.ToDateTime(DateTime.Now, CultureInfo.GetCultureInfo("pt-br").DateTimeFormat);

            // DataRealizacao is a string parsed with pt-br rules, so the day comes before the
            // month. A null or empty string leaves DataAtualizacao null. A string that cannot be
            // parsed throws a FormatException, which InsertAtividadeImagem reports through
            // ex.Message.
            a.DataAtualizacao = !string.IsNullOrEmpty(atividadeImagem.DataRealizacao) ? (DateTime?)Convert.ToDateTime(atividadeImagem.DataRealizacao, CultureInfo.GetCultureInfo("pt-br").DateTimeFormat) : (DateTime?)null;

            return a;
        }

    }
}
