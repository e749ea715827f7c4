/*
 * Records that a user liked a news item. InsertNoticiaLike turns the DTO into an active
 * NoticiaLike entity stamped with the current time, saves it on the caller's context, and returns
 * the new id in a Retorno.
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
    public class NoticiaLikeBusiness : BaseBusiness<NoticiaLikeDTO>
    {
        private readonly NoticiaLikeRepositorio _noticiaLikeRepositorio;

        public NoticiaLikeBusiness()
        {
            _noticiaLikeRepositorio = new NoticiaLikeRepositorio();
        }

        public Retorno<int> InsertNoticiaLike(SydeRo.Context context, NoticiaLikeDTO noticiaLike)
        {
            var retorno = new Retorno<int>();

            try
            {
                // A null result from Save is reported as a failure. A thrown exception passes back
                // its own message instead of a fixed text.
                var _NoticiaLike = _noticiaLikeRepositorio.Save(context, InsertEntidadeNoticiaLike(noticiaLike));

                if (_NoticiaLike != null)
                {
                    retorno.Data = _NoticiaLike.Id;
                }
                else
                {
                    retorno.Sucesso = false;
                    retorno.Mensagem = "Erro ao salvar o like";
                }

            }
            catch (Exception exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = exception.Message;
            }

            return retorno;
        }

        private WellaNix.Global.NoticiaLike InsertEntidadeNoticiaLike(NoticiaLikeDTO noticiaLike)
        {
            var NoticiaLikeentidade = new WellaNix.Global.NoticiaLike
            {
                IdNoticia = noticiaLike.IdNoticia,
                IdUsuario = noticiaLike.IdUsuario
            };

            NoticiaLikeentidade.Ativo = true;
            // Passing a DateTime through Convert with the pt-br provider leaves its value
            // unchanged, so this is the local current time. DataAtualizacao starts null.
            NoticiaLikeentidade.DataInclusao = Convert.ToDateTime(DateTime.Now, CultureInfo.GetCultureInfo("pt-br").DateTimeFormat);
            NoticiaLikeentidade.DataAtualizacao = null;

            return NoticiaLikeentidade;
        }
    }
}
