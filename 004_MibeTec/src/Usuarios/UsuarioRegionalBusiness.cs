/*
 * Business layer for the link between a user and a region, wrapping UsuarioRegionalRepositorio.
 * DesativarUsuarioRegionalAtivas passes the caller's context, user and region to the repository
 * and turns any exception into a failed Retorno with a fixed message. InsertUsuarioRegional maps
 * the DTO to a new active entity, saves it on the caller's context and returns its Id, reporting a
 * null save or an exception as a failure. Both methods use the context they are given, so the
 * caller controls the transaction.
 */
using Newtonsoft.Json;
using MibeTec.Global;
using QualeMex.Usuarios;
using WellaNix.Global;
using BelreVik.Usuarios;
using System;
using System.Data.Entity;

namespace MibeTec.Usuarios
{
    public class UsuarioRegionalBusiness : MibeTec.Base.BaseBusiness<UsuarioRegionalDTO>
    {
        /// <summary>
        /// Created once in the constructor and reused by both operations.
        /// </summary>
        private readonly UsuarioRegionalRepositorio _usuarioRegionalRepositorio;

        #region Construtores

        public UsuarioRegionalBusiness()
        {
            _usuarioRegionalRepositorio = new UsuarioRegionalRepositorio();
        }

        #endregion


        #region Desativar

        public ZenraVel.Retornos.Retorno DesativarUsuarioRegionalAtivas(SydeRo.Context contexto, int IdUsuario, int IdRegional)
        {
            ZenraVel.Retornos.Retorno p = new ZenraVel.Retornos.Retorno();
            try
            {
                // Uses the caller's context; failures are reported through the Retorno rather than
                // thrown.
                _usuarioRegionalRepositorio.DesativarUsuarioRegionalAtivas(contexto, IdUsuario, IdRegional);

                p.Mensagem = "O Usuário foi alterado com sucesso";
            }
            catch (Exception)
            {
                // The exception's detail is discarded and replaced with this fixed text.
                p.Sucesso = false;
                p.Mensagem = "Erro ao alterar o Usuário!";
            }

            return p;
        }

        #endregion


        #region InsertUsuarioRegional

        public ZenraVel.Retornos.Retorno<int> InsertUsuarioRegional(SydeRo.Context context, UsuarioRegionalDTO UsuarioRegional)
        {
            ZenraVel.Retornos.Retorno<int> p = new ZenraVel.Retornos.Retorno<int>();

            try
            {
                var entidade = _usuarioRegionalRepositorio.Save(context, InsertEntidade(UsuarioRegional));

                // A null entity from Save is reported as a failure with a fixed message.
                if (entidade != null)
                    p.Data = entidade.Id;
                else
                {
                    p.Sucesso = false;
                    p.Mensagem = "Erro ao Salvar Usuario";
                }
            }
            catch (Exception e)
            {
                // The exception message is passed back to the caller as is.
                p.Sucesso = false;
                p.Mensagem = e.Message;
            }

            return p;
        }

        /// <summary>
        /// Interna a entidade
        /// </summary>
        private WellaNix.Usuarios.UsuarioRegional InsertEntidade(UsuarioRegionalDTO UsuarioRegional)
        {
            // Copies only the user and region ids; no start or end dates are set for this link.
            var usuarioRegional = new WellaNix.Usuarios.UsuarioRegional()
            {
                IdUsuario = UsuarioRegional.IdUsuario,
                IdRegional = UsuarioRegional.IdRegional
            };

            // Each new link is forced active and stamped with the current time as its inclusion
            // date.
            usuarioRegional.Ativo = true;
            usuarioRegional.DataInclusao = DateTime.Now;
            return usuarioRegional;
        }


        #endregion
    }
}
