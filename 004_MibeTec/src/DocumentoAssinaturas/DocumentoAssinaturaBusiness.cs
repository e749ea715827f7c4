/*
 * Wraps the signature-document repository and data context in methods that return Retorno results
 * instead of throwing. The read methods pass their filters straight to the repository and turn any
 * exception into Sucesso false with a fixed message, leaving Data unset. The write methods each
 * open their own Context. AssinaDocumento and the update branch of InsertUpdateDocumentoAssinatura
 * change the tracked row and call SaveChanges. Inserts build a new entity in InsertEntidade and
 * hand it to the repository's Save with that same context. No state is shared between calls apart
 * from the repository created in the constructor.
 */
using SydeRo;
using QualeMex.DocumentoAssinaturas;
using WellaNix.DocumentoAssinaturas;
using ZenraVel.Retornos;
using BelreVik.DocumentoAssinaturas;
using System;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Collections.Generic;

namespace MibeTec.DocumentoAssinaturas
{
    public class DocumentoAssinaturaBusiness : Base.BaseBusiness<DocumentoAssinaturaDTO>
    {
        /// <summary>
        /// One repository per business object, built in the constructor and reused by every select,
        /// by the insert path and by AtivarDesativar.
        /// </summary>
        private readonly DocumentoAssinaturaRepositorio _documentoAssinaturaRepositorio;

        public DocumentoAssinaturaBusiness()
        {
            _documentoAssinaturaRepositorio = new DocumentoAssinaturaRepositorio();
        }
        /// <summary>
        /// Returns the repository's DataSet for the given company, user, status and search text.
        /// Any exception becomes Sucesso false with a fixed message and no Data.
        /// </summary>
        public Retorno<DataSet> SelectDocumentoAssinatura(int IdEmpresa, int IdUsuario, bool Status, string CampoBusca)
        {

            Retorno<DataSet> retorno = new Retorno<DataSet>();

            try
            {
                retorno.Data = _documentoAssinaturaRepositorio.SelectDocumentoAssinatura(IdEmpresa, IdUsuario, Status, CampoBusca);
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar Diretoria!";
            }

            return retorno;
        }

        /// <summary>
        /// Wraps the repository's extraction query in the same way as SelectDocumentoAssinatura,
        /// with the same failure message.
        /// </summary>
        public Retorno<DataSet> SelectDocumentoAssinaturaExtrair(int IdEmpresa, int IdUsuario, bool Status, string CampoBusca)
        {

            Retorno<DataSet> retorno = new Retorno<DataSet>();

            try
            {
                retorno.Data = _documentoAssinaturaRepositorio.SelectDocumentoAssinaturaExtrair(IdEmpresa, IdUsuario, Status, CampoBusca);
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar Diretoria!";
            }

            return retorno;
        }

        /// <summary>
        /// caminho is passed to the repository unchanged along with the Id; an exception leaves
        /// Data unset.
        /// </summary>
        public Retorno<DocumentoAssinaturaDTO> SelectDocumentoAssinaturaPorId(Int32 Id, string caminho)
        {
            Retorno<DocumentoAssinaturaDTO> retorno = new Retorno<DocumentoAssinaturaDTO>();

            try
            {
                retorno.Data = _documentoAssinaturaRepositorio.SelectDocumentoAssinaturaPorId(Id, caminho);
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao carregar!";
            }

            return retorno;
        }

        /// <summary>
        /// Filters by company, user and document type in the repository; this method adds only the
        /// error wrapping.
        /// </summary>
        public Retorno<List<DocumentoAssinaturaDTO>> SelectDocumentoAssinaturaPorUsuario(Int32 IdEmpresa, Int32 IdUsuario, Int32 IdTipoDocumentoAssinatura, string caminho)
        {
            Retorno<List<DocumentoAssinaturaDTO>> retorno = new Retorno<List<DocumentoAssinaturaDTO>>();

            try
            {
                retorno.Data = _documentoAssinaturaRepositorio.SelectDocumentoAssinaturaPorUsuario(IdEmpresa, IdUsuario, IdTipoDocumentoAssinatura, caminho);
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao carregar!";
            }

            return retorno;
        }

        /// <summary>
        /// The month/year list comes straight from the repository, which gets no filters.
        /// </summary>
        public Retorno<List<QualeMex.Global.MesesAnoDTO>> SelectMesesAno()
        {
            Retorno<List<QualeMex.Global.MesesAnoDTO>> retorno = new Retorno<List<QualeMex.Global.MesesAnoDTO>>();

            try
            {
                retorno.Data = _documentoAssinaturaRepositorio.SelectMesesAno();
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao carregar!";
            }

            return retorno;
        }

        /// <summary>
        /// Records a signature on an existing row. URL, signature, status and GUID come from the
        /// DTO, while both dates are stamped here with the current time.
        /// </summary>
        public Retorno<DocumentoAssinaturaDTO> AssinaDocumento(DocumentoAssinaturaDTO DocumentoAssinatura)
        {
            Retorno<DocumentoAssinaturaDTO> retorno = new Retorno<DocumentoAssinaturaDTO>();

            using (Context context = new Context())
            {
                try
                {
                    // The row is looked up by the DTO's Id. When none matches, the next assignment
                    // throws, the catch reports the signing error, and nothing is saved.
                    var documentoAssinatura = context.DocumentoAssinaturas.FirstOrDefault(x => x.Id == DocumentoAssinatura.Id);

                    documentoAssinatura.URLDocumento = DocumentoAssinatura.URLDocumento;
                    documentoAssinatura.Assinatura = DocumentoAssinatura.Assinatura;
                    documentoAssinatura.IdStatusDocumentoAssinatura = DocumentoAssinatura.IdStatusDocumentoAssinatura;
                    documentoAssinatura.GUID = DocumentoAssinatura.GUID;
                    // Convert.ToDateTime on a DateTime yields that same value, so both stamps are
                    // the local DateTime.Now; the culture only matters for string input.
                    documentoAssinatura.DataAssinatura = Convert.ToDateTime(DateTime.Now, CultureInfo.GetCultureInfo("pt-br").DateTimeFormat);
                    documentoAssinatura.DataAtualizacao = Convert.ToDateTime(DateTime.Now, CultureInfo.GetCultureInfo("pt-br").DateTimeFormat);
                    // All assignments must come before SaveChanges, because anything changed after
                    // it is discarded when the context is disposed.
                    context.SaveChanges();

                    retorno.Sucesso = true;
                    // Data is the caller's DTO, not the saved row, so it does not carry the
                    // DataAssinatura and DataAtualizacao stamped above.
                    retorno.Data = DocumentoAssinatura;
                    retorno.Mensagem = "Documento assinado com sucesso!";
                }
                catch (Exception)
                {
                    retorno.Sucesso = false;
                    retorno.Mensagem = "Ocorreu um erro ao assinar o documento!";
                }
            }
            return retorno;
        }

        /// <summary>
        /// Chooses update or insert from the DTO's Id: a positive Id updates that row, and zero or
        /// a negative Id inserts a new one. For example, Id 15 edits row 15 and returns 15, while
        /// Id 0 saves a new entity and returns the Id of the entity Save hands back.
        /// </summary>
        public Retorno<int> InsertUpdateDocumentoAssinatura(DocumentoAssinaturaDTO DocumentoAssinatura)
        {
            Retorno<int> retorno = new Retorno<int>();

            using (Context context = new Context())
            {
                try
                {
                    // The lookup runs for both branches but its result is used only when updating.
                    // If a positive Id has no row, the update branch throws into the catch.
                    var documentoAssinatura = context.DocumentoAssinaturas.FirstOrDefault(x => x.Id == DocumentoAssinatura.Id);
                    if (DocumentoAssinatura.Id > 0)
                    {
                        documentoAssinatura.Id = DocumentoAssinatura.Id;
                        // Only name, document type and URL are updated; status, signature and
                        // reference month and year stay as stored.
                        documentoAssinatura.Nome = DocumentoAssinatura.Nome;
                        documentoAssinatura.IdTipoDocumentoAssinatura = DocumentoAssinatura.IdTipoDocumentoAssinatura;
                        documentoAssinatura.URLDocumento = DocumentoAssinatura.URLDocumento;
                        documentoAssinatura.DataAtualizacao = Convert.ToDateTime(DateTime.Now, CultureInfo.GetCultureInfo("pt-br").DateTimeFormat);
                        context.SaveChanges();

                        retorno.Sucesso = true;
                        retorno.Data = DocumentoAssinatura.Id;
                        retorno.Mensagem = "Documento alterado com sucesso!";
                    }
                    else
                    {
                        // Save receives this method's context, so the insert goes through the
                        // context created and disposed here.
                        WellaNix.DocumentoAssinaturas.DocumentoAssinatura teste = _documentoAssinaturaRepositorio.Save(context, InsertEntidade(DocumentoAssinatura));

                        retorno.Data = teste.Id;
                        retorno.Sucesso = true;
                        retorno.Mensagem = "Documento incluído com sucesso!";
                    }
                }
                catch (Exception)
                {
                    retorno.Sucesso = false;
                    retorno.Mensagem = "Ocorreu um erro ao incluir o documento!";
                }
            }
            return retorno;
        }

        /// <summary>
        /// Maps the DTO onto a new entity ready for insertion; it does not save anything.
        /// </summary>
        private WellaNix.DocumentoAssinaturas.DocumentoAssinatura InsertEntidade(DocumentoAssinaturaDTO documentoAssinatura)
        {
            // Every new record starts with status 9700, whatever IdStatusDocumentoAssinatura the
            // DTO holds. Signature, GUID, DataAssinatura and reference month and year are copied
            // as given.
            WellaNix.DocumentoAssinaturas.DocumentoAssinatura documentoAssinaturaInserir = new WellaNix.DocumentoAssinaturas.DocumentoAssinatura
            {
                Nome = documentoAssinatura.Nome,
                IdTipoDocumentoAssinatura = documentoAssinatura.IdTipoDocumentoAssinatura,
                URLDocumento = documentoAssinatura.URLDocumento,
                IdEmpresa = documentoAssinatura.IdEmpresa,
                IdUsuario = documentoAssinatura.IdUsuario,
                IdUsuarioInclusao = documentoAssinatura.IdUsuarioInclusao,
                IdStatusDocumentoAssinatura = 9700,
                Assinatura = documentoAssinatura.Assinatura,
                DataAssinatura = documentoAssinatura.DataAssinatura,
                GUID = documentoAssinatura.GUID,
                MesReferencia = documentoAssinatura.MesReferencia,
                AnoReferencia = documentoAssinatura.AnoReferencia
            };

            // New rows are always active, with the inclusion date stamped at build time.
            documentoAssinaturaInserir.Ativo = true;
            documentoAssinaturaInserir.DataInclusao = Convert.ToDateTime(DateTime.Now, CultureInfo.GetCultureInfo("pt-br").DateTimeFormat);

            return documentoAssinaturaInserir;
        }

        /// <summary>
        /// Delegates the toggle to the repository. Only a thrown exception sets Sucesso false;
        /// success sets just the message.
        /// </summary>
        public Retorno AtivarDesativar(int Id)
        {
            Retorno retorno = new Retorno();

            try
            {
                _documentoAssinaturaRepositorio.AtivarDesativar(Id);
                retorno.Mensagem = "Documento foi alterado com sucesso";
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Erro ao alterar o Documento!";
            }

            return retorno;
        }
    }
}
