/*
 * Lists, toggles and inserts the links between a client and a document. Reads map repository
 * entities to DTOs with AutoMapper's DynamicMap. The list and toggle methods record failures
 * through ErroBusiness before returning Sucesso false with a fixed message. InsertClienteDocumento
 * instead works on a Context supplied by the caller, so the new link is saved inside whatever unit
 * of work or transaction the caller has open, and its failures are not logged.
 */
using AutoMapper;
using MibeTec.Base;
using MibeTec.Erros;
using SydeRo;
using QualeMex.Clientes;
using WellaNix.Base;
using WellaNix.Clientes;
using WellaNix.Usuarios;
using ZenraVel.Retornos;
using BelreVik.Clientes;
using System;
using System.Collections.Generic;
using System.Globalization;

namespace MibeTec.Clientes
{
    public class ClienteDocumentoBusiness : BaseBusiness<ClienteDocumentoDTO>
    {
        private readonly ClienteDocumentoRepositorio _clienteDocumentoRepositorio;

        public ClienteDocumentoBusiness()
        {
            _clienteDocumentoRepositorio = new ClienteDocumentoRepositorio();
        }

        /// <summary>
        /// Filters only by client. IdUsuario is used solely to attribute a logged error.
        /// </summary>
        public Retorno<List<ClienteDocumentoDTO>> SelectClienteDocumento(int IdCliente, int IdUsuario)
        {
            Retorno<List<ClienteDocumentoDTO>> retorno = new Retorno<List<ClienteDocumentoDTO>>();
            try
            {
                var select = _clienteDocumentoRepositorio.SelectClienteDocumento(IdCliente);
                retorno.Data = Mapper.DynamicMap<List<ClienteDocumentoDTO>>(select);
            }
            catch (Exception ex)
            {
                new ErroBusiness().IncluirErro(IdUsuario, ex.StackTrace, ex.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao retornar a lista de documentos!";
            }
            return retorno;

        }

        /// <summary>
        /// The repository decides the new status. Errors are logged without a user because none is
        /// passed in.
        /// </summary>
        public Retorno AtivarDesativar(int Id)
        {
            Retorno retorno = new Retorno();
            try
            {
                _clienteDocumentoRepositorio.AtivarDesativar(Id);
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
        /// On success Data holds the new link's Id. A failure is reported only through Sucesso and
        /// Mensagem, and any transaction handling is left to the owner of the context.
        /// </summary>
        public Retorno<int> InsertClienteDocumento(Context context, ClienteDocumentoDTO ClienteDocumento)
        {
            Retorno<int> retorno = new Retorno<int>();
            try
            {
                var entidadeSalva = _clienteDocumentoRepositorio.Save(context, InsertEntidade(ClienteDocumento));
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

        /// <summary>
        /// Only the client and document Ids are copied. Every new link starts active, with the
        /// current local time as DataInclusao.
        /// </summary>
        private ClienteDocumento InsertEntidade(ClienteDocumentoDTO ClienteDocumento)
        {
            var entidade = new ClienteDocumento
            {
                IdCliente = ClienteDocumento.IdCliente,
                IdDocumento = ClienteDocumento.IdDocumento,
            };

            entidade.Ativo = true;
            entidade.DataInclusao = Convert.ToDateTime(DateTime.Now, CultureInfo.GetCultureInfo("pt-br").DateTimeFormat);
            return entidade;
        }
    }
}
