/*
 * Toggles and creates links between a user and a document, keyed by FuncionarioDocumentoDTO.
 * InsertUsuarioDocumento saves through a Context passed in by the caller, which lets
 * ProcessoFuncionarioDocumento add the link in the same transaction as the document.
 * AtivarDesativar logs its failures through ErroBusiness, while the insert only reports them.
 */
using MibeTec.Base;
using MibeTec.Erros;
using SydeRo;
using QualeMex.Sports;
using WellaNix.Base;
using WellaNix.Usuarios;
using ZenraVel.Retornos;
using BelreVik.Usuarios;
using System;
using System.Globalization;

namespace MibeTec.Sports
{
    public class UsuarioDocumentoBusiness : BaseBusiness<FuncionarioDocumentoDTO>
    {
        private readonly UsuarioDocumentoRepositorio _usuarioDocumentoRepositorio;

        public UsuarioDocumentoBusiness()
        {
            _usuarioDocumentoRepositorio = new UsuarioDocumentoRepositorio();
        }

        public Retorno AtivarDesativar(int Id)
        {
            Retorno retorno = new Retorno();

            try
            {
                _usuarioDocumentoRepositorio.AtivarDesativar(Id);
                retorno.Mensagem = "O status do documento foi alterado com sucesso";
            }
            catch (Exception ex)
            {
                new ErroBusiness().IncluirErro(null, ex.StackTrace, ex.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao alterar o status do documento!";
            }

            return retorno;
        }

        /// <summary>
        /// Sets Sucesso true on success and false on failure, so the flag always reflects this
        /// call, and Data is the new link's Id.
        /// </summary>
        public Retorno<int> InsertUsuarioDocumento(Context context, FuncionarioDocumentoDTO UsuarioDocumento)
        {
            Retorno<int> retorno = new Retorno<int>();
            try
            {
                var entidadeSalva = _usuarioDocumentoRepositorio.Save(context, InsertEntidade(UsuarioDocumento));
                retorno.Data = entidadeSalva.Id;
                retorno.Sucesso = true;
                retorno.Mensagem = "Documento incluído com sucesso!";
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao incluir o documento!";
            }
            return retorno;
        }

        private UsuarioDocumento InsertEntidade(FuncionarioDocumentoDTO UsuarioDocumento)
        {
            // The DTO's IdFuncionario is stored as the entity's IdUsuario. IdDocumento must
            // already be set, as the transaction process does before calling.
            var entidade = new UsuarioDocumento
            {
                IdUsuario = UsuarioDocumento.IdFuncionario,
                IdDocumento = UsuarioDocumento.IdDocumento,
            };

            entidade.Ativo = true;
            entidade.DataInclusao = Convert.ToDateTime(DateTime.Now, CultureInfo.GetCultureInfo("pt-br").DateTimeFormat);
            return entidade;
        }
    }
}
