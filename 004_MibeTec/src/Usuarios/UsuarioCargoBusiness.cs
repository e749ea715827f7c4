/*
 * Business layer for the link between a user and a role, wrapping UsuarioCargoRepositorio. Two
 * deactivation methods forward the caller's context, user and role to different repository calls,
 * and each turns any exception into a failed Retorno with a fixed message. InsertUsuarioCargo
 * builds a new active link with a start date of now and no end date, saves it on the caller's
 * context and returns the saved Id. Because the context comes from the caller, these calls join
 * whatever transaction that caller opened.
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
    public class UsuarioCargoBusiness : MibeTec.Base.BaseBusiness<UsuarioCargoDTO>
    {
        /// <summary>
        /// Built once in the constructor and shared by all three operations.
        /// </summary>
        private readonly UsuarioCargoRepositorio _usuarioCargoRepositorio;

        #region Construtores

        public UsuarioCargoBusiness()
        {
            _usuarioCargoRepositorio = new UsuarioCargoRepositorio();
        }

        #endregion


        #region Desativar

        public ZenraVel.Retornos.Retorno DesativarUsuarioCargoAtivas(SydeRo.Context contexto, int IdUsuario, int IdCargo)
        {
            ZenraVel.Retornos.Retorno p = new ZenraVel.Retornos.Retorno();
            try
            {
                // Runs on the caller's context; this method adds no transaction of its own.
                _usuarioCargoRepositorio.DesativarUsuarioCargoAtivas(contexto, IdUsuario, IdCargo);

                p.Mensagem = "O Usuário foi alterado com sucesso";
            }
            catch (Exception)
            {
                // The exception is swallowed; only this fixed text reaches the caller.
                p.Sucesso = false;
                p.Mensagem = "Erro ao alterar o Usuário!";
            }

            return p;
        }

        /// <summary>
        /// Same shape as DesativarUsuarioCargoAtivas, but it calls the repository's
        /// DesativarUsuarioCargo instead.
        /// </summary>
        public ZenraVel.Retornos.Retorno DesativarUsuarioCargo(SydeRo.Context contexto, int IdUsuario, int IdCargo)
        {
            ZenraVel.Retornos.Retorno p = new ZenraVel.Retornos.Retorno();
            try
            {
                // Any exception from this call is caught below and becomes the same fixed failure
                // message.
                _usuarioCargoRepositorio.DesativarUsuarioCargo(contexto, IdUsuario, IdCargo);

                p.Mensagem = "O Usuário foi alterado com sucesso";
            }
            catch (Exception)
            {
                p.Sucesso = false;
                p.Mensagem = "Erro ao alterar o Usuário!";
            }

            return p;
        }

        #endregion

        #region InsertUsuarioCargo

        public ZenraVel.Retornos.Retorno<int> InsertUsuarioCargo(SydeRo.Context context, UsuarioCargoDTO UsuarioCargo)
        {
            ZenraVel.Retornos.Retorno<int> p = new ZenraVel.Retornos.Retorno<int>();

            try
            {
                var entidade = _usuarioCargoRepositorio.Save(context, InsertEntidade(UsuarioCargo));

                // A null entity from Save is reported as a failure with a fixed message rather
                // than as an exception.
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
                // The raw exception message is returned here, unlike the fixed text used by the
                // deactivation methods.
                p.Sucesso = false;
                p.Mensagem = e.Message;
            }

            return p;
        }

        /// <summary>
        /// Interna a entidade
        /// </summary>
        private WellaNix.Usuarios.UsuarioCargo InsertEntidade(UsuarioCargoDTO UsuarioCargo)
        {
            // The new link starts now and is left open, with DataFim set to null.
            var usuarioCargo = new WellaNix.Usuarios.UsuarioCargo()
            {
                IdUsuario = UsuarioCargo.IdUsuario,
                IdCargo = UsuarioCargo.IdCargo,
                DataInicio = DateTime.Now,
                DataFim = null
            };

            // Every inserted link is marked active with the current time as its inclusion date.
            usuarioCargo.Ativo = true;
            usuarioCargo.DataInclusao = DateTime.Now;
            return usuarioCargo;
        }


        #endregion
    }
}
