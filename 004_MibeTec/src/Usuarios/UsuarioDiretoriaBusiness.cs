/*
 * Business layer for the link between a user and a directorate, wrapping
 * UsuarioDiretoriaRepositorio. DesativarUsuarioDiretoriaAtivas forwards the caller's context to
 * the repository and turns any exception into a failed Retorno with a fixed message.
 * InsertUsuarioDiretoria maps the DTO to a new active entity, saves it on the caller's context and
 * returns its Id, reporting a null save or an exception as a failure. The caller supplies the
 * context, so it controls the transaction.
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
    public class UsuarioDiretoriaBusiness : MibeTec.Base.BaseBusiness<UsuarioDiretoriaDTO>
    {
        /// <summary>
        /// Set once in the constructor and reused by both operations.
        /// </summary>
        private readonly UsuarioDiretoriaRepositorio _usuarioDiretoriaRepositorio;

        #region Construtores

        public UsuarioDiretoriaBusiness()
        {
            _usuarioDiretoriaRepositorio = new UsuarioDiretoriaRepositorio();
        }

        #endregion


        #region Desativar

        public ZenraVel.Retornos.Retorno DesativarUsuarioDiretoriaAtivas(SydeRo.Context contexto, int IdUsuario, int IdDiretoria)
        {
            ZenraVel.Retornos.Retorno p = new ZenraVel.Retornos.Retorno();
            try
            {
                // Works on the caller's context; errors are not rethrown.
                _usuarioDiretoriaRepositorio.DesativarUsuarioDiretoriaAtivas(contexto, IdUsuario, IdDiretoria);

                p.Mensagem = "O Usuário foi alterado com sucesso";
            }
            catch (Exception)
            {
                // The exception detail is discarded in favour of this fixed message.
                p.Sucesso = false;
                p.Mensagem = "Erro ao alterar o Usuário!";
            }

            return p;
        }

        #endregion
        
        #region InsertUsuarioDiretoria

        public ZenraVel.Retornos.Retorno<int> InsertUsuarioDiretoria(SydeRo.Context context, UsuarioDiretoriaDTO UsuarioDiretoria)
        {
            ZenraVel.Retornos.Retorno<int> p = new ZenraVel.Retornos.Retorno<int>();

            try
            {
                // InsertEntidade builds the entity first; Save then runs on the given context.
                var entidade = _usuarioDiretoriaRepositorio.Save(context, InsertEntidade(UsuarioDiretoria));

                if (entidade != null)
                    p.Data = entidade.Id;
                else
                {
                    // Reached when Save returns null rather than throwing.
                    p.Sucesso = false;
                    p.Mensagem = "Erro ao Salvar Usuario";
                }
            }
            catch (Exception e)
            {
                // The exception's own message becomes the Retorno message.
                p.Sucesso = false;
                p.Mensagem = e.Message;
            }

            return p;
        }

        /// <summary>
        /// Interna a entidade
        /// </summary>
        private WellaNix.Usuarios.UsuarioDiretoria InsertEntidade(UsuarioDiretoriaDTO UsuarioDiretoria)
        {
            // Only the two ids are copied; no DataInicio or DataFim is set for this link.
            var UsuarioDiretoria1 = new WellaNix.Usuarios.UsuarioDiretoria()
            {
                IdUsuario = UsuarioDiretoria.IdUsuario,
                IdDiretoria = UsuarioDiretoria.IdDiretoria
            };

            // Active flag and inclusion time are always forced here, whatever the DTO holds.
            UsuarioDiretoria1.Ativo = true;
            UsuarioDiretoria1.DataInclusao = DateTime.Now;
            return UsuarioDiretoria1;
        }


        #endregion
    }
}
