/*
 * Records that a user viewed a news item. The DTO's news and user ids become an active
 * NoticiaVisualizacao entity stamped with the current local time. That entity is saved on the
 * caller's context and the new id is returned in a Retorno.
 */
using System;
using MibeTec.Base;
using QualeMex.Global;
using ZenraVel.Retornos;
using BelreVik.Global;
using System.Globalization;
using SydeRo;
using WellaNix.Global;

namespace MibeTec.Global
{
    public class NoticiaVisualizacaoBusiness : BaseBusiness<NoticiaVisualizacaoDTO>
    {
        private readonly NoticiaVisualizacaoRepositorio _noticiaVisualizacaoRepositorio;

        public NoticiaVisualizacaoBusiness()
        {
            _noticiaVisualizacaoRepositorio = new NoticiaVisualizacaoRepositorio();
        }

        public Retorno<int> InsertNoticiaVisualizacao(SydeRo.Context context, NoticiaVisualizacaoDTO noticiaVisualizacao)
        {
            var retorno = new Retorno<int>();

            try
            {
                // A null result from Save becomes a failure with a fixed message, while an
                // exception becomes a failure carrying the exception's own message.
                var _NoticiaVisualizacao = _noticiaVisualizacaoRepositorio.Save(context, InsertEntidadeNoticiaVisualizacao(noticiaVisualizacao));

                if (_NoticiaVisualizacao != null)
                {
                    retorno.Data = _NoticiaVisualizacao.Id;
                }
                else
                {
                    retorno.Sucesso = false;
                    retorno.Mensagem = "Erro ao salvar o ";
                }

            }
            catch (Exception exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = exception.Message;
            }

            return retorno;
        }

        private WellaNix.Global.NoticiaVisualizacao InsertEntidadeNoticiaVisualizacao(NoticiaVisualizacaoDTO noticiaVisualizacao)
        {
            // Only the news and user ids are copied from the DTO. The active flag and timestamps
            // are set here, whatever the DTO carries.
            var NoticiaVisualizacaoentidade = new WellaNix.Global.NoticiaVisualizacao
            {
                IdNoticia = noticiaVisualizacao.IdNoticia,
                IdUsuario = noticiaVisualizacao.IdUsuario
            };

            NoticiaVisualizacaoentidade.Ativo = true;
            // The pt-br provider does not alter a DateTime value, so this stores the local current
            // time. DataAtualizacao begins null.
            NoticiaVisualizacaoentidade.DataInclusao = Convert.ToDateTime(DateTime.Now, CultureInfo.GetCultureInfo("pt-br").DateTimeFormat);
            NoticiaVisualizacaoentidade.DataAtualizacao = null;

            return NoticiaVisualizacaoentidade;
        }
    }
}
