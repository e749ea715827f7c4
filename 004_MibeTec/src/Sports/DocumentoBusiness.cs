/*
 * Reads and toggles documento records and the rows that attach them to funcionarios, alunos and
 * responsaveis, and inserts new documentos. Each public method wraps one repository call in a
 * try/catch and maps entities to DTOs with AutoMapper's DynamicMap. Each returns a Retorno whose
 * failure Mensagem is the txtOcorreuErro term for the given user and company. The toggle methods
 * first read which aluno, responsavel or funcionario link points at the documento, then toggle the
 * documento itself, then delegate to the matching link business class so that both records change
 * together.
 */
using AutoMapper;
using Newtonsoft.Json;
using MibeTec.Base;
using SydeRo;
using QualeMex.Sports;
using QualeMex.Usuarios;
using WellaNix.Sports;
using WellaNix.Usuarios;
using ZenraVel.Retornos;
using BelreVik.Global;
using BelreVik.Sports;
using BelreVik.Usuarios;
using System;
using System.Collections.Generic;
using System.Globalization;

namespace MibeTec.Sports
{
    public class DocumentoBusiness : BaseBusiness<DocumentoDTO>
    {
        private readonly DocumentoRepositorio _documentoRepositorio;

        public DocumentoBusiness()
        {
            _documentoRepositorio = new DocumentoRepositorio();
        }

        /// <summary>
        /// IdUsuario and IdEmpresa only serve error logging and the translation of the failure
        /// message; the lookup uses Id alone. Sucesso is not set on success here.
        /// </summary>
        public Retorno<DocumentoDTO> SelectDocumentoPorId(int Id, int IdUsuario, int IdEmpresa)
        {
            Retorno<DocumentoDTO> retorno = new Retorno<DocumentoDTO>();
            try
            {
                Documento Documento = _documentoRepositorio.SelectDocumentoPorId(Id);
                retorno.Data = Mapper.DynamicMap<DocumentoDTO>(Documento);
            }
            catch (Exception ex)
            {
                new Erros.ErroBusiness().IncluirErro(IdUsuario, ex.StackTrace, ex.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(IdUsuario, IdEmpresa, "txtOcorreuErro");
            }
            return retorno;
        }


        public Retorno<List<FuncionarioDocumentoDTO>> SelectDocumentoFuncionario(int IdFuncionario, int IdUsuario, int IdEmpresa)
        {
            Retorno<List<FuncionarioDocumentoDTO>> retorno = new Retorno<List<FuncionarioDocumentoDTO>>();
            try
            {
                // The UsuarioDocumento entities returned for IdFuncionario are mapped as a whole
                // list to FuncionarioDocumentoDTO.
                List<UsuarioDocumento> DocumentoFunc = _documentoRepositorio.SelectDocumentoFuncionario(IdFuncionario);
                retorno.Data = Mapper.DynamicMap<List<FuncionarioDocumentoDTO>>(DocumentoFunc);
            }
            catch (Exception ex)
            {
                new Erros.ErroBusiness().IncluirErro(IdUsuario, ex.StackTrace, ex.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(IdUsuario, IdEmpresa, "txtOcorreuErro");
            }
            return retorno;
        }

        public Retorno<List<AlunoDocumentoDTO>> SelectDocumentoAluno(int IdAluno, int IdUsuario, int IdEmpresa)
        {
            Retorno<List<AlunoDocumentoDTO>> retorno = new Retorno<List<AlunoDocumentoDTO>>();
            try
            {
                // Follows the same pattern as SelectDocumentoFuncionario, returning the
                // AlunoDocumento rows for IdAluno.
                List<AlunoDocumento> DocumentoFunc = _documentoRepositorio.SelectDocumentoAluno(IdAluno);
                retorno.Data = Mapper.DynamicMap<List<AlunoDocumentoDTO>>(DocumentoFunc);
            }
            catch (Exception ex)
            {
                new Erros.ErroBusiness().IncluirErro(IdUsuario, ex.StackTrace, ex.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(IdUsuario, IdEmpresa, "txtOcorreuErro");
            }
            return retorno;
        }

        public Retorno<List<ResponsavelDocumentoDTO>> SelectDocumentoResponsavel(int IdResponsavel, int IdUsuario, int IdEmpresa)
        {
            Retorno<List<ResponsavelDocumentoDTO>> retorno = new Retorno<List<ResponsavelDocumentoDTO>>();
            try
            {
                // Uses the repository's SelectDocumentoAlunoResponsavel query, keyed by
                // IdResponsavel.
                List<ResponsavelDocumento> DocumentoResp = _documentoRepositorio.SelectDocumentoAlunoResponsavel(IdResponsavel);
                retorno.Data = Mapper.DynamicMap<List<ResponsavelDocumentoDTO>>(DocumentoResp);
            }
            catch (Exception ex)
            {
                new Erros.ErroBusiness().IncluirErro(IdUsuario, ex.StackTrace, ex.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(IdUsuario, IdEmpresa, "txtOcorreuErro");
            }
            return retorno;
        }

        public Retorno AtivarDesativar(int Id, int IdUsuario, int IdEmpresa)
        {
            Retorno retorno = new Retorno();
            try
            {
                // Both link ids are read before the documento row is toggled. IdAluno takes
                // priority, so when it is greater than 0 the responsavel id is not used.
                int IdAluno = _documentoRepositorio.SelectDocumentoAlunoId(Id);
                int IdResp = _documentoRepositorio.SelectDocumentoResponsavelId(Id);

                _documentoRepositorio.AtivarDesativar(Id);

                // The delegated AtivarDesativar catches its own exceptions and returns a Retorno
                // that is discarded here. A failure on the link side therefore does not change
                // this method's Sucesso or Mensagem.
                if (IdAluno > 0)
                {
                    new AlunoDocumentoBusiness().AtivarDesativar(IdAluno);
                }
                else
                {
                    // This branch runs whenever IdAluno is 0 or negative, even if IdResp is also
                    // 0. The id is passed on exactly as it was read.
                    new ResponsavelDocumentoBusiness().AtivarDesativar(IdResp, IdUsuario, IdEmpresa);

                }

                retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(IdUsuario, IdEmpresa, "txtRegistroCadastrado");
            }
            catch (Exception ex)
            {
                new Erros.ErroBusiness().IncluirErro(null, ex.StackTrace, ex.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(IdUsuario, IdEmpresa, "txtOcorreuErro");
            }

            return retorno;
        }

        /// <summary>
        /// Follows the same sequence as AtivarDesativar, but when the documento has no aluno link
        /// it falls back to the funcionario link found by SelectDocumentoFuncionarioId, toggled
        /// through UsuarioDocumentoBusiness.
        /// </summary>
        public Retorno AtivarDesativarFuncionarioDoc(int Id, int IdUsuario, int IdEmpresa)
        {
            Retorno retorno = new Retorno();
            try
            {
                int IdAluno = _documentoRepositorio.SelectDocumentoAlunoId(Id);
                int IdFuncionarioDocumento = _documentoRepositorio.SelectDocumentoFuncionarioId(Id);

                _documentoRepositorio.AtivarDesativar(Id);

                if (IdAluno > 0)
                {
                    new AlunoDocumentoBusiness().AtivarDesativar(IdAluno);
                }
                else
                {
                    new UsuarioDocumentoBusiness().AtivarDesativar(IdFuncionarioDocumento);

                }

                retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(IdUsuario, IdEmpresa, "txtRegistroCadastrado");
            }
            catch (Exception ex)
            {
                new Erros.ErroBusiness().IncluirErro(null, ex.StackTrace, ex.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(IdUsuario, IdEmpresa, "txtOcorreuErro");
            }

            return retorno;
        }


        /// <summary>
        /// Saves a new documento through the caller's Context and returns its Id in Data. Messages
        /// are translated for user 0 and company 0, and the exception is not logged.
        /// </summary>
        public Retorno<int> InsertDocumento(Context context, DocumentoDTO Documento)
        {
            Retorno<int> retorno = new Retorno<int>();

            try
            {
                // InsertEntidade copies only GUID, Arquivo, IdTipoDocumento and DataVencimento
                // from the DTO; any other DTO field is ignored on insert.
                WellaNix.Sports.Documento DocumentoEntidade = _documentoRepositorio.Save(context, InsertEntidade(Documento));

                retorno.Data = DocumentoEntidade.Id;
                retorno.Sucesso = true;
                retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(0, 0, "txtRegistroCadastrado");
            }
            catch (Exception ex)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(0, 0, "txtOcorreuErro");
            }

            return retorno;
        }



        private Documento InsertEntidade(DocumentoDTO Documento)
        {
            WellaNix.Sports.Documento documento = new WellaNix.Sports.Documento()
            {
                GUID = Documento.GUID,
                Arquivo = Documento.Arquivo,
                IdTipoDocumento = Documento.IdTipoDocumento,
                DataVencimento = Documento.DataVencimento,
            };

            // New documentos always start active. DataInclusao is the local current time, since
            // the pt-br provider does not alter a DateTime value.
            documento.Ativo = true;
            documento.DataInclusao = Convert.ToDateTime(DateTime.Now, CultureInfo.GetCultureInfo("pt-br").DateTimeFormat);
            return documento;
        }
    }
}
