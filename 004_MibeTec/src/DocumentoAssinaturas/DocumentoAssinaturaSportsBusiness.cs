/*
 * Business layer for sports signature documents, following the same pattern as the general
 * signature documents but working on the DocumentoAssinaturaSports set. The two selects hand their
 * filters to a repository created in the constructor. They convert any exception into Sucesso
 * false with a fixed message. AssinaDocumento opens its own Context, writes the signature data
 * onto the stored row and saves it.
 */
using SydeRo;
using QualeMex.DocumentoAssinaturas;
using WellaNix.DocumentoAssinaturas;
using ZenraVel.Retornos;
using BelreVik.DocumentoAssinaturas;
using System;
using System.Globalization;
using System.Linq;
using System.Collections.Generic;

namespace MibeTec.DocumentoAssinaturas
{
    public class DocumentoAssinaturaSportsBusiness : Base.BaseBusiness<DocumentoAssinaturaSportsDTO>
    {
        /// <summary>
        /// Created once in the constructor and used by both select methods; AssinaDocumento goes
        /// through a Context instead.
        /// </summary>
        private readonly DocumentoAssinaturaSportsRepositorio _documentoAssinaturaSportsRepositorio;

        public DocumentoAssinaturaSportsBusiness()
        {
            _documentoAssinaturaSportsRepositorio = new DocumentoAssinaturaSportsRepositorio();
        }

        /// <summary>
        /// Lists documents for a student and responsible within the DataInicio to DataTermino
        /// range, by company and document type. The range and caminho reach the repository
        /// unchanged.
        /// </summary>
        public Retorno<List<DocumentoAssinaturaSportsDTO>> SelectDocumentoAssinaturaPorAluno(Int32 IdEmpresa, Int32 IdResponsavel, Int32 IdTipoDocumentoAssinatura, Int32 IdAluno, DateTime DataInicio, DateTime DataTermino, string caminho)
        {
            Retorno<List<DocumentoAssinaturaSportsDTO>> retorno = new Retorno<List<DocumentoAssinaturaSportsDTO>>();

            try
            {
                retorno.Data = _documentoAssinaturaSportsRepositorio.SelectDocumentoAssinaturaPorAluno(IdEmpresa, IdResponsavel, IdTipoDocumentoAssinatura, IdAluno, DataInicio, DataTermino, caminho);
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao carregar!";
            }

            return retorno;
        }

        /// <summary>
        /// caminho goes to the repository together with the Id; an exception leaves Data unset.
        /// </summary>
        public Retorno<DocumentoAssinaturaSportsDTO> SelectDocumentoAssinaturaSportsPorId(Int32 Id, string caminho)
        {
            Retorno<DocumentoAssinaturaSportsDTO> retorno = new Retorno<DocumentoAssinaturaSportsDTO>();

            try
            {
                retorno.Data = _documentoAssinaturaSportsRepositorio.SelectDocumentoAssinaturaSportsPorId(Id, caminho);
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao carregar!";
            }

            return retorno;
        }

        /// <summary>
        /// Stores URL, signature, status and GUID from the DTO on the matching row and stamps both
        /// dates with the current local time.
        /// </summary>
        public Retorno<DocumentoAssinaturaSportsDTO> AssinaDocumento(DocumentoAssinaturaSportsDTO DocumentoAssinatura)
        {
            Retorno<DocumentoAssinaturaSportsDTO> retorno = new Retorno<DocumentoAssinaturaSportsDTO>();

            using (Context context = new Context())
            {
                try
                {
                    // If no row matches the Id, the following assignment throws, so the catch
                    // returns the signing error and nothing is saved.
                    var documentoAssinatura = context.DocumentoAssinaturaSports.FirstOrDefault(x => x.Id == DocumentoAssinatura.Id);

                    documentoAssinatura.URLDocumento = DocumentoAssinatura.URLDocumento;
                    documentoAssinatura.Assinatura = DocumentoAssinatura.Assinatura;
                    documentoAssinatura.IdStatusDocumentoAssinatura = DocumentoAssinatura.IdStatusDocumentoAssinatura;
                    documentoAssinatura.GUID = DocumentoAssinatura.GUID;
                    documentoAssinatura.DataAssinatura = Convert.ToDateTime(DateTime.Now, CultureInfo.GetCultureInfo("pt-br").DateTimeFormat);
                    documentoAssinatura.DataAtualizacao = Convert.ToDateTime(DateTime.Now, CultureInfo.GetCultureInfo("pt-br").DateTimeFormat);
                    context.SaveChanges();

                    retorno.Sucesso = true;
                    // Returns the caller's DTO, which does not carry the dates set on the entity.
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
    }
}
