/*
 * Business layer for news items (Noticia) and their links to clients (NoticiaCliente). Reads go
 * through NoticiaRepositorio and return a Retorno carrying either the data or Sucesso false with a
 * message; only SelectNoticia and AtivarDesativarNoticiaCliente also log the exception through
 * ErroBusiness. The insert and alter methods take the caller's Context, so a caller can save a
 * news item and then its client links in one unit of work. InsertNoticiaCadastro yields the new
 * id, which InsertNoticiaCliente or InsertNoticiaClienteUnico then attach clients to.
 * VerificaUpdateNoticiaCliente tells whether a link still needs creating.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AutoMapper;
using WellaNix.Global;
using ZenraVel.Retornos;
using Syncfusion.DocIO;
using Syncfusion.DocIO.DLS;
using Syncfusion.DocToPDFConverter;
using Syncfusion.Pdf.Graphics;
using System.Globalization;
using Syncfusion.Pdf;
using System.Web;
using SydeRo;
using BelreVik.Global;
using MibeTec.Base;
using QualeMex.Global;
using MibeTec.Erros;
using System.Data;

namespace MibeTec.Global
{
    public class NoticiaBusiness : BaseBusiness<NoticiaDTO>
    {
        /// <summary>
        /// Both repositories are created per instance: news rows go through the first, client-link
        /// rows through the second.
        /// </summary>
        private readonly NoticiaRepositorio _noticiaRepositorio;
        private readonly NoticiaClienteRepositorio _noticiaClienteRepositorio;

        public NoticiaBusiness()
        {
            _noticiaRepositorio = new NoticiaRepositorio();
            _noticiaClienteRepositorio = new NoticiaClienteRepositorio();
        }

        /// <summary>
        /// Exceptions here are swallowed without logging, leaving Data unset and only the fixed
        /// message.
        /// </summary>
        public Retorno<List<NoticiaDTO>> SelectNoticiaWeb(int IdEmpresa, string CampoBusca)
        {
            var retorno = new Retorno<List<NoticiaDTO>>();

            try
            {
                retorno.Data = _noticiaRepositorio.SelectNoticiaWeb(IdEmpresa, CampoBusca);
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao carregar as notícias!";
            }

            return retorno;
        }

        public Retorno<List<NoticiaDTO>> SelectNoticia(int IdEmpresa, int IdUsuario, string CaminhoArquivo)
        {
            var retorno = new Retorno<List<NoticiaDTO>>();

            try
            {
                retorno.Data = _noticiaRepositorio.SelectNoticia(IdEmpresa, IdUsuario, CaminhoArquivo);
            }
            catch (Exception ex)
            {
                // No user id is attributed; the company id is appended to the message instead to
                // identify the failing load.
                new ErroBusiness().IncluirErro(null, ex.StackTrace, ex.Message + " - IdEmpresa: " + IdEmpresa);
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao carregar as notícias!";
            }

            return retorno;
        }

        public Retorno<DataSet> SelectCadastroNoticia(int IdEmpresa, bool Status, string CampoBusca)
        {
            var retorno = new Retorno<DataSet>();
            try
            {
                retorno.Data = _noticiaRepositorio.SelectCadastroNoticia(IdEmpresa, Status, CampoBusca);
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar Noticia!";
            }
            return retorno;
        }

        public Retorno AtivarDesativarNoticia(int idNoticia)
        {
            var retorno = new Retorno();
            try
            {
                _noticiaRepositorio.AtivarDesativarNoticia(idNoticia);
                retorno.Mensagem = "O Noticia foi alterado com sucesso";
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Erro ao alterar o Noticia!";
            }
            return retorno;
        }

        /// <summary>
        /// Saves with the caller's context and returns the new row's id, for use as idNoticia when
        /// linking clients. A null save result is reported as failure, and an exception's own
        /// message is passed back unchanged.
        /// </summary>
        public Retorno<int> InsertNoticiaCadastro(Context context, NoticiaCadastroDTO Noticia)
        {
            var retorno = new Retorno<int>();
            try
            {
                var data = _noticiaRepositorio.Save(context, InsertEntidadeNoticia(Noticia));
                if (data != null)
                {
                    retorno.Data = data.Id;
                }
                else
                {
                    retorno.Sucesso = false;
                    retorno.Mensagem = "Erro ao Salvar Noticia";
                }

            }
            catch (Exception ex)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = ex.Message;
            }
            return retorno;
        }

        private Noticia InsertEntidadeNoticia(NoticiaCadastroDTO noticia)
        {
            var data = new Noticia();
            data.Titulo = noticia.Titulo;
            data.Descricao = noticia.Descricao;
            data.IdMidia = noticia.IdMidia;
            data.IdEmpresa = noticia.IdEmpresa;
            data.IdUsuario = noticia.IdUsuario;
            // The reference date is converted with the pt-br culture's date format rather than the
            // server's current culture.
            data.DataReferencia = Convert.ToDateTime(noticia.DataReferencia, CultureInfo.GetCultureInfo("pt-br").DateTimeFormat);
            data.Ativo = true;
            data.DataInclusao = Convert.ToDateTime(DateTime.Now, CultureInfo.GetCultureInfo("pt-br").DateTimeFormat);
            // A new item has never been updated, so the update stamp starts null.
            data.DataAtualizacao = null;

            return data;
        }

        public Retorno AlterarNoticia(Context context, NoticiaCadastroDTO NoticiaDTO)
        {
            var retorno = new Retorno();
            try
            {
                _noticiaRepositorio.AlterarNoticia(context, NoticiaDTO);
                retorno.Mensagem = "Noticia alterada com sucesso!";
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Erro ao alterar Noticia!";
            }
            return retorno;
        }

        /// <summary>
        /// Reads the item through the repository, then fills IdCliente with the ids of its active
        /// client links. With no active links, IdCliente keeps what the repository set. A null
        /// result makes the Id check throw, which is reported as not found.
        /// </summary>
        public Retorno<NoticiaCadastroDTO> SelectNoticiaPortal(int IdNoticia, string CaminhoArquivo)
        {
            var retorno = new Retorno<NoticiaCadastroDTO>();
            var context = new Context();
            try
            {
                retorno.Data = _noticiaRepositorio.SelectNoticiaPortal(IdNoticia, CaminhoArquivo);
                // An Id above zero means the repository found an item; otherwise the link lookup
                // is skipped.
                if (retorno.Data.Id > 0)
                {
                    var idCliente = context.NoticiaClientes.Where(w => w.IdNoticia == retorno.Data.Id).Where(w => w.Ativo == true).Select(s => s.IdCliente).ToList();
                    if (idCliente.Count > 0)
                    {
                        retorno.Data.IdCliente = idCliente.ToArray();
                    }
                }
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Nenhum Noticia encontrado!";
            }
            return retorno;
        }

        /// <summary>
        /// Links every non-zero id in Noticia.IdCliente to idNoticia through the caller's context,
        /// skipping zeros. Data ends as the id of the last link saved; for example, IdCliente {4,
        /// 0, 9} saves two links and returns the id of the one for client 9. An empty array or all
        /// zeros saves nothing and leaves retorno as created.
        /// </summary>
        public Retorno<int> InsertNoticiaCliente(Context contexto, NoticiaCadastroDTO Noticia, int idNoticia)
        {
            var retorno = new Retorno<int>();
            try
            {
                foreach (var idCliente in Noticia.IdCliente.ToList())
                {
                    if (idCliente != 0)
                    {
                        var data = _noticiaClienteRepositorio.Save(contexto, InsertEntidadeNoticiaCliente(idCliente, idNoticia));
                        retorno.Data = data.Id;
                        retorno.Sucesso = true;
                        retorno.Mensagem = "Noticia incluído com sucesso!";
                    }
                }
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao incluir a noticia!";
            }
            return retorno;
        }

        /// <summary>
        /// Single-client form of InsertNoticiaCliente, without the zero check.
        /// </summary>
        public Retorno<int> InsertNoticiaClienteUnico(Context contexto, int idCliente, int idNoticia)
        {
            var retorno = new Retorno<int>();
            try
            {
                var data = _noticiaClienteRepositorio.Save(contexto, InsertEntidadeNoticiaCliente(idCliente, idNoticia));
                retorno.Data = data.Id;
                retorno.Sucesso = true;
                retorno.Mensagem = "Noticia incluído com sucesso!";
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao incluir a noticia!";
            }
            return retorno;
        }

        /// <summary>
        /// Every new link starts active, with the current time as its inclusion stamp.
        /// </summary>
        private NoticiaCliente InsertEntidadeNoticiaCliente(int idCliente, int idNoticia)
        {
            var data = new NoticiaCliente();
            data.IdNoticia = idNoticia;
            data.IdCliente = idCliente;
            data.Ativo = true;
            data.DataInclusao = Convert.ToDateTime(DateTime.Now, CultureInfo.GetCultureInfo("pt-br").DateTimeFormat);
            return data;
        }

        /// <summary>
        /// Returns true when no active link between this client and item exists, meaning one may be
        /// inserted; an inactive link does not count. The Context is created just for this one
        /// query.
        /// </summary>
        public bool VerificaUpdateNoticiaCliente(int idCliente,int idNoticia)
        {
            bool statusUpdate = false;
            if (new Context().NoticiaClientes.Where(w => w.IdCliente == idCliente).Where(w => w.IdNoticia == idNoticia).Where(w => w.Ativo == true).FirstOrDefault() == null)
            {
                statusUpdate = true;
            }
            return statusUpdate;
        }

        /// <summary>
        /// Finds active links of the item whose client is not in idCliente and passes each link's
        /// id to AtivarDesativarNoticiaCliente. For example, with active clients {3, 5, 7} and
        /// idCliente {5, 9}, Except leaves {3, 7}, so those two links are passed on and client 9 is
        /// not added here.
        /// </summary>
        private void VerificaStatusNoticiaCliente(int idNoticia, int[] idCliente)
        {
            var context = new Context();

            foreach (var item in context.NoticiaClientes.Where(w => w.IdNoticia == idNoticia).Where(w => w.Ativo == true).Select(s => s.IdCliente).ToList().Except(idCliente).ToList())
            {
                // Looks up the link's own id, since the list above holds client ids.
                var Id = context.NoticiaClientes.Where(w => w.IdCliente == item).Where(w => w.IdNoticia == idNoticia).Where(w => w.Ativo == true).Select(s => s.Id).FirstOrDefault();
                AtivarDesativarNoticiaCliente(Id);
            }
        }

        /// <summary>
        /// Failures are logged without a user id, and the Retorno carries only the fixed message.
        /// </summary>
        public Retorno AtivarDesativarNoticiaCliente(int Id)
        {
            var retorno = new Retorno();
            try
            {
                _noticiaClienteRepositorio.AtivarDesativarNoticiaCliente(Id);
                retorno.Mensagem = "O status da noticia cliente foi alterado com sucesso";
            }
            catch (Exception ex)
            {
                new ErroBusiness().IncluirErro(null, ex.StackTrace, ex.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao alterar o status da noticia cliente!";
            }
            return retorno;
        }
    }
}
