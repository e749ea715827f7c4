/*
 * Business layer for the link between a user and a channel, wrapping UsuarioCanalRepositorio.
 * DesativarUsuarioCanalAtivas hands the caller's context to the repository and turns any exception
 * into a failed Retorno with a fixed message. InsertUsuarioCanal builds a new active link through
 * InsertEntidade, saves it on the caller's context and returns its Id. Both methods take the
 * context from outside, so the caller decides which transaction they run in.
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
    public class UsuarioCanalBusiness : MibeTec.Base.BaseBusiness<UsuarioCanalDTO>
    {
        /// <summary>
        /// Created once per instance in the constructor and used by both operations.
        /// </summary>
        private readonly UsuarioCanalRepositorio _usuarioCanalRepositorio;

        #region Construtores

        public UsuarioCanalBusiness()
        {
            _usuarioCanalRepositorio = new UsuarioCanalRepositorio();
        }

        #endregion


        #region Desativar

        public ZenraVel.Retornos.Retorno DesativarUsuarioCanalAtivas(SydeRo.Context contexto, int IdUsuario, int IdCanal)
        {
            ZenraVel.Retornos.Retorno p = new ZenraVel.Retornos.Retorno();
            try
            {
                _usuarioCanalRepositorio.DesativarUsuarioCanalAtivas(contexto, IdUsuario, IdCanal);

                p.Mensagem = "O Usuário foi alterado com sucesso";
            }
            catch (Exception)
            {
                // The exception detail is dropped; callers see only this fixed message.
                p.Sucesso = false;
                p.Mensagem = "Erro ao alterar o Usuário!";
            }

            return p;
        }

        #endregion


        #region InsertUsuarioCanal

        public ZenraVel.Retornos.Retorno<int> InsertUsuarioCanal(SydeRo.Context context, UsuarioCanalDTO UsuarioCanal)
        {
            ZenraVel.Retornos.Retorno<int> p = new ZenraVel.Retornos.Retorno<int>();

            try
            {
                var entidade = _usuarioCanalRepositorio.Save(context, InsertEntidade(UsuarioCanal));

                // A null from Save counts as a failure even though no exception was thrown.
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
                // Unlike the deactivation path, this passes the exception's own message back to
                // the caller.
                p.Sucesso = false;
                p.Mensagem = e.Message;
            }

            return p;
        }

        /// <summary>
        /// Interna a entidade
        /// </summary>
        private WellaNix.Usuarios.UsuarioCanal InsertEntidade(UsuarioCanalDTO UsuarioCanal)
        {
            // DataInicio is set to now and DataFim to null, so the new link starts with no end
            // date.
            var usuarioCanal = new WellaNix.Usuarios.UsuarioCanal()
            {
                IdUsuario = UsuarioCanal.IdUsuario,
                IdCanal = UsuarioCanal.IdCanal,
                DataInicio = DateTime.Now,
                DataFim = null
            };

            // Ativo and DataInclusao are set here on every insert, whatever the DTO holds.
            usuarioCanal.Ativo = true;
            usuarioCanal.DataInclusao = DateTime.Now;
            return usuarioCanal;
        }


        #endregion
    }
}
