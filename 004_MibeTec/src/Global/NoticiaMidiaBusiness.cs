/*
 * Links media to news items and deactivates such links. InsertNoticiaMidia builds an active
 * NoticiaMidia entity from the two ids and saves it on the caller's context. DesativarNoticiaMidia
 * hands the news and media ids to the repository on the context it is given. Both report their
 * outcome through a Retorno rather than throwing.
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
    public class NoticiaMidiaBusiness : BaseBusiness<NoticiaMidiaDTO>
    {
        private readonly NoticiaMidiaRepositorio _noticiaMidiaRepositorio;

        public NoticiaMidiaBusiness()
        {
            _noticiaMidiaRepositorio = new NoticiaMidiaRepositorio();
        }

        public Retorno<int> InsertNoticiaMidia(SydeRo.Context context, NoticiaMidiaDTO noticiaMidia)
        {
            var retorno = new Retorno<int>();

            try
            {
                // Save returning null counts as a failure, and an exception's message is returned
                // as is.
                var _NoticiaMidia = _noticiaMidiaRepositorio.Save(context, InsertEntidadeNoticiaMidia(noticiaMidia));

                if (_NoticiaMidia != null)
                {
                    retorno.Data = _NoticiaMidia.Id;
                }
                else
                {
                    retorno.Sucesso = false;
                    retorno.Mensagem = "Erro ao Salvar NoticiaMidia";
                }

            }
            catch (Exception exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = exception.Message;
            }

            return retorno;
        }

        private WellaNix.Global.NoticiaMidia InsertEntidadeNoticiaMidia(NoticiaMidiaDTO noticiaMidia)
        {
            var NoticiaMidiaentidade = new WellaNix.Global.NoticiaMidia
            {
                IdNoticia = noticiaMidia.IdNoticia,
                IdMidia = noticiaMidia.IdMidia
            };

            NoticiaMidiaentidade.Ativo = true;
            // This is the local clock time, since the pt-br provider has no effect on a value that
            // is already a DateTime.
            NoticiaMidiaentidade.DataInclusao = Convert.ToDateTime(DateTime.Now, CultureInfo.GetCultureInfo("pt-br").DateTimeFormat);
            NoticiaMidiaentidade.DataAtualizacao = null;

            return NoticiaMidiaentidade;
        }

        public Retorno DesativarNoticiaMidia(SydeRo.Context context, int IdNoticia, int IdMidia)
        {
            var retorno = new Retorno();

            try
            {
                // Because it receives the caller's context, this can run inside a transaction the
                // caller opened, as ProcessoDesativarNoticiaMidia does.
                _noticiaMidiaRepositorio.DesativarNoticiaMidia(context, IdNoticia, IdMidia);
                retorno.Mensagem = "O mídia desativado com sucesso";
            }
            catch (Exception e)
            {
                // The error is logged with no user id before the fixed message replaces it. The
                // original exception details therefore survive only in that log.
                new Erros.ErroBusiness().IncluirErro(null, e.StackTrace, e.Message);

                retorno.Sucesso = false;
                retorno.Mensagem = "Erro ao desativar a mídia!";
            }

            return retorno;
        }
    }
}
