/*
 * Saves a user-to-client link DTO through its repository and reports success or failure in a
 * Retorno. The public insert opens a Context for the single Save, and InsertEntidade builds the
 * load entity from the DTO.
 */
using QualeMex.Integracao.Brasabex.Cargas;
using BelreVik.Integracao.Brasabex;
using MibeTec.Base;
using ZenraVel.Retornos;
using SydeRo;
using System;
using System.Web.Script.Serialization;
using WellaNix.Integracao.Brasabex;

namespace MibeTec.Integracao.Brasabex
{
    public class UsuarioClienteBrasabexBusiness : BaseBusiness<UsuarioClienteBrasabexDTO>
    {
        private readonly UsuarioClienteBrasabexRepositorio _usuarioClienteBrasabexRepositorio;

        public UsuarioClienteBrasabexBusiness()
        {
            _usuarioClienteBrasabexRepositorio = new UsuarioClienteBrasabexRepositorio();
        }

        public Retorno InsertUsuarioClienteBrasabex(UsuarioClienteBrasabexDTO usuarioCliente)
        {
            var retorno = new Retorno();
            try
            {
                using (Context ctx = new Context())
                {
                    // The entity is created and saved within one Context, which the using block
                    // disposes afterwards.
                    var result = _usuarioClienteBrasabexRepositorio.Save(ctx, InsertEntidade(usuarioCliente));
                    // A null Save result is treated as not inserted. The DTO is serialized to JSON
                    // so the failing link can be identified from the message.
                    if (result == null)
                    {
                        retorno.Sucesso = false;
                        retorno.Mensagem = "InsertUsuarioClienteBrasabex - usuarioCliente não incluido - " + new JavaScriptSerializer().Serialize(usuarioCliente);
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are not rethrown. The exception message and the serialized input are
                // placed in the Retorno, and callers detect the failure through Sucesso.
                retorno.Sucesso = false;
                retorno.Mensagem = "InsertUsuarioClienteBrasabex - Message: " + ex.Message + " - " + new JavaScriptSerializer().Serialize(usuarioCliente);
            }

            return retorno;
        }

        /// <summary>
        /// Copies the six user and client fields unchanged, with no check that the user or client
        /// codes exist.
        /// </summary>
        private CargaUsuarioClienteBrasabex InsertEntidade(UsuarioClienteBrasabexDTO usuarioCliente)
        {
            return new CargaUsuarioClienteBrasabex()
            {
                CodigoUsuario = usuarioCliente.CodigoUsuario,
                NomeUsuario = usuarioCliente.NomeUsuario,
                TipoUsuario = usuarioCliente.TipoUsuario,
                CodigoCliente = usuarioCliente.CodigoCliente,
                TipoCliente = usuarioCliente.TipoCliente,
                CodigoRepresentanteCliente = usuarioCliente.CodigoRepresentanteCliente,
            };
        }
    }
}
