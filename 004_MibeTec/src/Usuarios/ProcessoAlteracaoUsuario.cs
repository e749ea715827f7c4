/*
 * Applies an edit to a user's record and its related links inside one database transaction.
 * Processo opens a Context and a transaction, and AlterarUsuario runs every step on that shared
 * context. It first updates the user, then handles channel, then either the client link or the
 * directorate and regional links, then branch, the superior when one is given, and position. For
 * each link it inserts or reactivates the row for the DTO's id, then calls the matching
 * Desativar...Ativas with that id. Each step reports failure through the one Retorno passed down,
 * and the next step runs only if no failure is set, so Processo rolls back at the first one.
 */
namespace MibeTec.Usuarios
{
    using MibeTec.Global;
    using SydeRo;
    using QualeMex.Usuarios;
    using ZenraVel.Retornos;
    using System;
    using System.Linq;

    public class ProcessoAlteracaoUsuario : ProcessoGame
    {
        public int IdUsuario { get; set; }
        private UsuarioCadastroDTO Usuario { get; set; }

        /// <summary>
        /// Always reads as 0; any assigned value is discarded.
        /// </summary>
        public override int IdIndicador { get { return 0; } set { } }

        /// <summary>
        /// Each read returns the current local time; any assigned value is discarded.
        /// </summary>
        public override DateTime DataReferencia { get { return DateTime.Now; } set { } }

        /// <summary>
        /// The DTO is held until Processo runs; its Id, IdEmpresa and link ids drive every step.
        /// </summary>
        public ProcessoAlteracaoUsuario(UsuarioCadastroDTO usuario)
        {
            this.Usuario = usuario;
        }

        public override void ValidarProcesso(Retorno retorno)
        {

        }

        public override void Processo(Retorno retorno)
        {
            using(Context context = new Context())
            {
                // All steps share this context and transaction, so a failure at any step undoes
                // the user update and any link already inserted or reactivated; if an exception
                // escapes instead, the transaction is disposed uncommitted.
                using (var transaction = context.Database.BeginTransaction())
                {
                    this.AlterarUsuario(context, this.Usuario, retorno);

                    // Nothing in this class sets Sucesso to true, so the commit depends on the
                    // state retorno arrived with and on no step marking it failed.
                    if (!retorno.Sucesso)
                    {
                        transaction.Rollback();

                        return;
                    }

                    transaction.Commit();
                }
            }
        }

        /// <summary>
        /// Runs the steps in a fixed order and returns at the first one that marks retorno failed;
        /// later links are then left untouched and the caller rolls back the earlier ones.
        /// </summary>
        private void AlterarUsuario(Context context, UsuarioCadastroDTO Usuario, Retorno retorno)
        {
            //alterar o usuario
            Retorno retornoUsuario = new UsuarioBusiness().AlterarUsuario(context, Usuario);

            // The business call's own result is copied into the shared retorno, since that object
            // is the only one Processo checks.
            if(!retornoUsuario.Sucesso)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = retornoUsuario.Mensagem;

                return;
            }

            //verificar o canal preenchido... se não existir cadastrar...
            this.AlterarUsuarioCanal(context, Usuario, retorno);

            if (!retorno.Sucesso)
                return;

            // Called only once the link for IdCanal is active, with that same id passed in.
            new UsuarioCanalBusiness().DesativarUsuarioCanalAtivas(context, Usuario.Id, Usuario.IdCanal);

            // With IdEmpresa 47 the user gets a client link and no directorate or regional step;
            // any other value takes the directorate and regional path instead.
            if (Usuario.IdEmpresa == 47)
            {
                this.AlterarUsuarioCliente(context, Usuario, retorno);

                if (!retorno.Sucesso)
                    return;

                new UsuarioClienteBusiness().DesativarUsuarioClienteAtivas(context, Usuario.Id, Usuario.IdClienteAtual);
            }
            else
            {
                this.AlterarUsuarioDiretoria(context, Usuario, retorno);

                if (!retorno.Sucesso)
                    return;

                new UsuarioDiretoriaBusiness().DesativarUsuarioDiretoriaAtivas(context, Usuario.Id, Usuario.IdDiretoria);

                this.AlterarUsuarioRegional(context, Usuario, retorno);

                if (!retorno.Sucesso)
                    return;

                new UsuarioRegionalBusiness().DesativarUsuarioRegionalAtivas(context, Usuario.Id, Usuario.IdRegional);
            }

            this.AlterarUsuarioFilial(context, Usuario, retorno);

            if (!retorno.Sucesso)
                return;

            new UsuarioFilialBusiness().DesativarUsuarioFilialAtivas(context, Usuario.Id, Usuario.IdFilial);

            // An IdSuperior of 0 skips the hierarchy step, so such a user goes straight from
            // branch to position.
            if (Usuario.IdSuperior != 0)
            {
                this.AlterarUsuarioHierarquia(context, Usuario, retorno);

                if (!retorno.Sucesso)
                    return;

                new UsuarioHierarquiaBusiness().DesativarUsuarioHierarquiaAtivas(context, Usuario.Id, Usuario.IdSuperior);
            }

            this.AlterarUsuarioCargo(context, Usuario, retorno);

            if (!retorno.Sucesso)
                return;

            new UsuarioCargoBusiness().DesativarUsuarioCargoAtivas(context, Usuario.Id, Usuario.IdCargo);
        }

        /// <summary>
        /// Inserts a channel link only when no active row exists for this user and channel; an
        /// active match makes the step a no-op that leaves retorno as it was. The client,
        /// directorate, regional, branch, hierarchy and position methods below repeat this pattern.
        /// </summary>
        private void AlterarUsuarioCanal(Context context, UsuarioCadastroDTO Usuario, Retorno retorno)
        {
            UsuarioCanalDTO usuarioCanal = new UsuarioCanalDTO();

            usuarioCanal.IdCanal = Usuario.IdCanal;
            usuarioCanal.IdUsuario = Usuario.Id;

           if(context.UsuarioCanals.Where(s => s.IdCanal == Usuario.IdCanal && s.IdUsuario == Usuario.Id && s.Ativo).Count() == 0)
            {
                // An inactive row for the same pair also gives a count of 0, so the insert call is
                // reached for it too; for the client link, InsertUsuarioCliente reactivates such a
                // row instead of adding another.
                Retorno<int> retornoSalvarRepositorio = new UsuarioCanalBusiness().InsertUsuarioCanal(context, usuarioCanal);

                if (!retornoSalvarRepositorio.Sucesso)
                {
                    retorno.Sucesso = false;
                    retorno.Mensagem = retornoSalvarRepositorio.Mensagem;

                    return;
                }
            }
        }

        /// <summary>
        /// Uses IdClienteAtual, the same id later passed to DesativarUsuarioClienteAtivas.
        /// </summary>
        private void AlterarUsuarioCliente(Context context, UsuarioCadastroDTO Usuario, Retorno retorno)
        {
            UsuarioClienteDTO usuarioCliente = new UsuarioClienteDTO();

            usuarioCliente.IdCliente = Usuario.IdClienteAtual;
            usuarioCliente.IdUsuario = Usuario.Id;

            if (context.UsuarioClientes.Where(s => s.IdCliente == Usuario.IdClienteAtual && s.IdUsuario == Usuario.Id && s.Ativo).Count() == 0)
            {
                Retorno<int> retornoSalvarRepositorio = new UsuarioClienteBusiness().InsertUsuarioCliente(context, usuarioCliente);

                if (!retornoSalvarRepositorio.Sucesso)
                {
                    retorno.Sucesso = false;
                    retorno.Mensagem = retornoSalvarRepositorio.Mensagem;

                    return;
                }
            }
        }

        private void AlterarUsuarioDiretoria(Context context, UsuarioCadastroDTO Usuario, Retorno retorno)
        {
            UsuarioDiretoriaDTO usuarioDiretoria = new UsuarioDiretoriaDTO();

            usuarioDiretoria.IdDiretoria = Usuario.IdDiretoria;
            usuarioDiretoria.IdUsuario = Usuario.Id;

            if (context.UsuarioDiretorias.Where(s => s.IdDiretoria == Usuario.IdDiretoria && s.IdUsuario == Usuario.Id && s.Ativo).Count() == 0)
            {
                Retorno<int> retornoSalvarRepositorio = new UsuarioDiretoriaBusiness().InsertUsuarioDiretoria(context, usuarioDiretoria);

                if (!retornoSalvarRepositorio.Sucesso)
                {
                    retorno.Sucesso = false;
                    retorno.Mensagem = retornoSalvarRepositorio.Mensagem;

                    return;
                }
            }
        }

        private void AlterarUsuarioRegional(Context context, UsuarioCadastroDTO Usuario, Retorno retorno)
        {
            UsuarioRegionalDTO usuarioRegional = new UsuarioRegionalDTO();

            usuarioRegional.IdRegional = Usuario.IdRegional;
            usuarioRegional.IdUsuario = Usuario.Id;

            if (context.UsuarioRegionals.Where(s => s.IdRegional == Usuario.IdRegional && s.IdUsuario == Usuario.Id && s.Ativo).Count() == 0)
            {
                Retorno<int> retornoSalvarRepositorio = new UsuarioRegionalBusiness().InsertUsuarioRegional(context, usuarioRegional);

                if (!retornoSalvarRepositorio.Sucesso)
                {
                    retorno.Sucesso = false;
                    retorno.Mensagem = retornoSalvarRepositorio.Mensagem;

                    return;
                }
            }
        }

        private void AlterarUsuarioFilial(Context context, UsuarioCadastroDTO Usuario, Retorno retorno)
        {
            UsuarioFilialDTO usuarioFilial = new UsuarioFilialDTO();

            usuarioFilial.IdFilial = Usuario.IdFilial;
            usuarioFilial.IdUsuario = Usuario.Id;

            if (context.UsuarioFilials.Where(s => s.IdFilial == Usuario.IdFilial && s.IdUsuario == Usuario.Id && s.Ativo).Count() == 0)
            {
                Retorno<int> retornoSalvarRepositorio = new UsuarioFilialBusiness().InsertUsuarioFilial(context, usuarioFilial);

                if (!retornoSalvarRepositorio.Sucesso)
                {
                    retorno.Sucesso = false;
                    retorno.Mensagem = retornoSalvarRepositorio.Mensagem;

                    return;
                }
            }
        }

        private void AlterarUsuarioHierarquia(Context context, UsuarioCadastroDTO Usuario, Retorno retorno)
        {
            UsuarioHierarquiaDTO usuarioHierarquia = new UsuarioHierarquiaDTO();

            usuarioHierarquia.IdSuperior = Usuario.IdSuperior;
            usuarioHierarquia.IdUsuario = Usuario.Id;

            // Matches on IdSuperior, so changing the superior inserts or reactivates the row for
            // the new one.
            if (context.UsuarioHierarquias.Where(s => s.IdSuperior == Usuario.IdSuperior && s.IdUsuario == Usuario.Id && s.Ativo).Count() == 0)
            {
                Retorno<int> retornoSalvarRepositorio = new UsuarioHierarquiaBusiness().InsertUsuarioHierarquia(context, usuarioHierarquia);

                if (!retornoSalvarRepositorio.Sucesso)
                {
                    retorno.Sucesso = false;
                    retorno.Mensagem = retornoSalvarRepositorio.Mensagem;

                    return;
                }
            }
        }

        /// <summary>
        /// Last step of the chain; on success retorno is left as it was.
        /// </summary>
        private void AlterarUsuarioCargo(Context context, UsuarioCadastroDTO Usuario, Retorno retorno)
        {
            UsuarioCargoDTO usuarioCargo = new UsuarioCargoDTO();

            usuarioCargo.IdCargo = Usuario.IdCargo;
            usuarioCargo.IdUsuario = Usuario.Id;

            if (context.UsuarioCargos.Where(s => s.IdCargo == Usuario.IdCargo && s.IdUsuario == Usuario.Id && s.Ativo).Count() == 0)
            {
                Retorno<int> retornoSalvarRepositorio = new UsuarioCargoBusiness().InsertUsuarioCargo(context, usuarioCargo);

                if (!retornoSalvarRepositorio.Sucesso)
                {
                    retorno.Sucesso = false;
                    retorno.Mensagem = retornoSalvarRepositorio.Mensagem;

                    return;
                }
            }
        }
    }
}
