/*
 * Records a client audit entry. InsertClienteAuditoria maps the incoming DTO to a new entity
 * through InsertEntidade, which also marks it active and stamps its inclusion time, then saves it
 * through the repository and returns the saved entity's Id wrapped in a Retorno. A null save
 * result and a thrown exception both set Sucesso to false with the same message, so callers get a
 * failed Retorno instead of an exception.
 */
using MibeTec.Base;
using SydeRo;
using QualeMex.Clientes;
using WellaNix.Clientes;
using ZenraVel;
using ZenraVel.Retornos;
using BelreVik.ClienteAuditorias;
using System;
using System.Globalization;

namespace MibeTec.ClienteAuditorias
{
    public class ClienteAuditoriaBusiness : BaseBusiness<ClienteAuditoriaDTO>
    {
        private readonly ClienteAuditoriaRepositorio _ClienteAuditoriaRepositorio;

        /// <summary>
        /// Each business instance builds its own repository, so instances share no repository
        /// state.
        /// </summary>
        public ClienteAuditoriaBusiness()
        {
            _ClienteAuditoriaRepositorio = new ClienteAuditoriaRepositorio();
        }

        /// <summary>
        /// Inserir ClienteAuditoria
        /// </summary>
        public Retorno<int> InsertClienteAuditoria(ClienteAuditoriaDTO ClienteAuditoriaRequisicao)
        {
            Retorno<int> retorno = new Retorno<int>();

            using (var ctx = new Context())
            {
                try
                {
                    // Mapping and saving both sit inside the try, so an exception from either ends
                    // in the catch below.
                    var retornoClienteAuditoriaEntidade = _ClienteAuditoriaRepositorio.Save(InsertEntidade(ClienteAuditoriaRequisicao));
                    // A null entity from Save is treated as a failed insert, not as an exception.
                    if (retornoClienteAuditoriaEntidade != null)
                    {
                        retorno.Data = retornoClienteAuditoriaEntidade.Id;
                    }
                    else
                    {
                        retorno.Sucesso = false;
                        retorno.Mensagem = string.Format("Erro ao incluir Auditoria Cliente");
                    }
                }
                catch (Exception erro)
                {
                    // The message matches the null-save case, so a caller cannot tell the two
                    // failures apart from the Retorno alone.
                    retorno.Sucesso = false;
                    retorno.Mensagem = string.Format("Erro ao incluir Auditoria Cliente");
                }
            }

            return retorno;
        }

        private ClienteAuditoria InsertEntidade(ClienteAuditoriaDTO clienteAuditoria)
        {
            // The DTO's fields are copied one to one, with no checks or transformation of any
            // value.
            var entidade = new ClienteAuditoria
            {
                IdUsuario = clienteAuditoria.IdUsuario,
                IdCliente = clienteAuditoria.IdCliente,
                IdEmpresa = clienteAuditoria.IdEmpresa,
                IdTipologia = clienteAuditoria.IdTipologia,
                Responsavel = clienteAuditoria.Responsavel,
                Logradouro = clienteAuditoria.Logradouro,
                Numero = clienteAuditoria.Numero,
                Complemento = clienteAuditoria.Complemento,
                Bairro = clienteAuditoria.Bairro,
                CEP = clienteAuditoria.CEP,
                IdCidade = clienteAuditoria.IdCidade,
                IdTipoEndereco = clienteAuditoria.IdTipoEndereco,
                Cidade = clienteAuditoria.Cidade,
                UF = clienteAuditoria.UF,
                Latitude = clienteAuditoria.Latitude,
                Longitude = clienteAuditoria.Longitude,
                Contato = clienteAuditoria.Contato,
                IdTipoContato = clienteAuditoria.IdTipoContato,
                IdTipoContatoEndereco = clienteAuditoria.IdTipoContatoEndereco,
            };

            // Ativo and DataInclusao are set here regardless of what the DTO carries.
            entidade.Ativo = true;
            // The value is the local current time; converting a DateTime returns it unchanged, so
            // the pt-br format info does not alter the stored value.
            entidade.DataInclusao = Convert.ToDateTime(DateTime.Now, CultureInfo.GetCultureInfo("pt-br").DateTimeFormat);

            return entidade;
        }
    }
}
