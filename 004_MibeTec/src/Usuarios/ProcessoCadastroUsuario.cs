/*
 * Registers a new user and its related links inside one database transaction. Processo opens a
 * Context and a transaction and runs the private InsertUsuario. That method saves the user row,
 * then in a fixed order the address, either the client link or the diretoria and regional links,
 * and then the filial, cargo, canal and, when one is given, the superior. Each step reports
 * failure by writing Sucesso and Mensagem into the shared Retorno, and the caller checks it after
 * each step and stops at the first failure, so Processo can roll back. The public InsertUsuario
 * runs the same chain on a caller's context and also deactivates earlier active client, diretoria
 * and regional links.
 */
using SydeRo;
using QualeMex.Usuarios;
using WellaNix.Usuarios;
using ZenraVel.Retornos;
using System.Data.Entity;
using System.Linq;
using System.Text;
using System.Web;
using MibeTec.Erros;
using System;
using MibeTec.Global;
using System.Security.Cryptography;
using System.Runtime.CompilerServices;
using BelreVik.Usuarios;
using QualeMex.Global;
using QualeMex.Base;
using System.Data;

namespace MibeTec.Usuarios
{
    /// <summary>
    /// Built with the registration data and run through Processo; the instance holds that data and
    /// the new user id while the steps run.
    /// </summary>
    public class ProcessoCadastroUsuario : ProcessoGame
    {
        /// <summary>
        /// Set to the id returned by the user insert before any link row is written; it keeps its
        /// previous value if that insert fails.
        /// </summary>
        public int IdUsuario { get; set; }
        public int IdEndereco { get; set; }

      
        /// <summary>
        /// Registration data given to the constructor and read by every step; the address step also
        /// writes Endereco.IdCidade into it.
        /// </summary>
        private UsuarioCadastroDTO Usuarios { get; set; }

        /// <summary>
        /// Always returns 0 and discards any assigned value.
        /// </summary>
        public override int IdIndicador
        {
            get { return (0); }
            set { }
        }
        /// <summary>
        /// Each read gives the current local time; assigned values are discarded.
        /// </summary>
        public override DateTime DataReferencia
        {
            get { return (DateTime.Now); }
            set { }
        }
        public ProcessoCadastroUsuario(UsuarioCadastroDTO Usuario)
        {
            Usuarios = Usuario;
        }

        public override void ValidarProcesso(Retorno retorno)
        {

        }

        /// <summary>
        /// All inserts share one Context and one transaction, so the user, address and link rows
        /// are committed together or not at all.
        /// </summary>
        public override void Processo(Retorno retorno)
        {
            using (Context context = new Context())
            {
                using (DbContextTransaction tran = context.Database.BeginTransaction())
                {
                    // This overload returns nothing, so its outcome is known only from retorno.
                    InsertUsuario(context, Usuarios, retorno);

                    // A failed step has set Sucesso to false; rolling back removes the rows that
                    // earlier steps already saved in this transaction.
                    if (!retorno.Sucesso)
                    {
                        tran.Rollback();
                        return;
                    }

                    // Reached only when every step left retorno successful. If a step throws
                    // instead of reporting through retorno, Commit is skipped and the transaction
                    // is disposed without being committed.
                    tran.Commit();
                }
            }
        }

        /// <summary>
        /// Runs the same chain as the private InsertUsuario but on the caller's context and
        /// transaction, and returns the user insert result. Data holds the new user id even when a
        /// later step fails, so callers must also check retorno.
        /// </summary>
        public Retorno<int> InsertUsuario(Context context, UsuarioCadastroDTO Usuario, Retorno retorno, Boolean data)
        {
            var usuarioRetorno = new UsuarioBusiness().InsertUsuarioCadastro(context, Usuario);

            if (!usuarioRetorno.Sucesso)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = usuarioRetorno.Mensagem;
                // The user insert result carries its own failure, and retorno receives a copy of
                // its message.
                return usuarioRetorno;
            }
            IdUsuario = usuarioRetorno.Data;

            // The address is optional: a null or empty CEP skips it. Endereco itself must be
            // non-null for this check to run.
            if (!String.IsNullOrEmpty(Usuario.Endereco.CEP))
            {
                InsertUsuarioEndereco(context, Usuario, retorno, usuarioRetorno.Data);

                if (!retorno.Sucesso)
                {
                    return usuarioRetorno;
                }
            }

            // IdEmpresa 47 takes the client branch; any other value takes the diretoria and
            // regional branch.
            if (Usuario.IdEmpresa == 47)
            {
                InsertUsuarioCliente(context, Usuario, retorno, usuarioRetorno.Data);

                if (!retorno.Sucesso)
                {
                    return usuarioRetorno;
                }
                // After the new client link is saved, deactivates the active client links for
                // Usuario.Id and IdClienteAtual.
                new UsuarioClienteBusiness().DesativarUsuarioClienteAtivas(context, Usuario.Id, Usuario.IdClienteAtual);
            }
            else
            {
                InsertUsuarioDiretoria(context, Usuario, retorno, usuarioRetorno.Data);

                if (!retorno.Sucesso)
                {
                    return usuarioRetorno;
                }
                // After the new diretoria link is saved, deactivates the active diretoria links
                // for Usuario.Id and IdDiretoria; the regional link is handled the same way below.
                new UsuarioDiretoriaBusiness().DesativarUsuarioDiretoriaAtivas(context, Usuario.Id, Usuario.IdDiretoria);
                InsertUsuarioRegional(context, Usuario, retorno, usuarioRetorno.Data);

                if (!retorno.Sucesso)
                {
                    return usuarioRetorno;
                }
                new UsuarioRegionalBusiness().DesativarUsuarioRegionalAtivas(context, Usuario.Id, Usuario.IdRegional);
            }


            // Filial, cargo and canal are written in both branches, in this order, and each one
            // stops the chain if it fails.
            InsertUsuarioFilial(context, Usuario, retorno, usuarioRetorno.Data);

            if(!retorno.Sucesso)
            {
                return usuarioRetorno;
            }

          

            InsertUsuarioCargo(context, Usuario, retorno, usuarioRetorno.Data);

            if (!retorno.Sucesso)
            {
                return usuarioRetorno;
            }

            InsertUsuarioCanal(context, Usuario, retorno, usuarioRetorno.Data);

            if (!retorno.Sucesso)
            {
                return usuarioRetorno;
            }


            // An IdSuperior of 0 means there is no superior, so no hierarchy row is written. This
            // is the last step, so a failure here stays only in retorno and the user result is
            // still returned.
            if (Usuario.IdSuperior != 0)
            {
                InsertUsuarioSuperior(context, Usuario, retorno, usuarioRetorno.Data);
            }
            return usuarioRetorno;
        }

        /// <summary>
        /// Used by Processo. Each step receives the new user id from usuarioRetorno.Data and writes
        /// to the same context. The method returns at the first failure, so the later steps never
        /// run.
        /// </summary>
        private void InsertUsuario(Context context, UsuarioCadastroDTO Usuario, Retorno retorno)
        {
            var usuarioRetorno = new UsuarioBusiness().InsertUsuarioCadastro(context, Usuario);

            if (!usuarioRetorno.Sucesso)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = usuarioRetorno.Mensagem;
                return;
            }
            IdUsuario = usuarioRetorno.Data;

            if (!String.IsNullOrEmpty(Usuario.Endereco.CEP))
            {
                InsertUsuarioEndereco(context, Usuario, retorno, usuarioRetorno.Data);

                if (!retorno.Sucesso)
                {
                    return;
                }
            }
            
            // Unlike the public overload, this branch writes the new links without deactivating
            // earlier ones.
            if(Usuario.IdEmpresa == 47)
            {
                InsertUsuarioCliente(context, Usuario, retorno, usuarioRetorno.Data);

                if (!retorno.Sucesso)
                {
                    return;
                }
            }
            else
            {
                InsertUsuarioDiretoria(context, Usuario, retorno, usuarioRetorno.Data);

                if (!retorno.Sucesso)
                {
                    return;
                }
                InsertUsuarioRegional(context, Usuario, retorno, usuarioRetorno.Data);

                if (!retorno.Sucesso)
                {
                    return;
                }
            }
            
            
            InsertUsuarioFilial(context, Usuario, retorno, usuarioRetorno.Data);

            if (!retorno.Sucesso)
            {
                return;
            }
            
            InsertUsuarioCargo(context, Usuario, retorno, usuarioRetorno.Data);

            if (!retorno.Sucesso)
            {
                return;
            }

            InsertUsuarioCanal(context, Usuario, retorno, usuarioRetorno.Data);

            if (!retorno.Sucesso)
            {
                return;
            }


            // If this last step fails, the failure is left in retorno for Processo to roll back.
            if (Usuario.IdSuperior != 0)
            {
                InsertUsuarioSuperior(context, Usuario, retorno, usuarioRetorno.Data);
            }
        }

        /// <summary>
        /// Resolves the city by name and UF, stores its id on the input address, saves the address
        /// and then links it to the user. A failure at any stage is written into retorno and the
        /// method returns.
        /// </summary>
        private void InsertUsuarioEndereco(Context context, UsuarioCadastroDTO Usuario, Retorno retorno, int idUsuario)
        {
            

            // Round-trips the city name through UrlEncode in UTF-8 and back through UrlDecode
            // before using it, which keeps it as sent. The result is then compared with the
            // Cidades names.
            var cidadeSemStringflex = HttpUtility.UrlDecode(HttpUtility.UrlEncode(Usuario.Endereco.Cidade, Encoding.UTF8));
            // Apostrophes become spaces before matching, so a name sent as A'B is looked up as A
            // B.
            var textDecodeValor = cidadeSemStringflex.Replace("'", " ");
            // When no city matches both the name and the UF, the failure is reported through
            // retorno and the caller rolls back.
            var cidade = context.Cidades.Where(s => s.Nome == textDecodeValor
                                && s.Estado.UF == Usuario.Endereco.UF).FirstOrDefault();
            if (cidade == null)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Cidade não encontrada.";
                return;
            }
            // Writes into the caller's DTO, so the address saved next carries the city id.
            Usuario.Endereco.IdCidade = cidade.Id;

            var enderecoRetorno = new EnderecoBusiness().InsertEndereco(context, Usuario.Endereco);

            if (!enderecoRetorno.Sucesso)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = enderecoRetorno.Mensagem;
                return;
            }

            // The link row needs the new address id from the insert above and the new user id.
            UsuarioEnderecoDTO usuarioEnderecoDTO = new UsuarioEnderecoDTO();
            usuarioEnderecoDTO.IdEndereco = enderecoRetorno.Data;
            usuarioEnderecoDTO.IdUsuario = idUsuario;

            var usuarioEnderecoRetorno = new UsuarioEnderecoBusiness().InsertUsuarioEndereco(context, usuarioEnderecoDTO);

            if (!usuarioEnderecoRetorno.Sucesso)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = usuarioEnderecoRetorno.Mensagem;
                return;
            }
        }
        /// <summary>
        /// Links the new user to IdClienteAtual. Like the other link helpers, it builds a DTO,
        /// inserts it through its business class and copies any failure message into retorno.
        /// </summary>
        private void InsertUsuarioCliente(Context context, UsuarioCadastroDTO Usuario, Retorno retorno, int idUsuario)
        {
            UsuarioClienteDTO usuarioClienteDTO = new UsuarioClienteDTO();
            usuarioClienteDTO.IdCliente = Usuario.IdClienteAtual;
            usuarioClienteDTO.IdUsuario = idUsuario;  

            var usuarioClienteRetorno = new UsuarioClienteBusiness().InsertUsuarioCliente(context, usuarioClienteDTO);

            if (!usuarioClienteRetorno.Sucesso)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = usuarioClienteRetorno.Mensagem;
                return;
            }
        }
        /// <summary>
        /// Links the user to IdDiretoria; a failure here stops the chain before the regional link
        /// is written.
        /// </summary>
        private void InsertUsuarioDiretoria(Context context, UsuarioCadastroDTO Usuario, Retorno retorno, int idUsuario)
        {
            UsuarioDiretoriaDTO usuarioDiretoriaDTO = new UsuarioDiretoriaDTO();
            usuarioDiretoriaDTO.IdDiretoria = Usuario.IdDiretoria;
            usuarioDiretoriaDTO.IdUsuario = idUsuario;

            var usuarioDiretoriaRetorno = new UsuarioDiretoriaBusiness().InsertUsuarioDiretoria(context, usuarioDiretoriaDTO);

            if (!usuarioDiretoriaRetorno.Sucesso)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = usuarioDiretoriaRetorno.Mensagem;
                return;
            }
        }

        /// <summary>
        /// Links the user to IdRegional; it runs only after the diretoria link has succeeded.
        /// </summary>
        private void InsertUsuarioRegional(Context context, UsuarioCadastroDTO Usuario, Retorno retorno, int idUsuario)
        {
            UsuarioRegionalDTO usuarioRegionalDTO = new UsuarioRegionalDTO();
            usuarioRegionalDTO.IdRegional = Usuario.IdRegional;
            usuarioRegionalDTO.IdUsuario = idUsuario;

            var usuarioRegionalRetorno = new UsuarioRegionalBusiness().InsertUsuarioRegional(context, usuarioRegionalDTO);

            if (!usuarioRegionalRetorno.Sucesso)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = usuarioRegionalRetorno.Mensagem;
                return;
            }
        }
        /// <summary>
        /// Links the user to IdFilial, on both branches.
        /// </summary>
        private void InsertUsuarioFilial(Context context, UsuarioCadastroDTO Usuario, Retorno retorno, int idUsuario)
        {
            UsuarioFilialDTO usuarioFilialDTO = new UsuarioFilialDTO();
            usuarioFilialDTO.IdFilial = Usuario.IdFilial;
            usuarioFilialDTO.IdUsuario = idUsuario;

            var usuarioFilialRetorno = new UsuarioFilialBusiness().InsertUsuarioFilial(context, usuarioFilialDTO);

            if (!usuarioFilialRetorno.Sucesso)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = usuarioFilialRetorno.Mensagem;
                return;
            }
        }
        /// <summary>
        /// Links the user to IdCargo.
        /// </summary>
        private void InsertUsuarioCargo(Context context, UsuarioCadastroDTO Usuario, Retorno retorno, int idUsuario)
        {
            UsuarioCargoDTO usuarioCargoDTO = new UsuarioCargoDTO();
            usuarioCargoDTO.IdCargo = Usuario.IdCargo;
            usuarioCargoDTO.IdUsuario = idUsuario;

            var usuarioCargoRetorno = new UsuarioCargoBusiness().InsertUsuarioCargo(context, usuarioCargoDTO);

            if (!usuarioCargoRetorno.Sucesso)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = usuarioCargoRetorno.Mensagem;
                return;
            }
        }

        /// <summary>
        /// Links the user to IdCanal.
        /// </summary>
        private void InsertUsuarioCanal(Context context, UsuarioCadastroDTO Usuario, Retorno retorno, int idUsuario)
        {
            UsuarioCanalDTO usuarioCanalDTO = new UsuarioCanalDTO();
            usuarioCanalDTO.IdCanal = Usuario.IdCanal;
            usuarioCanalDTO.IdUsuario = idUsuario;

            var usuarioCanalRetorno = new UsuarioCanalBusiness().InsertUsuarioCanal(context, usuarioCanalDTO);

            if (!usuarioCanalRetorno.Sucesso)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = usuarioCanalRetorno.Mensagem;
                return;
            }
        }

        /// <summary>
        /// Writes a hierarchy row naming IdSuperior as the user's superior through
        /// UsuarioHierarquiaBusiness, which saves it as active.
        /// </summary>
        private void InsertUsuarioSuperior(Context context, UsuarioCadastroDTO Usuario, Retorno retorno, int idUsuario)
        {
            UsuarioHierarquiaDTO usuarioHierarquiaDTO = new UsuarioHierarquiaDTO();
            usuarioHierarquiaDTO.IdSuperior = Usuario.IdSuperior;
            usuarioHierarquiaDTO.IdUsuario = idUsuario;

            var usuarioHierarquiaRetorno = new UsuarioHierarquiaBusiness().InsertUsuarioHierarquia(context, usuarioHierarquiaDTO);

            if (!usuarioHierarquiaRetorno.Sucesso)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = usuarioHierarquiaRetorno.Mensagem;
                return;
            }
        }
    }
}
