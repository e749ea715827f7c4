/*
 * Maps a user DTO into a load entity and saves it through the repository, returning a Retorno.
 * InsertUsuarioBrasabex opens a Context for each call, and InsertEntidade performs the
 * field-by-field copy.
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
    public class UsuarioBrasabexBusiness : BaseBusiness<UsuarioBrasabexDTO>
    {
        private readonly UsuarioBrasabexRepositorio _usuarioBrasabexRepositorio;

        public UsuarioBrasabexBusiness()
        {
            _usuarioBrasabexRepositorio = new UsuarioBrasabexRepositorio();
        }

        public Retorno InsertUsuarioBrasabex(UsuarioBrasabexDTO usuario)
        {
            var retorno = new Retorno();
            try
            {
                using (Context ctx = new Context())
                {
                    // Building the entity and saving it both happen inside the try block and the
                    // using block, so either failure is caught and the Context is still disposed.
                    var result = _usuarioBrasabexRepositorio.Save(ctx, InsertEntidade(usuario));
                    // A null from Save marks the insert as failed, and the serialized user DTO is
                    // included in the message.
                    if (result == null)
                    {
                        retorno.Sucesso = false;
                        retorno.Mensagem = "InsertUsuarioBrasabex - usuário não incluido - " + new JavaScriptSerializer().Serialize(usuario);
                    }
                }
            }
            catch (Exception ex)
            {
                // Exceptions are caught and reported here instead of propagating. Sucesso is only
                // ever set to false by this method.
                retorno.Sucesso = false;
                retorno.Mensagem = "InsertUsuarioBrasabex - Message: " + ex.Message + " - " + new JavaScriptSerializer().Serialize(usuario);
            }

            return retorno;
        }

        /// <summary>
        /// Nine fields are copied one to one, including the superior's code, name and role, with no
        /// validation.
        /// </summary>
        private CargaUsuarioBrasabex InsertEntidade(UsuarioBrasabexDTO usuario)
        {
            return new CargaUsuarioBrasabex()
            {
                Codigo = usuario.Codigo,
                Nome = usuario.Nome,
                CgcCnpj = usuario.CgcCnpj,
                Cargo = usuario.Cargo,
                TipoContrato = usuario.TipoContrato,
                CodFilial = usuario.CodFilial,
                CodigoSuperior = usuario.CodigoSuperior,
                NomeSuperior = usuario.NomeSuperior,
                CargoSuperior = usuario.CargoSuperior
            };
        }
    }
}
