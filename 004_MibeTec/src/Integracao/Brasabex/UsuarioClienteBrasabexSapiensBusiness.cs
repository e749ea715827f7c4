/*
 * Saves a link between a representative code and a client code: the DTO's codRep and codCli are
 * copied into a load entity that the repository stores inside a Context opened for the call. The
 * outcome returns as a Retorno rather than an exception. A null result from Save or any exception
 * sets Sucesso to false and adds the DTO as JSON to the message.
 */
using MibeTec.Base;
using QualeMex.Integracao.Brasabex.Cargas;
using WellaNix.Integracao.Brasabex;
using ZenraVel.Retornos;
using BelreVik.Integracao.Brasabex;
using SydeRo;
using System;
using System.Web.Script.Serialization;

namespace MibeTec.Integracao.Brasabex
{
    public class UsuarioClienteBrasabexSapiensBusiness : BaseBusiness<UsuarioClienteBrasabexSapiensDTO>
    {
        private readonly UsuarioClienteBrasabexSapiensRepositorio _usuarioClienteBrasabexSapiensRepositorio;

        public UsuarioClienteBrasabexSapiensBusiness()
            {
                _usuarioClienteBrasabexSapiensRepositorio = new UsuarioClienteBrasabexSapiensRepositorio();
            }

        public Retorno InsertUsuarioClienteBrasabexSapiens(UsuarioClienteBrasabexSapiensDTO UsuarioCliente)
        {
            Retorno retorno = new Retorno();
            try
                {
                using (var contexto = new Context())
                    {
                    // Each call saves exactly one pair. Nothing here checks whether the pair
                    // already exists, so duplicate handling is left to Save.
                    var UsuarioClienteGravado = _usuarioClienteBrasabexSapiensRepositorio.Save(contexto, InsertEntidade(UsuarioCliente));
                    if (UsuarioClienteGravado == null)
                        {
                        retorno.Sucesso = false;
                        retorno.Mensagem = $"InsertUsuarioClienteBrasabexSapiens - UsuarioCliente não incluido - " + new JavaScriptSerializer().Serialize(UsuarioCliente);
                        }
                    }
                }
            catch (Exception ex)
                {
                retorno.Sucesso = false;
                // Exceptions from Context creation, from mapping and from Save all end here and
                // are returned, not rethrown.
                retorno.Mensagem = $"InsertUsuarioClienteBrasabexSapiens - Message: " + ex.Message + " - " + new JavaScriptSerializer().Serialize(UsuarioCliente);
                }
            return retorno;
        }

        private CargaUsuarioClienteBrasabexSapiens InsertEntidade(UsuarioClienteBrasabexSapiensDTO UsuarioCliente)
            {
            CargaUsuarioClienteBrasabexSapiens rep = new CargaUsuarioClienteBrasabexSapiens();

            rep.codRep = UsuarioCliente.codRep;
            rep.codCli = UsuarioCliente.codCli;

            return rep;
            }
        }
    }
