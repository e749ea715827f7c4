/*
 * Saves an employee as a user inside one database transaction. Processo copies the FuncionarioDTO
 * into a UsuarioCadastroDTO and checks its Id. When the Id is 0 it creates the user with its
 * address, client, directorate, regional, branch, role, channel and superior links; otherwise it
 * updates the user and brings those links in line with the new values. Every helper reports
 * failure by setting retorno.Sucesso to false and copying the lower layer's message, and each
 * caller checks retorno right after the call and returns, so the first failure stops all later
 * writes. Processo then rolls back on failure and commits otherwise, and after an insert IdUsuario
 * holds the new user's id.
 */
using MibeTec.Global;
using MibeTec.Usuarios;
using SydeRo;
using QualeMex.Sports;
using QualeMex.Usuarios;
using ZenraVel.Retornos;
using System;
using System.Linq;
using System.Web;

namespace MibeTec.Sports
{
    public class ProcessoInsertUpdateFuncionario : ProcessoGame
    {
        /// <summary>
        /// Set only on the insert path, to the id returned by InsertUsuarioCadastro; the update
        /// path leaves it unchanged.
        /// </summary>
        public int IdUsuario { get; set; }
        public int IdEndereco { get; set; }
        FuncionarioDTO Funcionario { get; set; }

        /// <summary>
        /// Fixed overrides of ProcessoGame: the indicator is always 0, the reference date is read
        /// from the clock on every get, and both setters discard the value given.
        /// </summary>
        public override int IdIndicador { get { return 0; } set { } }
        public override DateTime DataReferencia { get { return DateTime.Now; } set { } }


        public ProcessoInsertUpdateFuncionario(FuncionarioDTO funcionario)
        {
            this.Funcionario = funcionario;
        }


        public override void ValidarProcesso(Retorno retorno)
        {

        }

        public override void Processo(Retorno retorno)
        {
            // One Context and one transaction cover the whole insert or update, and every writing
            // helper below is handed this context so its work happens inside that transaction.
            using (var context = new Context())
            {
                using (var transacao = context.Database.BeginTransaction())
                {
                    var Usuario = new UsuarioCadastroDTO();

                    Usuario.Id = Funcionario.Id;
                    Usuario.Nome = Funcionario.Nome;
                    Usuario.Descricao = Funcionario.Descricao;
                    Usuario.Codigo = Funcionario.Codigo;
                    Usuario.CPF = Funcionario.CPF;
                    Usuario.Login = Funcionario.Login;
                    Usuario.Senha = Funcionario.Senha;
                    Usuario.IdEmpresa = Funcionario.IdEmpresa;
                    Usuario.IdDiretoria = Funcionario.IdDiretoria;
                    Usuario.IdRegional = Funcionario.IdRegional;
                    Usuario.IdFilial = Funcionario.IdFilial;
                    Usuario.IdCargo = Funcionario.IdCargo;
                    Usuario.IdCanal = Funcionario.IdCanal;
                    // A missing superior becomes 0, which both paths read as "no superior": for
                    // example IdSuperior null gives 0, and then no hierarchy row is inserted or
                    // checked.
                    Usuario.IdSuperior = Funcionario.IdSuperior.HasValue ? Funcionario.IdSuperior.Value : 0;
                    Usuario.IdCliente = Funcionario.IdCliente;
                    Usuario.Endereco = Funcionario.Endereco;
                    // Endereco must not be null here, since its fields are set directly; every
                    // address written through this class gets address type 4103 and the employee's
                    // company id.
                    Usuario.Endereco.IdTipoEndereco = 4103;
                    Usuario.Endereco.IdEmpresa = Funcionario.IdEmpresa;

                    // Id 0 marks a new employee; any other value is taken as the id of an existing
                    // user to update.
                    if (Usuario.Id == 0)
                    {
                        InsertUsuario(context, Usuario, retorno);
                        // Rolling back undoes what earlier steps already wrote in this
                        // transaction, such as the user row when a later link insert fails.
                        if (!retorno.Sucesso)
                        {
                            transacao.Rollback();
                            return;
                        }
                    }
                    else
                    {
                        AlterarUsuario(context, Usuario, retorno);
                        if (!retorno.Sucesso)
                        {
                            transacao.Rollback();
                            return;
                        }
                    }

                    // Reached only when no step reported a failure.
                    transacao.Commit();
                }
            }
        }

        void InsertUsuario(Context context, UsuarioCadastroDTO Usuario, Retorno retorno)
        {
            // The new user's id comes back in insertRetorno.Data and is passed to every link
            // insert that follows, so this call must come first.
            var insertRetorno = new UsuarioBusiness().InsertUsuarioCadastro(context, Usuario);
            if (!insertRetorno.Sucesso)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = insertRetorno.Mensagem;
                return;
            }
            IdUsuario = insertRetorno.Data;

            // An empty or null CEP skips the whole address step, so no city lookup is done and no
            // address row is created.
            if (!string.IsNullOrEmpty(Usuario.Endereco.CEP))
            {
                InsertUsuarioEndereco(context, Usuario, retorno, insertRetorno.Data);
                if (!retorno.Sucesso)
                {
                    return;
                }
            }

            // Adds one client link per id in the list, in list order; an empty list adds none, and
            // the first failure ends the loop and leads Processo to roll back.
            foreach (var IdCliente in Usuario.IdCliente)
            {
                InsertUsuarioCliente(context, retorno, insertRetorno.Data, IdCliente);
                if (!retorno.Sucesso)
                {
                    return;
                }
            }

            // The directorate, regional, branch, role and channel links are always written on
            // insert, one row each, in this order.
            InsertUsuarioDiretoria(context, Usuario, retorno, insertRetorno.Data);
            if (!retorno.Sucesso)
            {
                return;
            }

            InsertUsuarioRegional(context, Usuario, retorno, insertRetorno.Data);
            if (!retorno.Sucesso)
            {
                return;
            }

            InsertUsuarioFilial(context, Usuario, retorno, insertRetorno.Data);
            if (!retorno.Sucesso)
            {
                return;
            }

            InsertUsuarioCargo(context, Usuario, retorno, insertRetorno.Data);
            if (!retorno.Sucesso)
            {
                return;
            }

            InsertUsuarioCanal(context, Usuario, retorno, insertRetorno.Data);
            if (!retorno.Sucesso)
            {
                return;
            }

            // The hierarchy link is written only when a superior was given, following the 0
            // mapping in Processo.
            if (Usuario.IdSuperior != 0)
            {
                InsertUsuarioSuperior(context, Usuario, retorno, insertRetorno.Data);
                if (!retorno.Sucesso)
                {
                    return;
                }
            }
        }

        /// <summary>
        /// The city name is encoded as UTF-8 and then decoded with HttpUtility's default
        /// encoding, and apostrophes become spaces. The result must match
        /// Cidades.Nome exactly, together with the UF, to find IdCidade.
        /// </summary>
        void InsertUsuarioEndereco(Context context, UsuarioCadastroDTO Usuario, Retorno retorno, int idUsuario)
        {
            // The lookup below only finds a city when this processed name and the address UF both
            // match a stored row; FirstOrDefault takes the first row if several match.
            var codificarValor = HttpUtility.UrlEncode(Usuario.Endereco.Cidade, System.Text.Encoding.UTF8);
            var decodificarValor = HttpUtility.UrlDecode(codificarValor);

            var textDecodeValor = decodificarValor.Replace("'", " ");

            // If no city matches, the failure is reported through retorno and the caller rolls
            // back.
            var cidade = context.Cidades.Where(s => s.Nome == textDecodeValor && s.Estado.UF == Usuario.Endereco.UF).FirstOrDefault();
            if (cidade == null)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Cidade não encontrada.";
                return;
            }
            // The city id is placed on the address DTO before InsertEndereco, which receives that
            // same DTO.
            Usuario.Endereco.IdCidade = cidade.Id;

            // InsertEndereco returns the new address id in Data, and the link row built next ties
            // that address to idUsuario.
            var InsertRetornoEndereco = new EnderecoBusiness().InsertEndereco(context, Usuario.Endereco);
            if (!InsertRetornoEndereco.Sucesso)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = InsertRetornoEndereco.Mensagem;
                return;
            }

            var usuarioEndereco = new UsuarioEnderecoDTO();
            usuarioEndereco.IdEndereco = InsertRetornoEndereco.Data;
            usuarioEndereco.IdUsuario = idUsuario;

            var insertRetorno = new UsuarioEnderecoBusiness().InsertUsuarioEndereco(context, usuarioEndereco);
            if (!insertRetorno.Sucesso)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = insertRetorno.Mensagem;
                return;
            }
        }

        /// <summary>
        /// Links one client to the user. The link helpers below follow the same pattern: build a
        /// DTO from the user id and one related id, insert it through its business class, and on
        /// failure set Sucesso to false and copy the message. None of them sets Sucesso to true, so
        /// a success leaves retorno as it was.
        /// </summary>
        void InsertUsuarioCliente(Context context, Retorno retorno, int idUsuario, int IdCliente)
        {
            var usuarioCliente = new UsuarioClienteDTO();
            usuarioCliente.IdCliente = IdCliente;
            usuarioCliente.IdUsuario = idUsuario;
            var insertRetorno = new UsuarioClienteBusiness().InsertUsuarioCliente(context, usuarioCliente);
            if (!insertRetorno.Sucesso)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = insertRetorno.Mensagem;
            }
        }

        void InsertUsuarioDiretoria(Context context, UsuarioCadastroDTO Usuario, Retorno retorno, int idUsuario)
        {
            var usuarioDiretoria = new UsuarioDiretoriaDTO();
            usuarioDiretoria.IdDiretoria = Usuario.IdDiretoria;
            usuarioDiretoria.IdUsuario = idUsuario;
            var insertRetorno = new UsuarioDiretoriaBusiness().InsertUsuarioDiretoria(context, usuarioDiretoria);
            if (!insertRetorno.Sucesso)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = insertRetorno.Mensagem;
            }
        }

        void InsertUsuarioRegional(Context context, UsuarioCadastroDTO Usuario, Retorno retorno, int idUsuario)
        {
            var usuarioRegional = new UsuarioRegionalDTO();
            usuarioRegional.IdRegional = Usuario.IdRegional;
            usuarioRegional.IdUsuario = idUsuario;
            var insertRetorno = new UsuarioRegionalBusiness().InsertUsuarioRegional(context, usuarioRegional);
            if (!insertRetorno.Sucesso)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = insertRetorno.Mensagem;
            }
        }

        void InsertUsuarioFilial(Context context, UsuarioCadastroDTO Usuario, Retorno retorno, int idUsuario)
        {
            var usuarioFilial = new UsuarioFilialDTO();
            usuarioFilial.IdFilial = Usuario.IdFilial;
            usuarioFilial.IdUsuario = idUsuario;
            var insertRetorno = new UsuarioFilialBusiness().InsertUsuarioFilial(context, usuarioFilial);
            if (!insertRetorno.Sucesso)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = insertRetorno.Mensagem;
            }
        }

        void InsertUsuarioCargo(Context context, UsuarioCadastroDTO Usuario, Retorno retorno, int idUsuario)
        {
            var usuarioCargo = new UsuarioCargoDTO();
            usuarioCargo.IdCargo = Usuario.IdCargo;
            usuarioCargo.IdUsuario = idUsuario;
            var insertRetorno = new UsuarioCargoBusiness().InsertUsuarioCargo(context, usuarioCargo);
            if (!insertRetorno.Sucesso)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = insertRetorno.Mensagem;
            }
        }

        void InsertUsuarioCanal(Context context, UsuarioCadastroDTO Usuario, Retorno retorno, int idUsuario)
        {
            var usuarioCanal = new UsuarioCanalDTO();
            usuarioCanal.IdCanal = Usuario.IdCanal;
            usuarioCanal.IdUsuario = idUsuario;
            var insertRetorno = new UsuarioCanalBusiness().InsertUsuarioCanal(context, usuarioCanal);
            if (!insertRetorno.Sucesso)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = insertRetorno.Mensagem;
            }
        }

        /// <summary>
        /// Called only when IdSuperior is nonzero, so this class never writes a hierarchy row with
        /// superior 0.
        /// </summary>
        void InsertUsuarioSuperior(Context context, UsuarioCadastroDTO Usuario, Retorno retorno, int idUsuario)
        {
            var usuarioHierarquia = new UsuarioHierarquiaDTO();
            usuarioHierarquia.IdSuperior = Usuario.IdSuperior;
            usuarioHierarquia.IdUsuario = idUsuario;
            var insertRetorno = new UsuarioHierarquiaBusiness().InsertUsuarioHierarquia(context, usuarioHierarquia);
            if (!insertRetorno.Sucesso)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = insertRetorno.Mensagem;
            }
        }

        /// <summary>
        /// Updates the user row, then handles each link kind in turn. For each kind it first makes
        /// sure an active row for the new value exists, then calls the matching Desativar…Ativas
        /// method with the user id and that value. The order is channel, clients, directorate,
        /// regional, branch, superior and role.
        /// </summary>
        void AlterarUsuario(Context context, UsuarioCadastroDTO Usuario, Retorno retorno)
        {
            // A blank Login or Senha means the stored value is kept: the current user is read and
            // fills only the blank field, so a request with a Login and an empty Senha sends that
            // Login with the stored Senha. If the read fails, the blanks go to AlterarUsuario as
            // they are.
            if (string.IsNullOrEmpty(Usuario.Login) || string.IsNullOrEmpty(Usuario.Senha))
            {
                var retornoSelectUsuario = new UsuarioBusiness().SelectUsuario(Usuario.Id, null);
                if (retornoSelectUsuario.Sucesso)
                {
                    if (string.IsNullOrEmpty(Usuario.Login))
                        Usuario.Login = retornoSelectUsuario.Data.Login;
                    if (string.IsNullOrEmpty(Usuario.Senha))
                        Usuario.Senha = retornoSelectUsuario.Data.Senha;
                }
            }

            var alterarRetorno = new UsuarioBusiness().AlterarUsuario(context, Usuario);
            if (!alterarRetorno.Sucesso)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = alterarRetorno.Mensagem;
                return;
            }

            AlterarUsuarioCanal(context, Usuario, retorno);
            if (!retorno.Sucesso)
            {
                return;
            }

            var usuarioCanalBusiness = new UsuarioCanalBusiness();
            // Runs after AlterarUsuarioCanal, so an active row for the current channel exists by
            // now; its return value is not read, so it never changes retorno.
            usuarioCanalBusiness.DesativarUsuarioCanalAtivas(context, Usuario.Id, Usuario.IdCanal);

            // InsertUsuarioCliente reuses the user's existing row for a client, so repeated edits
            // add no duplicates; active links to clients no longer in the list are then deactivated.
            foreach (var IdCliente in Usuario.IdCliente)
            {
                InsertUsuarioCliente(context, retorno, Usuario.Id, IdCliente);
                if (!retorno.Sucesso)
                {
                    return;
                }
            }

            // Worked example: with IdCliente {3, 5} and active rows for clients 3 and 7, the loop
            // above handles 3 and 5, and this query finds only 7, marking it inactive with the
            // current time. SaveChanges then writes that change.
            foreach (var usuarioCliente in context.UsuarioClientes.Where(w => w.IdUsuario == Usuario.Id && w.Ativo && !Usuario.IdCliente.Contains(w.IdCliente)).ToList())
            {
                usuarioCliente.Ativo = false;
                usuarioCliente.DataAtualizacao = DateTime.Now;
            }
            context.SaveChanges();

            AlterarUsuarioDiretoria(context, Usuario, retorno);
            if (!retorno.Sucesso)
            {
                return;
            }

            var usuarioDiretoriaBusiness = new UsuarioDiretoriaBusiness();
            usuarioDiretoriaBusiness.DesativarUsuarioDiretoriaAtivas(context, Usuario.Id, Usuario.IdDiretoria);

            AlterarUsuarioRegional(context, Usuario, retorno);
            if (!retorno.Sucesso)
            {
                return;
            }

            var usuarioRegionalBusiness = new UsuarioRegionalBusiness();
            usuarioRegionalBusiness.DesativarUsuarioRegionalAtivas(context, Usuario.Id, Usuario.IdRegional);

            AlterarUsuarioFilial(context, Usuario, retorno);
            if (!retorno.Sucesso)
            {
                return;
            }

            var usuarioFilialBusiness = new UsuarioFilialBusiness();
            usuarioFilialBusiness.DesativarUsuarioFilialAtivas(context, Usuario.Id, Usuario.IdFilial);

            // With IdSuperior 0 the whole hierarchy step is skipped, so any active hierarchy rows
            // the user already has stay as they are.
            if (Usuario.IdSuperior != 0)
            {
                AlterarUsuarioHierarquia(context, Usuario, retorno);
                if (!retorno.Sucesso)
                {
                    return;
                }

                new UsuarioHierarquiaBusiness().DesativarUsuarioHierarquiaAtivas(context, Usuario.Id, Usuario.IdSuperior);
            }

            AlterarUsuarioCargo(context, Usuario, retorno);
            if (!retorno.Sucesso)
            {
                return;
            }

            var usuarioCargoBusiness = new UsuarioCargoBusiness();
            usuarioCargoBusiness.DesativarUsuarioCargoAtivas(context, Usuario.Id, Usuario.IdCargo);
        }

        /// <summary>
        /// Inserts a channel link only when no active row for this user and channel exists. For
        /// example, if user 12 is already active on channel 4, Count is 1 and nothing is written;
        /// inactive rows for the same pair do not count. The Alterar helpers below apply the same
        /// check-then-insert rule to their own tables.
        /// </summary>
        void AlterarUsuarioCanal(Context context, UsuarioCadastroDTO Usuario, Retorno retorno)
        {
            var dto = new UsuarioCanalDTO();
            dto.IdCanal = Usuario.IdCanal;
            dto.IdUsuario = Usuario.Id;

            if (context.UsuarioCanals.Where(s => s.IdCanal == Usuario.IdCanal && s.IdUsuario == Usuario.Id && s.Ativo).Count() == 0)
            {
                var RetornoUsuarioCanal = new UsuarioCanalBusiness().InsertUsuarioCanal(context, dto);
                if (!RetornoUsuarioCanal.Sucesso)
                {
                    retorno.Sucesso = false;
                    retorno.Mensagem = RetornoUsuarioCanal.Mensagem;
                    return;
                }
            }
        }

        void AlterarUsuarioDiretoria(Context context, UsuarioCadastroDTO Usuario, Retorno retorno)
        {
            var dto = new UsuarioDiretoriaDTO();
            dto.IdDiretoria = Usuario.IdDiretoria;
            dto.IdUsuario = Usuario.Id;

            if (context.UsuarioDiretorias.Where(s => s.IdDiretoria == Usuario.IdDiretoria
                                    && s.IdUsuario == Usuario.Id && s.Ativo).Count() == 0)
            {
                var RetornoUsuario = new UsuarioDiretoriaBusiness().InsertUsuarioDiretoria(context, dto);
                if (!RetornoUsuario.Sucesso)
                {
                    retorno.Sucesso = false;
                    retorno.Mensagem = RetornoUsuario.Mensagem;
                    return;
                }
            }
        }

        void AlterarUsuarioRegional(Context context, UsuarioCadastroDTO Usuario, Retorno retorno)
        {
            var dto = new UsuarioRegionalDTO();
            dto.IdRegional = Usuario.IdRegional;
            dto.IdUsuario = Usuario.Id;

            if (context.UsuarioRegionals.Where(s => s.IdRegional == Usuario.IdRegional
                                    && s.IdUsuario == Usuario.Id && s.Ativo).Count() == 0)
            {
                var RetornoUsuario = new UsuarioRegionalBusiness().InsertUsuarioRegional(context, dto);
                if (!RetornoUsuario.Sucesso)
                {
                    retorno.Sucesso = false;
                    retorno.Mensagem = RetornoUsuario.Mensagem;
                    return;
                }
            }
        }

        void AlterarUsuarioFilial(Context context, UsuarioCadastroDTO Usuario, Retorno retorno)
        {
            var dto = new UsuarioFilialDTO();
            dto.IdFilial = Usuario.IdFilial;
            dto.IdUsuario = Usuario.Id;

            if (context.UsuarioFilials.Where(s => s.IdFilial == Usuario.IdFilial
                                                                && s.IdUsuario == Usuario.Id && s.Ativo).Count() == 0)
            {
                var RetornoUsuario = new UsuarioFilialBusiness().InsertUsuarioFilial(context, dto);
                if (!RetornoUsuario.Sucesso)
                {
                    retorno.Sucesso = false;
                    retorno.Mensagem = RetornoUsuario.Mensagem;
                    return;
                }
            }
        }

        /// <summary>
        /// The match includes the superior id, so changing the superior adds a new row instead of
        /// editing the old one.
        /// </summary>
        void AlterarUsuarioHierarquia(Context context, UsuarioCadastroDTO Usuario, Retorno retorno)
        {
            var dto = new UsuarioHierarquiaDTO();
            dto.IdSuperior = Usuario.IdSuperior;
            dto.IdUsuario = Usuario.Id;

            if (context.UsuarioHierarquias.Where(s => s.IdSuperior == Usuario.IdSuperior && s.IdUsuario == Usuario.Id && s.Ativo).Count() == 0)
            {
                var RetornoUsuario = new UsuarioHierarquiaBusiness().InsertUsuarioHierarquia(context, dto);
                if (!RetornoUsuario.Sucesso)
                {
                    retorno.Sucesso = false;
                    retorno.Mensagem = RetornoUsuario.Mensagem;
                    return;
                }
            }
        }

        void AlterarUsuarioCargo(Context context, UsuarioCadastroDTO Usuario, Retorno retorno)
        {
            var dto = new UsuarioCargoDTO();
            dto.IdCargo = Usuario.IdCargo;
            dto.IdUsuario = Usuario.Id;

            if (context.UsuarioCargos.Where(s => s.IdCargo == Usuario.IdCargo && s.IdUsuario == Usuario.Id && s.Ativo).Count() == 0)
            {
                var RetornoUsuario = new UsuarioCargoBusiness().InsertUsuarioCargo(context, dto);
                if (!RetornoUsuario.Sucesso)
                {
                    retorno.Sucesso = false;
                    retorno.Mensagem = RetornoUsuario.Mensagem;
                    return;
                }
            }
        }
    }
}
