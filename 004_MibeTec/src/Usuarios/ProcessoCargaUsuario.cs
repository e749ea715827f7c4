/*
 * Loads a batch of users from a list of CargaUsuarioDTO rows given to the constructor. All writes
 * share one database context and one transaction. Processo opens both and calls InsertUsuario,
 * which handles each row with a CPF: it resolves organisational ids by code, reuses the active
 * user with that CPF or inserts a new one, then adds the address and the diretoria, regional,
 * filial, cargo, canal and superior links that are missing. A failure sets retorno.Sucesso to
 * false and returns at once, and Processo then rolls back every row of the batch. Success commits
 * them together. IdUsuario is shared state between steps and holds the id of the user being
 * processed.
 */
using SydeRo;
using QualeMex.Usuarios;
using WellaNix.Global;
using ZenraVel.Retornos;
using MibeTec.Global;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using MibeTec.Global;
using ZenraVel;
using QualeMex.Global;

namespace MibeTec.Usuarios
{
    public class ProcessoCargaUsuario : ProcessoGame
    {
        /// <summary>
        /// Set by InsertUsuario for each processed row, so after Processo it holds the id of the
        /// last user resolved or inserted.
        /// </summary>
        public int IdUsuario { get; set; }
        private List<CargaUsuarioDTO> ListaUsuarios { get; set; }
        /// <summary>
        /// Always reads as 0, and the setter discards any value.
        /// </summary>
        public override int IdIndicador
        {
            get
            {
                return 0;
            }

            set
            {
            }
        }

        /// <summary>
        /// Returns the current clock time on every read, and the setter discards any value.
        /// </summary>
        public override DateTime DataReferencia
        {
            get
            {
                return DateTime.Now;
            }

            set
            {

            }
        }

        /// <summary>
        /// Keeps the list reference as given without checking it; a null list makes Processo throw
        /// when InsertUsuario starts iterating.
        /// </summary>
        public ProcessoCargaUsuario(List<QualeMex.Usuarios.CargaUsuarioDTO> listaUsuarios)
        {
            this.ListaUsuarios = listaUsuarios;
        }

        /// <summary>
        /// Performs no checks, so every precondition of the batch is left to Processo.
        /// </summary>
        public override void ValidarProcesso(Retorno retorno)
        {
        }

        /// <summary>
        /// The whole list runs in one transaction, so a failure on a late row also discards rows
        /// already written for earlier ones.
        /// </summary>
        public override void Processo(Retorno retorno)
        {

            using (var context = new Context())
            {

                using (var dbContextTransaction = context.Database.BeginTransaction())
                {

                    // InsertUsuario reports failure only through retorno, so its flag decides
                    // between rollback and commit.
                    InsertUsuario(context, ListaUsuarios, retorno);
                    if (!retorno.Sucesso)
                    {
                        dbContextTransaction.Rollback();
                        return;
                    }

                    // Reached only when every row succeeded. An exception from InsertUsuario skips
                    // this line and leaves the using blocks with the transaction uncommitted.
                    dbContextTransaction.Commit();
                }

            }
        }

        /// <summary>
        /// Rows are handled in list order, and the first failure stops the loop with later rows
        /// untouched. The DTO built for each row is new, so values such as IdSuperior never carry
        /// over from the previous row.
        /// </summary>
        private void InsertUsuario(Context context, List<CargaUsuarioDTO> ListaUsuarios, Retorno retorno) 
        {
            foreach (var usuario in ListaUsuarios)
            {
                var usuarioCadastro = new UsuarioCadastroDTO();
                // Rows with a null or empty CPF are skipped silently and do not count as failures.
                if (!string.IsNullOrEmpty(usuario.CPF))
                {
                    usuarioCadastro.Codigo = usuario.Codigo;
                    usuarioCadastro.Nome = usuario.Nome;
                    usuarioCadastro.CPF = usuario.CPF;
                    usuarioCadastro.IdEmpresa = usuario.IdEmpresa;
                    // Each id below requires an active row of the same company whose code matches
                    // the trimmed input. Cargo matches by Nome instead. With no match
                    // FirstOrDefault returns null and reading Id throws, and a null input code
                    // throws on Trim.
                    usuarioCadastro.IdDiretoria = context.Diretorias.Where(s => s.IdEmpresa == usuario.IdEmpresa && s.Codigo == usuario.Codigo_Diretoria.Trim() && s.Ativo).FirstOrDefault().Id;
                    usuarioCadastro.IdRegional = context.Regionals.Where(s => s.IdEmpresa == usuario.IdEmpresa  && s.Codigo == usuario.Codigo_Regional.Trim() && s.Ativo).FirstOrDefault().Id;
                    usuarioCadastro.IdFilial = context.Filials.Where(s => s.IdEmpresa == usuario.IdEmpresa && s.Codigo == usuario.Codigo_Filial.Trim() && s.Ativo).FirstOrDefault().Id;
                    usuarioCadastro.IdCargo = context.Cargos.Where(s => s.IdEmpresa == usuario.IdEmpresa && s.Nome == usuario.Cargo.Trim() && s.Ativo).FirstOrDefault().Id;
                    usuarioCadastro.IdCanal = context.Canals.Where(s => s.IdEmpresa == usuario.IdEmpresa && s.Codigo == usuario.Codigo_Canal.Trim() && s.Ativo).FirstOrDefault().Id;

                    // A superior is optional. When a superior CPF is given, that superior must
                    // already exist as an active user of the company, whether loaded earlier in
                    // this batch or stored before.
                    if (!string.IsNullOrEmpty(usuario.CPF_Superior))
                    {
                        if (context.Usuarios.Where(s => s.IdEmpresa == usuarioCadastro.IdEmpresa && s.CPF == usuario.CPF_Superior && s.Ativo).Count() > 0)
                        {
                            usuarioCadastro.IdSuperior = context.Usuarios.Where(s => s.IdEmpresa == usuario.IdEmpresa && s.CPF == usuario.CPF_Superior.Trim() && s.Ativo).FirstOrDefault().Id;
                        }
                        else
                        {
                            // Fails the batch without setting retorno.Mensagem, so the caller gets
                            // no text explaining the missing superior.
                            retorno.Sucesso = false;
                            return;
                        }

                    }


                    // The address DTO is built for every row, even one with no CEP. Only the CEP
                    // checks below decide whether it is stored.
                    usuarioCadastro.Endereco = new EnderecoDTO();

                    usuarioCadastro.Endereco.Logradouro = usuario.Logradouro;
                    usuarioCadastro.Endereco.Numero = usuario.Numero;
                    usuarioCadastro.Endereco.Complemento = usuario.Complemento;
                    usuarioCadastro.Endereco.CEP = usuario.CEP;
                    usuarioCadastro.Endereco.Bairro = usuario.Bairro;
                    usuarioCadastro.Endereco.Cidade = usuario.Cidade;
                    usuarioCadastro.Endereco.UF = usuario.UF;
                    usuarioCadastro.Endereco.IdTipoEndereco = (int)TipoEnderecoDTO.RESIDENCIAL;
                    usuarioCadastro.Endereco.IdEmpresa = usuario.IdEmpresa;

                    var retornoCad = new Retorno<int>();
                    // This existence check requires Ativo like the next lookup. A CPF that only
                    // has inactive rows goes through the insert path instead.
                    if (context.Usuarios.Where(s => s.IdEmpresa == usuarioCadastro.IdEmpresa && s.CPF == usuarioCadastro.CPF && s.Ativo).Count() > 0)
                    {
                        // An existing user is reused as stored; Nome, Codigo and the other user
                        // fields from the row are not written back in this path.
                        IdUsuario = context.Usuarios.Where(s => s.IdEmpresa == usuarioCadastro.IdEmpresa && s.CPF == usuarioCadastro.CPF && s.Ativo).FirstOrDefault().Id;
                        usuarioCadastro.Id = IdUsuario;
                    }
                    else
                    {
                        // InsertUsuarioCadastro writes through the same context, so the new user
                        // joins this transaction and its id comes back in Data.
                        retornoCad = new UsuarioBusiness().InsertUsuarioCadastro(context, usuarioCadastro);
                        if (!retornoCad.Sucesso)
                        {
                            retorno.Sucesso = false;
                            retorno.Mensagem = retornoCad.Mensagem;
                            return;
                        }

                        IdUsuario = retornoCad.Data;
                    }

                    if (!string.IsNullOrEmpty(usuario.CEP))
                    {
                        // The city name goes through a URL-encode and decode round trip in UTF-8,
                        // which keeps it as sent, and apostrophes become spaces, so it only matches
                        // a stored city name written in that same form.
                        var valorTextoCodificado = HttpUtility.UrlDecode(HttpUtility.UrlEncode(usuario.Cidade, System.Text.Encoding.UTF8));
                        var textDecodeValor = valorTextoCodificado.Replace("'", " ");
                        usuarioCadastro.Endereco.IdCidade = context.Cidades.Where(s => s.Nome == textDecodeValor && s.Estado.UF == usuario.UF).FirstOrDefault().Id;


                        // If the user has any UsuarioEndereco row, active or not, the Id of the
                        // first one becomes Endereco.Id and is used in the next check.
                        if (context.UsuarioEnderecos.Where(s => s.IdUsuario == IdUsuario).Count() > 0)
                            usuarioCadastro.Endereco.Id = context.UsuarioEnderecos.Where(s => s.IdUsuario == IdUsuario).FirstOrDefault().Id;
                    }

                    if (!string.IsNullOrEmpty(usuarioCadastro.Endereco.CEP))
                    {
                        // A new address is written only when no active Endereco of the company has
                        // the Id held in Endereco.Id.
                        if (context.Enderecos.Where(s => s.IdEmpresa == usuarioCadastro.IdEmpresa && s.Id == usuarioCadastro.Endereco.Id && s.Ativo).Count() == 0)
                        {
                            // The returned value is the Endereco insert result, so its Data is the
                            // new address id. Success is judged from retorno, which the helper
                            // also sets when the link insert fails.
                            var retornoUsuEnd = InsertUsuarioEndereco(context, usuarioCadastro, retorno, IdUsuario);
                            if (!retorno.Sucesso)
                            {
                                return;
                            }
                            // Passes the user id and the new address id to
                            // AtivarDesativarUsuarioEnderecoCarga, and its result is not checked.
                            new UsuarioEnderecoBusiness().AtivarDesativarUsuarioEnderecoCarga(IdUsuario, retornoUsuEnd.Data);
                        }
                    }

                    // Diretoria, regional and filial follow one rule: a link is added only when
                    // the user has no active link of that kind. An existing active link stays as
                    // it is even if the row names another code.
                    if (context.UsuarioDiretorias.Where(s => s.IdUsuario == IdUsuario && s.Ativo).Count() == 0)
                    {
                        InsertUsuarioDiretoria(context, usuarioCadastro, retorno, IdUsuario);
                        if (!retorno.Sucesso)
                        {
                            return;
                        }
                    }

                    if (context.UsuarioRegionals.Where(s => s.IdUsuario == IdUsuario && s.Ativo).Count() == 0)
                    {
                        InsertUsuarioRegional(context, usuarioCadastro, retorno, IdUsuario);
                        if (!retorno.Sucesso)
                        {
                            return;
                        }
                    }

                    if (context.UsuarioFilials.Where(s => s.IdUsuario == IdUsuario && s.Ativo).Count() == 0)
                    {
                        InsertUsuarioFilial(context, usuarioCadastro, retorno, IdUsuario);
                        if (!retorno.Sucesso)
                        {
                            return;
                        }
                    }


                    // Cargo is the only link compared with the row. A missing one is added, and a
                    // different one is replaced in the else branch.
                    if (context.UsuarioCargos.Where(s => s.IdUsuario == IdUsuario && s.Ativo).Count() == 0)
                    {
                        InsertUsuarioCargo(context, usuarioCadastro, retorno, IdUsuario);
                        if (!retorno.Sucesso)
                        {
                            return;
                        }
                    }
                    else
                    {
                            // A job title change deactivates the current active title and then
                            // inserts the new one. If the deactivation reports failure, the new
                            // title is skipped and the whole batch fails.
                            if (context.UsuarioCargos.Where(s => s.IdUsuario == IdUsuario && s.Ativo).FirstOrDefault().IdCargo != usuarioCadastro.IdCargo)
                            {
                                // Repeats the query from the condition above and keeps the IdCargo
                                // of the current active title, which is passed to the
                                // deactivation.
                                var idUsuarioCargoAnterior = context.UsuarioCargos.Where(s => s.IdUsuario == IdUsuario && s.Ativo).FirstOrDefault().IdCargo;

                                var retornoUsuarioCargoAnterior = new UsuarioCargoBusiness().DesativarUsuarioCargo(context, IdUsuario, idUsuarioCargoAnterior);
                                if (retornoUsuarioCargoAnterior.Sucesso)
                                {
                                    InsertUsuarioCargo(context, usuarioCadastro, retorno, IdUsuario);
                                    if (!retorno.Sucesso)
                                    {
                                        return;
                                    }
                                }
                                else
                                {
                                    retorno.Sucesso = false;
                                    retorno.Mensagem = retornoUsuarioCargoAnterior.Mensagem;
                                    return;
                                }
                            }
                    }


                    // Canal uses the add-if-missing rule of the diretoria link, so a different
                    // canal in the row leaves the active one unchanged.
                    if (context.UsuarioCanals.Where(s => s.IdUsuario == IdUsuario && s.Ativo).Count() == 0)
                    {
                        InsertUsuarioCanal(context, usuarioCadastro, retorno, IdUsuario);
                        if (!retorno.Sucesso)
                        {
                            return;
                        }
                    }

                    // IdSuperior is nonzero only when a superior CPF was given and resolved above.
                    if (usuarioCadastro.IdSuperior != 0)
                    {
                        // Adds the hierarchy row only when this exact user–superior pair is not
                        // already active. Other active superiors of the user are not deactivated.
                        if (context.UsuarioHierarquias.Where(s => s.IdUsuario == IdUsuario && s.IdSuperior == usuarioCadastro.IdSuperior && s.Ativo).Count() == 0)
                        {
                            InsertUsuarioSuperior(context, usuarioCadastro, retorno, IdUsuario);
                            if (!retorno.Sucesso)
                            {
                                return;
                            }
                        }
                    }

                }
              
             }

       }

        /// <summary>
        /// Recomputes IdCidade with the same normalisation and lookup as InsertUsuario, then
        /// inserts the Endereco and links it to idUsuario. The Endereco result is returned on every
        /// path, including when the link insert fails, so callers must read retorno to detect that
        /// case.
        /// </summary>
        private Retorno<int> InsertUsuarioEndereco(Context context, UsuarioCadastroDTO Usuario, Retorno retorno, int idUsuario)
        {
            //Montando e configurando o Endereço
            var valorTextoCodificado = HttpUtility.UrlDecode(HttpUtility.UrlEncode(Usuario.Endereco.Cidade, System.Text.Encoding.UTF8));
            var textDecodeValor = valorTextoCodificado.Replace("'", " ");
            Usuario.Endereco.IdCidade = context.Cidades.Where(s => s.Nome == textDecodeValor && s.Estado.UF == Usuario.Endereco.UF).FirstOrDefault().Id;
          

            var retornoEnd = new MibeTec.Global.EnderecoBusiness().InsertEndereco(context, Usuario.Endereco);
            if (!retornoEnd.Sucesso)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = retornoEnd.Mensagem;
                return retornoEnd;
            }

            // Built only after the address insert succeeds, because it needs the new address id
            // from retornoEnd.Data.
            var usuarioEndereco = new UsuarioEnderecoDTO();
            usuarioEndereco.IdEndereco = retornoEnd.Data;
            usuarioEndereco.IdUsuario = idUsuario;
            var retornoUsuEnd = new UsuarioEnderecoBusiness().InsertUsuarioEndereco(context, usuarioEndereco);
            if (!retornoUsuEnd.Sucesso)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = retornoUsuEnd.Mensagem;
                return retornoEnd;
            }
            return retornoEnd;
        }

        /// <summary>
        /// Inserts the diretoria link through the shared context. Like the regional, filial, cargo,
        /// canal and superior helpers below, it copies failure and message into retorno and leaves
        /// retorno unchanged on success.
        /// </summary>
        private void InsertUsuarioDiretoria(Context context, UsuarioCadastroDTO Usuario, Retorno retorno, int idUsuario)
        {

            var usuarioDiretoria = new UsuarioDiretoriaDTO();
            usuarioDiretoria.IdDiretoria = Usuario.IdDiretoria;
            usuarioDiretoria.IdUsuario = idUsuario;
            var retornoUsuDir = new UsuarioDiretoriaBusiness().InsertUsuarioDiretoria(context, usuarioDiretoria);
            if (!retornoUsuDir.Sucesso)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = retornoUsuDir.Mensagem;
                return ;
            }
        }

        /// <summary>
        /// The regional link takes the id resolved by code in InsertUsuario.
        /// </summary>
        private void InsertUsuarioRegional(Context context, UsuarioCadastroDTO Usuario, Retorno retorno, int idUsuario)
        {

            var usuarioRegional = new UsuarioRegionalDTO();
            usuarioRegional.IdRegional = Usuario.IdRegional;
            usuarioRegional.IdUsuario = idUsuario;
            var retornoUsuRegional = new UsuarioRegionalBusiness().InsertUsuarioRegional(context, usuarioRegional);
            if (!retornoUsuRegional.Sucesso)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = retornoUsuRegional.Mensagem;
                return;
            }
        }

        /// <summary>
        /// The filial link takes the id resolved by code in InsertUsuario.
        /// </summary>
        private void InsertUsuarioFilial(Context context, UsuarioCadastroDTO Usuario, Retorno retorno, int idUsuario)
        {

            var usuarioFilial = new UsuarioFilialDTO();
            usuarioFilial.IdFilial = Usuario.IdFilial;
            usuarioFilial.IdUsuario = idUsuario;
            var retornoUsuFilial = new UsuarioFilialBusiness().InsertUsuarioFilial(context, usuarioFilial);
            if (!retornoUsuFilial.Sucesso)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = retornoUsuFilial.Mensagem;
                return;
            }
        }

        /// <summary>
        /// Used both for a first cargo and after the previous active cargo has been deactivated.
        /// </summary>
        private void InsertUsuarioCargo(Context context, UsuarioCadastroDTO Usuario, Retorno retorno, int idUsuario)
        {
            var usuarioCargo = new UsuarioCargoDTO();
            usuarioCargo.IdCargo = Usuario.IdCargo;
            usuarioCargo.IdUsuario = idUsuario;
            var retornoUsuCargo = new UsuarioCargoBusiness().InsertUsuarioCargo(context, usuarioCargo);
            if (!retornoUsuCargo.Sucesso)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = retornoUsuCargo.Mensagem;
                return;
            }
        }

        /// <summary>
        /// The canal link takes the id resolved by code in InsertUsuario.
        /// </summary>
        private void InsertUsuarioCanal(Context context, UsuarioCadastroDTO Usuario, Retorno retorno, int idUsuario)
        {
            var usuarioCanal = new UsuarioCanalDTO();
            usuarioCanal.IdCanal = Usuario.IdCanal;
            usuarioCanal.IdUsuario = idUsuario;
            var retornoUsuCanal = new UsuarioCanalBusiness().InsertUsuarioCanal(context, usuarioCanal);
            if (!retornoUsuCanal.Sucesso)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = retornoUsuCanal.Mensagem;
                return;
            }
        }


        /// <summary>
        /// Called only when IdSuperior is nonzero and the pair is not already active, so every
        /// hierarchy row written here names an existing active user as superior.
        /// </summary>
        private void InsertUsuarioSuperior(Context context, UsuarioCadastroDTO Usuario, Retorno retorno, int idUsuario)
        {
            var usuarioHierarquia = new UsuarioHierarquiaDTO();
            usuarioHierarquia.IdSuperior = Usuario.IdSuperior;
            usuarioHierarquia.IdUsuario = idUsuario;
            var retornoUsuSuperior = new UsuarioHierarquiaBusiness().InsertUsuarioHierarquia(context, usuarioHierarquia);
            if (!retornoUsuSuperior.Sucesso)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = retornoUsuSuperior.Mensagem;
                return;
            }
        }

     
    }
}
