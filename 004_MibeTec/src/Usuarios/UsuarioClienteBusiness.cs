/*
 * Wraps the user–client link repository with methods that return a Retorno instead of throwing.
 * Each public method catches any exception and turns it into Sucesso false with a message.
 * InsertUsuarioCliente and DesativarUsuarioClienteAtivas work on a Context supplied by the caller,
 * so their changes join any transaction open on it, while InsertUpdateUsuarioCliente creates and
 * disposes its own Context. New rows are built by the two private entity helpers, both with Ativo
 * true and the current time as DataInclusao.
 */
namespace MibeTec.Usuarios
{
    using MibeTec.Base;
    using QualeMex.Usuarios;
    using WellaNix.Usuarios;
    using ZenraVel.Retornos;
    using BelreVik.Clientes;
    using System;
    using System.Data;
    using System.Globalization;
    using System.Linq;

    public class UsuarioClienteBusiness : BaseBusiness<UsuarioClienteDTO>
    {
        /// <summary>
        /// Created once per business instance; most storage access goes through it, while some
        /// methods query Context sets directly.
        /// </summary>
        private readonly UsuarioClienteRepositorio _UsuarioClienteRepositorio;

        public UsuarioClienteBusiness() : base()
        {
            _UsuarioClienteRepositorio = new UsuarioClienteRepositorio();
        }

        /// <summary>
        /// Passes the caller's context on to the repository; a thrown exception becomes Sucesso
        /// false with a fixed message.
        /// </summary>
        public Retorno DesativarUsuarioClienteAtivas(SydeRo.Context contexto, int IdUsuario, int IdCliente)
        {
            Retorno Retorno = new Retorno();

            try
            {
                _UsuarioClienteRepositorio.DesativarUsuarioClienteAtivas(contexto, IdUsuario, IdCliente);

                Retorno.Mensagem = "O Usuário foi alterado com sucesso";
            }
            catch (Exception)
            {
                Retorno.Sucesso = false;
                Retorno.Mensagem = "Erro ao alterar o Usuário!";
            }

            return Retorno;
        }
        
        public Retorno<int> InsertUsuarioCliente(SydeRo.Context context, UsuarioClienteDTO usuarioCliente)
        {
            var retorno = new Retorno<int>();

            try
            {
                // Searches regardless of Ativo, so an inactive row for the same user and client is
                // found here and reused instead of duplicated.
                var repositorio = context.UsuarioClientes.FirstOrDefault(f => f.IdUsuario == usuarioCliente.IdUsuario && f.IdCliente == usuarioCliente.IdCliente);

                if(repositorio == null)
                {
                    // With no row at all, a new active row is saved and its Id returned in Data; a
                    // null result from Save is reported as failure.
                    var entidade = _UsuarioClienteRepositorio.Save(context, InsertEntidadeUsuarioCliente(usuarioCliente));

                    if (entidade != null)
                    {
                        retorno.Data = entidade.Id;
                    }
                    else
                    {
                        retorno.Sucesso = false;
                        retorno.Mensagem = "Erro ao Salvar Usuario Cliente Agenda";
                    }
                }
                else
                {
                    // Convert.ToDateTime on a value that is already a DateTime returns it
                    // unchanged, so the pt-br format has no effect and this stores the local
                    // current time.
                    repositorio.DataAtualizacao = Convert.ToDateTime(DateTime.Now, CultureInfo.GetCultureInfo("pt-br").DateTimeFormat);

                    // For example, an existing row for user 10 and client 5 with Ativo false is
                    // set back to true and saved; Data is not assigned in this branch.
                    repositorio.Ativo = true;

                    context.SaveChanges();
                }
            }
            catch (Exception ex)
            {
                retorno.Sucesso = false;
                // Unlike the other methods, this one passes on the exception's own message.
                retorno.Mensagem = ex.Message;
            }

            return retorno;
        }

        /// <summary>
        /// Builds an unsaved active entity; DataAtualizacao is left unset.
        /// </summary>
        private UsuarioCliente InsertEntidadeUsuarioCliente(UsuarioClienteDTO usuarioCliente)
        {
            var repositorio = new UsuarioCliente();

            repositorio.IdUsuario = usuarioCliente.IdUsuario;
            repositorio.IdCliente = usuarioCliente.IdCliente;
            repositorio.DataInclusao = Convert.ToDateTime(DateTime.Now, CultureInfo.GetCultureInfo("pt-br").DateTimeFormat);
            repositorio.Ativo = true;

            return repositorio;
        }



        /// <summary>
        /// Thin wrapper: the repository builds the DataSet from these filters, and any exception
        /// leaves Data unset with a fixed message.
        /// </summary>
        public Retorno<DataSet> SelectUsuarioClienteCadastro(int IdEmpresa, int[] IdUsuarios, int[] IdCliente, bool Status)
        {
            Retorno<DataSet> Retorno = new Retorno<DataSet>();

            try
            {
                Retorno.Data = _UsuarioClienteRepositorio.SelectUsuarioClienteCadastro(IdEmpresa, IdUsuarios, IdCliente, Status);
            }
            catch (Exception)
            {
                Retorno.Sucesso = false;
                Retorno.Mensagem = ("erro ao retornar carteira cliente!");
            }

            return Retorno;
        }

        /// <summary>
        /// Same wrapping as SelectUsuarioClienteCadastro, with the same error message, over the
        /// repository's extract query.
        /// </summary>
        public Retorno<DataSet> SelectUsuarioClienteExtrair(int IdEmpresa, int[] IdUsuarios, int[] IdCliente, bool Status)
        {
            Retorno<DataSet> Retorno = new Retorno<DataSet>();

            try
            {
                Retorno.Data = _UsuarioClienteRepositorio.SelectUsuarioClienteExtrair(IdEmpresa, IdUsuarios, IdCliente, Status);
            }
            catch (Exception)
            {
                Retorno.Sucesso = false;
                Retorno.Mensagem = ("erro ao retornar carteira cliente!");
            }

            return Retorno;
        }

        public Retorno<UsuarioClienteCadastroDTO> SelectUsuarioClientePorId(int Id)
        {
            Retorno<UsuarioClienteCadastroDTO> Retorno = new Retorno<UsuarioClienteCadastroDTO>();

            try
            {
                Retorno.Data = _UsuarioClienteRepositorio.SelectUsuarioClientePorId(Id);
            }
            catch (Exception)
            {
                Retorno.Sucesso = false;
                Retorno.Mensagem = ("Ocorreu um erro ao carregar!");
            }

            return Retorno;
        }

        /// <summary>
        /// Updates when Id &gt; 0 and inserts otherwise, in its own Context, so it does not share a
        /// caller's transaction. The lookup by Id runs in both cases; if Id &gt; 0 but no row
        /// matches, usuarioclientes is null and the resulting exception is caught, returning the
        /// generic error message.
        /// </summary>
        public Retorno<int> InsertUpdateUsuarioCliente(UsuarioClienteCadastroDTO usuarioCliente)
        {
            Retorno<int> _retorno = new Retorno<int>();

            using (SydeRo.Context context = new SydeRo.Context())
            {
                try
                {
                    UsuarioCliente usuarioclientes = context.UsuarioClientes.FirstOrDefault(f => f.Id == usuarioCliente.Id);

                    if (usuarioCliente.Id > 0)
                    {
                        // Only the two ids and DataAtualizacao change here; Ativo keeps its stored
                        // value.
                        usuarioclientes.IdCliente = usuarioCliente.IdCliente;
                        usuarioclientes.IdUsuario = usuarioCliente.IdUsuario;
                        usuarioclientes.DataAtualizacao = Convert.ToDateTime(DateTime.Now, CultureInfo.GetCultureInfo("pt-br").DateTimeFormat);

                        context.SaveChanges();

                        _retorno.Sucesso = true;
                        _retorno.Data = usuarioCliente.Id;
                        _retorno.Mensagem = "Carteira cliente alterada com sucesso!";
                    }
                    else
                    {
                        // New rows come from InsertEntidade, which marks them active; the
                        // generated Id is returned in Data.
                        var repositorio = _UsuarioClienteRepositorio.Save(context, InsertEntidade(usuarioCliente));

                        _retorno.Data = repositorio.Id;
                        _retorno.Sucesso = true;
                        _retorno.Mensagem = "Carteira cliente incluída com sucesso!";
                    }
                }
                catch (Exception)
                {
                    _retorno.Sucesso = false;
                    _retorno.Mensagem = "Ocorreu um erro ao incluir a carteira cliente!";
                }
            }

            return _retorno;
        }

        /// <summary>
        /// Sets the same fields as InsertEntidadeUsuarioCliente, taken from the registration DTO.
        /// </summary>
        private UsuarioCliente InsertEntidade(UsuarioClienteCadastroDTO usuarioCliente)
        {
            UsuarioCliente repositorio = new UsuarioCliente();

            repositorio.IdUsuario = usuarioCliente.IdUsuario;
            repositorio.IdCliente = usuarioCliente.IdCliente;

            repositorio.DataInclusao = Convert.ToDateTime(DateTime.Now, CultureInfo.GetCultureInfo("pt-br").DateTimeFormat);
            repositorio.Ativo = true;

            return repositorio;
        }

        /// <summary>
        /// Delegates to the repository by row Id without a caller's Context; the resulting state is
        /// decided there, and an exception becomes Sucesso false.
        /// </summary>
        public Retorno AtivarDesativar(int Id)
        {
            Retorno Retorno = new Retorno();

            try
            {
                _UsuarioClienteRepositorio.AtivarDesativar(Id);

                Retorno.Mensagem = "Carteira cliente foi alterada com sucesso";
            }
            catch (Exception)
            {
                Retorno.Sucesso = false;
                Retorno.Mensagem = "Erro ao alterar a Carteira cliente!";
            }

            return Retorno;
        }
    }
}
