/*
 * Business layer for the link between a user and a branch, wrapping UsuarioFilialRepositorio.
 * DesativarUsuarioFilialAtivas forwards the caller's context, user and branch to the repository
 * and turns any exception into a failed Retorno with a fixed message. InsertUsuarioFilial maps the
 * DTO to a new active entity, saves it on the caller's context and returns its Id, treating a null
 * result or an exception as a failure. Because the caller owns the context, both calls run inside
 * its transaction, if it has one.
 */
using Newtonsoft.Json;
using MibeTec.Global;
using QualeMex.Global;
using QualeMex.Usuarios;
using WellaNix.Global;
using ZenraVel.Retornos;
using BelreVik;
using BelreVik.Usuarios;
using System;
using System.Data.Entity;

namespace MibeTec.Usuarios
{
    public class UsuarioFilialBusiness : MibeTec.Base.BaseBusiness<UsuarioFilialDTO>
    {
        /// <summary>
        /// Assigned once in the constructor and shared by both methods.
        /// </summary>
        private readonly UsuarioFilialRepositorio _usuarioFilialRepositorio;

        #region Construtores

        public UsuarioFilialBusiness()
        {
            _usuarioFilialRepositorio = new UsuarioFilialRepositorio();
        }

        #endregion

        #region Desativar

        public ZenraVel.Retornos.Retorno DesativarUsuarioFilialAtivas(SydeRo.Context contexto, int IdUsuario, int IdFilial)
        {
            ZenraVel.Retornos.Retorno p = new ZenraVel.Retornos.Retorno();
            try
            {
                // Runs on the given context; any exception is caught below rather than rethrown.
                _usuarioFilialRepositorio.DesativarUsuarioFilialAtivas(contexto, IdUsuario, IdFilial);

                p.Mensagem = "O Usuário foi alterado com sucesso";
            }
            catch (Exception)
            {
                // Exception detail is dropped; only this fixed message reaches the caller.
                p.Sucesso = false;
                p.Mensagem = "Erro ao alterar o Usuário!";
            }

            return p;
        }

        #endregion


        #region InsertUsuarioFilial

        public ZenraVel.Retornos.Retorno<int> InsertUsuarioFilial(SydeRo.Context context, UsuarioFilialDTO UsuarioFilial)
        {
            ZenraVel.Retornos.Retorno<int> p = new ZenraVel.Retornos.Retorno<int>();

            try
            {
                var entidade = _usuarioFilialRepositorio.Save(context, InsertEntidade(UsuarioFilial));

                // Save returning null is treated as a failure without an exception.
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
                // Here the exception's own message is returned, unlike the fixed deactivation
                // text.
                p.Sucesso = false;
                p.Mensagem = e.Message;
            }

            return p;
        }

        /// <summary>
        /// Interna a entidade
        /// </summary>
        private WellaNix.Usuarios.UsuarioFilial InsertEntidade(UsuarioFilialDTO UsuarioFilial)
        {
            // Only the user and branch ids come from the DTO; no start or end dates are set.
            var usuarioFilial = new WellaNix.Usuarios.UsuarioFilial()
            {
                IdUsuario = UsuarioFilial.IdUsuario,
                IdFilial = UsuarioFilial.IdFilial,
            };

            // Ativo and DataInclusao are always set here, whatever the DTO holds.
            usuarioFilial.Ativo = true;
            usuarioFilial.DataInclusao = DateTime.Now;
            return usuarioFilial;
        }


        #endregion

    }
}
