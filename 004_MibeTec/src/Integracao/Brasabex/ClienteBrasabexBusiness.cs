/*
 * Copies a client DTO field by field into a load entity and saves it through the repository inside
 * a short-lived Context, reporting the outcome in a Retorno instead of throwing.
 * InsertClienteBrasabex is the entry point; InsertEntidade only builds the entity handed to Save,
 * and one repository instance is created per business object and reused across calls.
 */
using MibeTec.Base;
using SydeRo;
using QualeMex.Integracao.Brasabex.Cargas;
using WellaNix.Integracao.Brasabex;
using ZenraVel.Retornos;
using BelreVik.Integracao.Brasabex;
using System;
using System.Net.Http;
using System.Web.Script.Serialization;

namespace MibeTec.Integracao.Brasabex
{
    public class ClienteBrasabexBusiness : BaseBusiness<ClienteBrasabexDTO>
    {
        private readonly ClienteBrasabexRepositorio _clienteBrasabexRepositorio;

        public ClienteBrasabexBusiness()
        {
            _clienteBrasabexRepositorio = new ClienteBrasabexRepositorio();
        }

        public Retorno InsertClienteBrasabex(ClienteBrasabexDTO cliente)
        {
            var resultado = new Retorno();

            try
            {
                // The context is disposed when this block ends, so the saved entity is only used
                // for the null check below and never leaves the method.
                using (var contexto = new Context())
                {
                    var clienteSalvo = _clienteBrasabexRepositorio.Save(contexto, InsertEntidade(cliente));
                    // A null from Save counts as a failed insert; the message carries the whole
                    // DTO serialized to JSON so the rejected record shows up in the log.
                    if (clienteSalvo == null)
                    {
                        resultado.Sucesso = false;
                        resultado.Mensagem = "InsertClienteBrasabex - cliente não incluido - " + new JavaScriptSerializer().Serialize(cliente);
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception, including one from the mapping or from opening the context, is
                // absorbed here and returned as a failure rather than rethrown.
                resultado.Sucesso = false;
                // The message prefix reads InsertUsuarioBrasabex rather than the method name, so log
                // searches must match this text.
                resultado.Mensagem = "InsertUsuarioBrasabex - Message: " + ex.Message + " - " + new JavaScriptSerializer().Serialize(cliente);
            }

            return resultado;
        }

        private CargaClienteBrasabex InsertEntidade(ClienteBrasabexDTO cliente)
        {
            var response = new CargaClienteBrasabex
            {
                Codigo = cliente.Codigo,
                NomeFantasia = cliente.NomeFantasia,
                RazaoSocial = cliente.RazaoSocial,
                CgcCnpj = cliente.CgcCnpj,
                InscricaoEstadual = cliente.InscricaoEstadual,
                InscricaoMunicipal = cliente.InscricaoMunicipal,
                Logradouro = cliente.Logradouro,
                Numero = cliente.Numero,
                Complemento = cliente.Complemento,
                Bairro = cliente.Bairro,
                CEP = cliente.CEP,
                Cidade = cliente.Cidade,
                Estado = cliente.Estado,
                GUID = cliente.GUID
            };

            return response;
        }
    }
}
