/*
 * Provides the business layer for user operations. It wraps repository calls in Retorno results
 * for logins, user lookups and listings, profile and facial-validation images, user creation and
 * editing, activation, language, location and passwords. Almost every public method has the same
 * shape: it creates an empty Retorno, calls one repository method inside try, and on any exception
 * sets Sucesso to false with a fixed Portuguese message, often after recording the error through
 * ErroBusiness.IncluirErro. The three repositories are created once per instance and shared by all
 * its calls. Entity builders strip punctuation from CPF and phone text before saving, and the
 * creation methods take a caller-supplied Context for the save.
 */
using AutoMapper;
using MibeTec.Base;
using MibeTec.Erros;
using MibeTec.Global;
using MibeTec.Usuarios;
using SydeRo;
using QualeMex.Global;
using QualeMex.Usuarios;
using QualeMex.ValidacaoFacial;
using WellaNix.Global;
using WellaNix.Usuarios;
using WellaNix.ValidacaoFacial;
using ZenraVel.Retornos;
using BelreVik.Usuarios;
using System;
using System.IO;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
using BelreVik.Global;
using BelreVik;
using MibeTec.Game;

namespace MibeTec.Usuarios
{
    /// <summary>
    /// Each instance builds and owns its own repository objects, and nothing here is static, so
    /// separate instances share no repository state.
    /// </summary>
    public class UsuarioBusiness : BaseBusiness<UsuarioDTO>
    {
        /// <summary>
        /// Serves nearly every method: login checks, lookups, listings, saves, activation, language
        /// and password changes all go through this one instance.
        /// </summary>
        private readonly UsuarioRepositorio _usuarioRepositorio;
        /// <summary>
        /// Used only by the facial-validation methods, to save a new ValidacaoFacial and to read
        /// one back.
        /// </summary>
        private readonly ValidacaoFacialRepositorio _validacaoFacialRepositorio;
        /// <summary>
        /// Used only in AlterarUsuario, where it receives the same contexto that the user update
        /// was given.
        /// </summary>
        private readonly UsuarioCargaHorariaRepositorio _usuarioCargaHorariaRepositorio;

        /// <summary>
        /// Creates all three repositories eagerly, even for calls that need only one of them.
        /// </summary>
        public UsuarioBusiness()
        {
            _usuarioRepositorio = new UsuarioRepositorio();
            _validacaoFacialRepositorio = new ValidacaoFacialRepositorio();
            _usuarioCargaHorariaRepositorio = new UsuarioCargaHorariaRepositorio();
        }

        /// <summary>
        /// Returns the repository result unchanged when it carries data. A null Data is reported as
        /// an invalid login or password, so callers can't tell a wrong password from an unknown
        /// login. Any exception yields the generic contact-the-administrator message and is not
        /// recorded through ErroBusiness, unlike the lookup methods further down.
        /// </summary>
        public Retorno<SelectLoginDTO> SelectLogin(string login, string senha)
        {
            Retorno<SelectLoginDTO> retorno = new Retorno<SelectLoginDTO>();

            try
            {
                var retornoLogin = _usuarioRepositorio.SelectLogin(login, senha);

                // A null Data is the only failure signal checked here. In that case a fresh
                // retorno is returned, so any Sucesso or Mensagem the repository set is dropped.
                if (retornoLogin.Data == null)
                {
                    retorno.Sucesso = false;
                    retorno.Mensagem = "Login ou Senha Inválido!";
                    return retorno;
                }
                else
                {
                    // The repository's Retorno object replaces the local one, so its Sucesso and
                    // Mensagem pass through as they are.
                    retorno = retornoLogin;
                    var teste = retorno.Data;
                }
            }
            catch (Exception ex)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "erro por favos entrar em contato com o administrador do sistema!";
            }

            return retorno;
        }

        /// <summary>
        /// Loads the login payload for a user id and applies two gates before handing it back:
        /// first the payload's own Sucesso flag, then a terms-of-use check that applies to one
        /// company only.
        /// </summary>
        public Retorno<SelectLoginDTO> SelectLoginUsuario(int IdUsuario)
        {
            Retorno<SelectLoginDTO> retorno = new Retorno<SelectLoginDTO>();

            try
            {
                var retornoLogin = _usuarioRepositorio.SelectLoginUsuario(IdUsuario);


                // The flag checked here lives on the payload (Data), not on the outer Retorno;
                // when it is false, its message is copied into a fresh result. If Data is null,
                // this dereference throws and the catch produces the generic message.
                if (retornoLogin.Data.Sucesso == false)
                {
                    retorno.Sucesso = retornoLogin.Data.Sucesso;
                    retorno.Mensagem = retornoLogin.Data.Mensagem;
                    return retorno;
                }

                // An IdUsuario of 0 skips the terms check entirely and falls through to return the
                // payload.
                if (retornoLogin.Data.IdUsuario != 0)
                {
                    // Only payloads with IdEmpresa 42 are gated on AceiteTermos. A null
                    // AceiteTermos converts to false and so counts as not accepted.
                    if (retornoLogin.Data.IdEmpresa == 42 && (!Convert.ToBoolean(retornoLogin.Data.AceiteTermos)))
                    {
                        retorno.Sucesso = false;
                        retorno.Mensagem = "Os termos de uso e política de privacidade não foram aceitos!";
                        return retorno;
                    }
                }

                // Reached when the payload succeeded and either IdUsuario is 0, IdEmpresa isn't
                // 42, or the terms were accepted; the repository's Retorno is returned as it is.
                retorno = retornoLogin;
                var teste = retorno.Data;
            }
            catch (Exception ex)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "erro por favos entrar em contato com o administrador do sistema!";
            }

            return retorno;
        }

        /// <summary>
        /// Web variant of the login check; caminhoImagem goes straight to the repository along with
        /// the credentials. Unlike SelectLogin, a null Data yields Sucesso false with no message
        /// set here.
        /// </summary>
        public Retorno<SelectLoginWebDTO> SelectLoginWeb(string login, string senha, string caminhoImagem)
        {
            Retorno<SelectLoginWebDTO> retorno = new Retorno<SelectLoginWebDTO>();

            try
            {
                var retornoLogin = _usuarioRepositorio.SelectLoginWeb(login, senha, caminhoImagem);

                

                if (retornoLogin.Data == null)
                {
                    retorno.Sucesso = false;
                    return retorno;
                }

                // The repository's Retorno, including its own Sucesso and Mensagem, replaces the
                // local one.
                retorno = retornoLogin;
                
                
            }
            catch (Exception ex)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "erro por favos entrar em contato com o administrador do sistema!";
            }

            return retorno;
        }

        #region Usuario por ID
        /// <summary>
        /// Plain lookup wrapper: whatever the repository returns, null included, becomes Data with
        /// no check. Only an exception sets Sucesso to false.
        /// </summary>
        public Retorno<UsuarioDTO> SelectUsuario(int idUsuario, string caminhoImagem)
        {
            Retorno<UsuarioDTO> retorno = new Retorno<UsuarioDTO>();

            try
            {
                retorno.Data = _usuarioRepositorio.SelectUsuario(idUsuario, caminhoImagem);
            }
            catch (Exception ex)
            {
                // The error is recorded against idUsuario before the fixed "not found" text, so
                // callers see the same message whatever the exception was.
                ErroBusiness erro = new ErroBusiness();
                erro.IncluirErro(idUsuario, ex.StackTrace, ex.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = "Nenhum usuário foi encontrado!";
            }

            return retorno;
        }

        /// <summary>
        /// Same wrapper pattern, scoped by company; idEmpresa goes to the repository, but only
        /// idUsuario is used when recording an error.
        /// </summary>
        public Retorno<UsuarioPorIdDTO> SelectUsuarioPorId(int idUsuario, int idEmpresa)
        {
            Retorno<UsuarioPorIdDTO> retorno = new Retorno<UsuarioPorIdDTO>();
            try
            {
                retorno.Data = _usuarioRepositorio.SelectUsuarioPorId(idUsuario, idEmpresa);
            }
            catch (Exception ex)
            {
                ErroBusiness erro = new ErroBusiness();
                erro.IncluirErro(idUsuario, ex.StackTrace, ex.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = "Nenhum usuário foi encontrado !";
            }

            return retorno;
        }
        #endregion

        #region UsuarioDetalhado
        /// <summary>
        /// Returns a raw DataSet, leaving table layout and column names to the repository and the
        /// caller.
        /// </summary>
        public Retorno<DataSet> SelectUsuarioDetalhado(int idUsuario)
        {
            Retorno<DataSet> retorno = new Retorno<DataSet>();

            try
            {
                retorno.Data = _usuarioRepositorio.SelectUsuarioDetalhado(idUsuario);
            }
            catch (Exception ex)
            {
                ErroBusiness erro = new ErroBusiness();
                erro.IncluirErro(idUsuario, ex.StackTrace, ex.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = "Nenhum usuário foi encontrado!";
            }

            return retorno;
        }
        #endregion
        #region Usuario Update
        /// <summary>
        /// Returns the record as a UsuarioCadastroDTO, the same DTO type that AlterarUsuario and
        /// InsertUsuarioCadastro accept.
        /// </summary>
        public Retorno<UsuarioCadastroDTO> SelectUsuarioUpdate(int idUsuario, string caminhoImagem)
        {
            Retorno<UsuarioCadastroDTO> retorno = new Retorno<UsuarioCadastroDTO>();

            try
            {
                retorno.Data = _usuarioRepositorio.SelectUsuarioUpdate(idUsuario, caminhoImagem);
            }
            catch (Exception ex)
            {
                ErroBusiness erro = new ErroBusiness();
                erro.IncluirErro(idUsuario, ex.StackTrace, ex.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = "Nenhum usuário foi encontrado!";
            }

            return retorno;
        }
        #endregion
        #region UsuarioTodos
        /// <summary>
        /// Company-wide listing. Errors are recorded with a null user id because no single user is
        /// involved.
        /// </summary>
        public Retorno<List<UsuarioDTO>> SelectTodosUsuario(int IdEmpresa)
        {
            Retorno<List<UsuarioDTO>> retorno = new Retorno<List<UsuarioDTO>>();

            try
            {
                retorno.Data = _usuarioRepositorio.SelectTodosUsuario(IdEmpresa);
            }
            catch (Exception ex)
            {
                ErroBusiness erro = new ErroBusiness();
                erro.IncluirErro(null, ex.StackTrace, ex.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = "Nenhum usuário foi encontrado!";
            }

            return retorno;
        }
        #endregion
        #region UsuarioTodosIdCliente
        /// <summary>
        /// The IdCliente array is passed to the repository unchecked; no null or empty-array
        /// handling happens here.
        /// </summary>
        public Retorno<List<UsuarioDTO>> SelectTodosUsuarioPorIdCliente(int IdEmpresa, int[] IdCliente)
        {
            Retorno<List<UsuarioDTO>> retorno = new Retorno<List<UsuarioDTO>>();

            try
            {
                retorno.Data = _usuarioRepositorio.SelectTodosUsuarioPorIdCliente(IdEmpresa, IdCliente);
            }
            catch (Exception ex)
            {
                ErroBusiness erro = new ErroBusiness();
                erro.IncluirErro(null, ex.StackTrace, ex.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = "Nenhum usuário foi encontrado!";
            }

            return retorno;
        }
        #endregion

        /// <summary>
        /// DataAtualizacao and caminhoImagem are forwarded as given; this method adds only the
        /// error handling and a location-specific failure message.
        /// </summary>
        public Retorno<List<LocalizacaoUsuarioDTO>> SelectLocalizacaoUsuario(int idUsuario, DateTime DataAtualizacao, string caminhoImagem)
        {
            Retorno<List<LocalizacaoUsuarioDTO>> retorno = new Retorno<List<LocalizacaoUsuarioDTO>>();

            try
            {
                retorno.Data = _usuarioRepositorio.SelectLocalizacaoUsuario(idUsuario, DataAtualizacao, caminhoImagem);               
            }
            catch (Exception ex)
            {
                ErroBusiness erro = new ErroBusiness();
                erro.IncluirErro(idUsuario, ex.StackTrace, ex.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao carregar a localização usuário!";
            }

            return retorno;
        }

        /// <summary>
        /// IdUsuario takes no part in the lookup itself, because only IdEmpresa and Codigo reach
        /// the repository. It serves only as the id recorded on failure.
        /// </summary>
        public Retorno<UsuarioDTO> SelectUsuarioPorCodigo(int IdEmpresa, int IdUsuario, string Codigo)
        {
            Retorno<UsuarioDTO> retorno = new Retorno<UsuarioDTO>();

            try
            {
                retorno.Data = _usuarioRepositorio.SelectUsuarioPorCodigo(IdEmpresa, Codigo);
            }
            catch (Exception ex)
            {
                ErroBusiness erro = new ErroBusiness();
                erro.IncluirErro(IdUsuario, ex.StackTrace, ex.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = "Nenhum usuário foi encontrado!";
            }

            return retorno;
        }

        /// <summary>
        /// The repository call receives only IdEmpresa, and Data is a single string. IdUsuario
        /// again serves only for error recording.
        /// </summary>
        public Retorno<string> SelectUsuarioEmpresa(int IdEmpresa, int IdUsuario)
        {
            Retorno<string> retorno = new Retorno<string>();

            try
            {
                retorno.Data = _usuarioRepositorio.SelectUsuarioEmpresa(IdEmpresa);
            }
            catch (Exception ex)
            {
                ErroBusiness erro = new ErroBusiness();
                erro.IncluirErro(IdUsuario, ex.StackTrace, ex.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = "Nenhum usuário foi encontrado!";
            }

            return retorno;
        }

        /// <summary>
        /// Both ids reach the repository here, unlike SelectUsuarioEmpresa.
        /// </summary>
        public Retorno<List<UsuarioDTO>> SelectUsuarioPorEmpresa(int IdEmpresa, int IdUsuario)
        {
            Retorno<List<UsuarioDTO>> retorno = new Retorno<List<UsuarioDTO>>();

            try
            {
                retorno.Data = _usuarioRepositorio.SelectUsuarioPorEmpresa(IdEmpresa, IdUsuario);
            }
            catch (Exception ex)
            {
                ErroBusiness erro = new ErroBusiness();
                erro.IncluirErro(IdUsuario, ex.StackTrace, ex.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = "Nenhum usuário foi encontrado!";
            }

            return retorno;
        }

        /// <summary>
        /// Fetches the subordinates of idSuperior, then passes the list through Mapper.DynamicMap,
        /// targeting the same element type, before returning it.
        /// </summary>
        public Retorno<List<SelectSubordinadoDTO>> SelectSubordinados(int idSuperior, string caminhoImagem)
        {

            Retorno<List<SelectSubordinadoDTO>> retorno = new Retorno<List<SelectSubordinadoDTO>>();

            try
            {
                List<SelectSubordinadoDTO> listSelect = _usuarioRepositorio.SelectSubordinados(idSuperior, caminhoImagem);
                var resultado = Mapper.DynamicMap<List<SelectSubordinadoDTO>>(listSelect);
                retorno.Data = resultado;
            }
            catch (Exception ex)
            {
                ErroBusiness erro = new ErroBusiness();
                erro.IncluirErro(idSuperior, ex.StackTrace, ex.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = "Nenhum usuário foi encontrado!";
            }
            return retorno;
        }

        /// <summary>
        /// Data is a string passed through as it is; no date parsing or format check happens here.
        /// </summary>
        public Retorno<List<UsuarioClienteAgendaDTO>> SelectUsuarioClienteAgenda(int idUsuario, string Data)
        {
            Retorno<List<UsuarioClienteAgendaDTO>> retorno = new Retorno<List<UsuarioClienteAgendaDTO>>();

            try
            {
                retorno.Data = _usuarioRepositorio.SelectUsuarioClienteAgenda(idUsuario, Data);
            }
            catch (Exception ex)
            {
                ErroBusiness erro = new ErroBusiness();
                erro.IncluirErro(idUsuario, ex.StackTrace, ex.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = "Erro ao retornar usuário agenda";
            }
            return retorno;
        }

        /// <summary>
        /// Forwards to the repository; failures are recorded against idUsuario with a
        /// structure-specific message.
        /// </summary>
        public Retorno<List<SelectUsuarioEstruturaDTO>> SelectUsuarioEstrutura(int idUsuario)
        {
            Retorno<List<SelectUsuarioEstruturaDTO>> retorno = new Retorno<List<SelectUsuarioEstruturaDTO>>();

            try
            {
                retorno.Data = _usuarioRepositorio.SelectUsuarioEstrutura(idUsuario);
            }
            catch (Exception ex)
            {
                ErroBusiness erro = new ErroBusiness();
                erro.IncluirErro(idUsuario, ex.StackTrace, ex.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = "Erro ao retornar usuário estrutura";
            }

            return retorno;
        }

        #region ImagemUsuario

        /// <summary>
        /// Replaces a user's profile image: loads the user, stores the new file name, saves, then
        /// deletes the previous file from disk. The database is saved before the old file is
        /// touched, so a save that throws leaves the old file in place. The two paths play
        /// different roles: caminhoSelectImagem prefixes the name returned to the caller (for
        /// example "img/" plus "a.jpg" gives "img/a.jpg"), while caminhoInsertImagem is the disk
        /// directory where the old file is looked up.
        /// </summary>
        public Retorno<string> InsertImagemUsuario(int idUsuario, string imagem, string caminhoSelectImagem, string caminhoInsertImagem)
        {
            Retorno<string> retorno = new Retorno<string>();
            try
            {
                // If GetById returns null, reading Imagem throws and the catch reports the generic
                // image error.
                var usuario = _usuarioRepositorio.GetById(idUsuario);
                var imagemAntiga = usuario.Imagem;
                usuario.Imagem = imagem;
                _usuarioRepositorio.Save(usuario);
                // Only the bare file name is stored on the user; the value returned to the caller
                // is the prefixed path.
                retorno.Data = caminhoSelectImagem + imagem;

                // Deletion is skipped when the user had no previous image or the file is not on
                // disk, so a missing old file does not fail the call.
                if (!string.IsNullOrEmpty(imagemAntiga) && File.Exists(Path.Combine(caminhoInsertImagem, imagemAntiga)))
                {
                    File.Delete(Path.Combine(caminhoInsertImagem, imagemAntiga));
                }

                retorno.Mensagem = "Imagem do perfil alterada com sucesso!";
            }
            catch (Exception ex)
            {
                ErroBusiness erro = new ErroBusiness();
                retorno.Sucesso = false;
                erro.IncluirErro(idUsuario, ex.StackTrace, ex.Message);
                retorno.Mensagem = "Ocorreu um erro ao alterar a imagem do perfil";
            }
            return retorno;
        }

        /// <summary>
        /// Saves a new facial-validation record and returns its generated Id. It also changes the
        /// caller's DTO: Ativo becomes true and DataInclusao the current time.
        /// </summary>
        public Retorno<int> InsertImagemValidacaoFacial(ValidacaoFacialDTO validacaoFacial)
        {
            Retorno<int> retorno = new Retorno<int>();
            try
            {
                validacaoFacial.Ativo = true;
                validacaoFacial.DataInclusao = DateTime.Now;

                // Unlike InsertUsuario, no caller context is passed to Save here.
                var validacao = _validacaoFacialRepositorio.Save(InsertEntidadeValidacaoFacial(validacaoFacial));

                // A null from Save is treated as a failed write and gets the same message as an
                // exception.
                if (validacao != null)
                {
                    retorno.Data = validacao.Id;
                }
                else
                {
                    retorno.Sucesso = false;
                    retorno.Mensagem = "Erro ao Salvar Imagem";
                }
            }
            catch (Exception ex)
            {
                // The exception is not recorded through ErroBusiness on this path.
                retorno.Sucesso = false;
                retorno.Mensagem = "Erro ao Salvar Imagem";
            }

            return retorno;
        }
        /// <summary>
        /// Builds the entity from the DTO's ids, GUID and image name. Ativo and DataInclusao are
        /// always set here, whatever the DTO holds.
        /// </summary>
        public ValidacaoFacial InsertEntidadeValidacaoFacial(ValidacaoFacialDTO validacaoFacial)
        {
            // Convert.ToDateTime with a DateTime argument returns that same value, so the pt-br
            // format provider does not change the stored time.
            var Entidade = new ValidacaoFacial
            {
                IdUsuario = validacaoFacial.IdUsuario,
                IdEmpresa = validacaoFacial.IdEmpresa,
                GUID = validacaoFacial.GUID,
                Imagem = validacaoFacial.Imagem,
                Ativo = true,
                DataInclusao = Convert.ToDateTime(DateTime.Now, System.Globalization.CultureInfo.GetCultureInfo("pt-br").DateTimeFormat)
            };

            return Entidade;
        }

        /// <summary>
        /// Forwards to the facial-validation repository; caminhoImagem is passed along for the
        /// returned record.
        /// </summary>
        public Retorno<ValidacaoFacialDTO> SelectValidacaoFacial(int idEmpresa, int idUsuario, string caminhoImagem)
        {
            Retorno<ValidacaoFacialDTO> retorno = new Retorno<ValidacaoFacialDTO>();

            try
            {
                retorno.Data = _validacaoFacialRepositorio.SelectValidacaoFacial(idEmpresa, idUsuario, caminhoImagem);
            }
            catch (Exception ex)
            {
                ErroBusiness erro = new ErroBusiness();
                erro.IncluirErro(idUsuario, ex.StackTrace, ex.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = "Erro ao retornar imagem";
            }

            return retorno;
        }
        #endregion
        /// <summary>
        /// Forwards to the repository; failures are recorded against idUsuario with an
        /// indicators-specific message.
        /// </summary>
        public Retorno<IndicadoresUsuarioLogadoDTO> SelectIndicadoresUsuarioLogado(int idUsuario, string caminhoImagem)
        {
            Retorno<IndicadoresUsuarioLogadoDTO> retorno = new Retorno<IndicadoresUsuarioLogadoDTO>();
            try
            {
                retorno.Data = _usuarioRepositorio.SelectIndicadoresUsuarioLogado(idUsuario, caminhoImagem);
            }
            catch (Exception ex)
            {
                ErroBusiness erro = new ErroBusiness();
                erro.IncluirErro(idUsuario, ex.StackTrace, ex.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = "Erro ao retornar indicadores usuário";
            }
            return retorno;
        }
        #region InserirUsuario
        /// <summary>
        /// Creates a user from a request DTO inside the caller's context and returns the new Id.
        /// Unlike most methods here, the exception's own message is returned to the caller, and
        /// nothing is recorded through ErroBusiness.
        /// </summary>
        public Retorno<int> InsertUsuario(Context context, UsuarioRequisicaoDTO UsuarioRequisicao)
        {
            Retorno<int> retorno = new Retorno<int>();

            try
            {
                // InsertEntidade runs inside the try, so a null CPF on the request throws there
                // and its exception text becomes the failure message.
                var usuario = _usuarioRepositorio.Save(context, InsertEntidade(UsuarioRequisicao));

                if (usuario != null)
                {
                    retorno.Data = usuario.Id;
                }
                else
                {
                    retorno.Sucesso = false;
                    retorno.Mensagem = "Erro ao Salvar Usuario";
                }
            }
            catch (Exception ex)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = ex.Message;
            }

            return retorno;
        }
        /// <summary>
        /// Builds a new active Usuario from the request. CPF is stored with "-" and "." removed, so
        /// "123.456.789-00" becomes "12345678900". When Login or Senha is null, that stripped CPF
        /// is used instead; only null triggers this fallback. Codigo is copied as given, unlike in
        /// InsertEntidadeUsuario.
        /// </summary>
        private Usuario InsertEntidade(UsuarioRequisicaoDTO UsuarioRequisicao)
        {

            var Entidade = new Usuario
            {
                Nome = UsuarioRequisicao.Nome,
                Codigo = UsuarioRequisicao.Codigo,
                CPF = UsuarioRequisicao.CPF.Replace("-", "").Replace(".", ""),
                Login = UsuarioRequisicao.Login == null ? UsuarioRequisicao.CPF.Replace("-", "").Replace(".", "") : UsuarioRequisicao.Login,
                Senha = UsuarioRequisicao.Senha == null ? UsuarioRequisicao.CPF.Replace("-", "").Replace(".", "") : UsuarioRequisicao.Senha,
                Imagem = UsuarioRequisicao.Imagem,
                IdEmpresa = UsuarioRequisicao.IdEmpresa,
                PIS = UsuarioRequisicao.PIS,
                DataAdmissao = UsuarioRequisicao.DataAdmissao,
                CarteiraTrabalho = UsuarioRequisicao.CarteiraTrabalho,
                Ativo = true,
                DataInclusao = Convert.ToDateTime(DateTime.Now, System.Globalization.CultureInfo.GetCultureInfo("pt-br").DateTimeFormat)
            };

            return Entidade;

        }
        #endregion

        #region ExtrairUsuario
        /// <summary>
        /// Export listing returned as a DataSet; Status and CampoBusca are forwarded unchanged.
        /// Failures are not recorded through ErroBusiness.
        /// </summary>
        public Retorno<DataSet> SelectExtrairUsuarios(int IdEmpresa, int IdUsuario, bool Status, string CampoBusca)
        {
            Retorno<DataSet> retorno = new Retorno<DataSet>();

            try
            {
                retorno.Data = _usuarioRepositorio.SelectExtrairUsuarios(IdEmpresa, IdUsuario, Status, CampoBusca);
            }
            catch (Exception ex)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar usuário!";
            }

            return retorno;
        }
        #endregion

        /*************** INICIO PAINEL **************/

        #region Listar
        public Retorno<DataSet> SelectCadastroUsuario(int IdEmpresa, int IdUsuario, bool Status, string CampoBusca)
        {
            // Same shape as SelectExtrairUsuarios but backed by a different repository query.
            // Failures get the same message and are not recorded through ErroBusiness.
            Retorno<DataSet> retorno = new Retorno<DataSet>();

            try
            {
                retorno.Data = _usuarioRepositorio.SelectCadastroUsuario(IdEmpresa, IdUsuario, Status, CampoBusca);
            }
            catch (Exception ex)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar usuário!";
            }

            return retorno;
        }
        #endregion
        #region Listar por Cliente
        /// <summary>
        /// Adds a client-id array to the listing filters; the array goes to the repository
        /// unchecked.
        /// </summary>
        public Retorno<DataSet> SelectCadastroUsuarioPorCliente(int IdEmpresa, int IdUsuario, bool Status, string CampoBusca, int[] Cliente)
        {
            Retorno<DataSet> retorno = new Retorno<DataSet>();

            try
            {
                retorno.Data = _usuarioRepositorio.SelectCadastroUsuarioPorCliente(IdEmpresa, IdUsuario, Status, CampoBusca, Cliente);
            }
            catch (Exception ex)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar usuário!";
            }

            return retorno;
        }
        #endregion

        #region AtivarInativar Usuario
        /// <summary>
        /// Only the id is passed, so the repository decides whether the user ends up active or
        /// inactive. The same success message is used either way.
        /// </summary>
        public Retorno AtivarDesativarUsuario(int idUsuario)
        {
            Retorno retorno = new Retorno();

            try
            {
                _usuarioRepositorio.AtivarDesativarUsuario(idUsuario);
                retorno.Mensagem = "O Usuário foi alterado com sucesso";
            }
            catch (Exception ex)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Erro ao alterar o Usuario!";
            }
            return retorno;
        }
        #endregion
        #region SelecionaIdioma
        /// <summary>
        /// Forwards the language id without validating it; the message text is shared with the
        /// activation method.
        /// </summary>
        public Retorno SelecionaIdioma(int idUsuario, int idIdioma)
        {
            Retorno retorno = new Retorno();

            try
            {
                //Sobreescreve o idioma
                _usuarioRepositorio.SelecionaIdioma(idUsuario, idIdioma);
                retorno.Mensagem = "O Usuário foi alterado com sucesso";
            }
            catch (Exception ex)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Erro ao alterar o Usuario!";
            }
            return retorno;
        }
        #endregion
        #region InserirUsuario
        /// <summary>
        /// Full-form counterpart of InsertUsuario; it builds the entity with InsertEntidadeUsuario,
        /// and on exception it returns the raw exception message.
        /// </summary>
        public Retorno<int> InsertUsuarioCadastro(Context context, UsuarioCadastroDTO Usuario)
        {
            Retorno<int> retorno = new Retorno<int>();

            try
            {
                var usuario = _usuarioRepositorio.Save(context, InsertEntidadeUsuario(Usuario));

                if (usuario != null)
                {
                    retorno.Data = usuario.Id;
                }
                else
                {
                    retorno.Sucesso = false;
                    retorno.Mensagem = "Erro ao Salvar Usuario";
                }
            }
            catch (Exception ex)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = ex.Message;
            }

            return retorno;
        }

        /// <summary>
        /// Updates a user and related data in sequence: the user row, then the work-hour rows, then
        /// the address. Address handling depends on CEP. With no CEP, the address is left alone and
        /// success is reported. With a CEP, the address is saved through EnderecoBusiness, and a
        /// user-address link is inserted only when Endereco.Id is 0. The repository calls and the
        /// link insertion receive contexto; AlterarEndereco does not.
        /// </summary>
        public Retorno AlterarUsuario(Context contexto, UsuarioCadastroDTO UsuarioDTO)
        {
            Retorno retorno = new Retorno();

            try
            {
                // Runs first; the later link step uses UsuarioDTO.Id as the user id.
                _usuarioRepositorio.AlterarUsuario(contexto, UsuarioDTO);

                EnderecoBusiness ebl = new EnderecoBusiness();

                //criar enderecoEntidade 
                EnderecoRepositorio enderecoRepositorio = new EnderecoRepositorio();

                // If Endereco is null, the CEP check below throws and the whole call reports
                // failure.
                EnderecoDTO enderecoDTO = UsuarioDTO.Endereco;

                // Written before the address step, whether or not an address was sent.
                _usuarioCargaHorariaRepositorio.InsertUpdateUsuarioCargaHoraria(contexto, UsuarioDTO);

                if (!string.IsNullOrEmpty(enderecoDTO.CEP))
                {
                    
                    // For a new address, Data from this call is converted with Convert.ToInt32 on
                    // its string form further down; a null Data or non-numeric text throws into
                    // the catch.
                    var teste = (ebl.AlterarEndereco(enderecoDTO));

                    // When Id is non-zero, no link row is added, no message is set on this path,
                    // and the result of AlterarEndereco is not looked at.
                    if (enderecoDTO.Id == 0)
                    {
                        UsuarioEnderecoDTO usuarioEnderecoDTO = new UsuarioEnderecoDTO();
                        usuarioEnderecoDTO.IdUsuario = UsuarioDTO.Id;
                        usuarioEnderecoDTO.IdEndereco = Convert.ToInt32(teste.Data.ToString());

                        //inserir usuario endereco
                        UsuarioEnderecoBusiness usuarioEnderecoBll = new UsuarioEnderecoBusiness();
                        var retornoUsuarioEndereco = usuarioEnderecoBll.InsertUsuarioEndereco(contexto, usuarioEnderecoDTO);

                        // On the new-address branch, only the link insertion's outcome decides the
                        // message.
                        if (retornoUsuarioEndereco.Sucesso == true)
                        {
                            retorno.Mensagem = "Usuario alterado com sucesso!";
                        }
                        else
                        {
                            retorno.Sucesso = false;
                            retorno.Mensagem = "Erro ao alterar Usuario";
                        }
                    }
                    
                }
                else
                {
                 

                    // Without a CEP, success is reported after only the user and work-hour
                    // updates.
                    retorno.Mensagem = "Usuario alterado com sucesso!";
                }

                
            }
            catch (Exception ex)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Erro ao alterar Usuario!";
            }

            return retorno;
        }

        /// <summary>
        /// Builds a new active Usuario from the full registration DTO. Codigo, Login and Senha each
        /// fall back to the CPF with "-" and "." removed when they are null. DataAtualizacao starts
        /// as null, and the inclusion time is the current time unchanged.
        /// </summary>
        private Usuario InsertEntidadeUsuario(UsuarioCadastroDTO Usuario)
        {

            var Entidade = new Usuario
            {
                Nome = Usuario.Nome
            };

            // Each CPF use strips the punctuation again. A null CPF throws on the first line that
            // reads it, and InsertUsuarioCadastro returns that exception's text.
            Entidade.Codigo = Usuario.Codigo == null ? Usuario.CPF.Replace("-", "").Replace(".", "") : Usuario.Codigo;
            Entidade.CPF = Usuario.CPF.Replace("-", "").Replace(".", "");
            Entidade.Login = Usuario.Login == null ? Usuario.CPF.Replace("-", "").Replace(".", "") : Usuario.Login;
            Entidade.Senha = Usuario.Senha == null ? Usuario.CPF.Replace("-", "").Replace(".", "") : Usuario.Senha;
            Entidade.Imagem = Usuario.Imagem;
            Entidade.IdEmpresa = Usuario.IdEmpresa;
            Entidade.IdDiaSemanaRodizio = Usuario.IdDiaSemanaRodizio;
            // Only "(", ")" and "-" are removed, and null stays null. "(11)98765-4321" becomes
            // "11987654321", while "(11) 98765-4321" keeps its space as "11 987654321".
            Entidade.Celular = (Usuario.Celular != null) ? Usuario.Celular.Replace("(", "").Replace(")", "").Replace("-", "") : Usuario.Celular;
            Entidade.Ferista = Usuario.Ferista;
            Entidade.HoraEntrada = Usuario.HoraEntrada;
            Entidade.HoraSaida = Usuario.HoraSaida;
            Entidade.Ativo = true;
            Entidade.DataInclusao = Convert.ToDateTime(DateTime.Now, System.Globalization.CultureInfo.GetCultureInfo("pt-br").DateTimeFormat);
            Entidade.DataAtualizacao = null;

            return Entidade;

        }

        /// <summary>
        /// Returns true when any user of idEmpresa has exactly this CPF string. The match is exact,
        /// so a CPF still holding "." or "-" won't match one stored in the stripped form the
        /// builders produce. It opens its own Context, which the using block disposes.
        /// </summary>
        private bool ValidaDuplicidade(int idEmpresa, string cpf)
        {
            bool valida = false;

            using (Context _context = new Context())
            {
                var u = _context.Usuarios.FirstOrDefault(x => x.IdEmpresa == idEmpresa && x.CPF == cpf);

                if (u != null)
                    valida = true;
            }

            return valida;
        }

        /// <summary>
        /// Loads a user entity, maps it to UsuarioCadastroDTO with AutoMapper, and fills in the
        /// first address's city name and state abbreviation by querying Cidades and Estados through
        /// a separately created Context.
        /// </summary>
        public Retorno<UsuarioCadastroDTO> SelectUsuario(int IdUsuario)
        {
            // Cria o objeto que vai ser retornado na função
            Retorno<UsuarioCadastroDTO> retorno = new Retorno<UsuarioCadastroDTO>();

            Context ctx = new Context();

            try
            {
                //obtem o usuario para ser convertido em DTO
                Usuario usuario = _usuarioRepositorio.SelectUsuario(IdUsuario);

                //converte 
                retorno.Data = Mapper.DynamicMap<UsuarioCadastroDTO>(usuario);

                // If ListaUsuarioEndereco is null, this throws and ends in "not found"; an empty
                // list skips the address filling and leaves Endereco as mapped.
                if (retorno.Data.ListaUsuarioEndereco.Count > 0)
                {
                    // Only the first linked address, in list order, is used.
                    retorno.Data.Endereco = retorno.Data.ListaUsuarioEndereco.Select((s) => { return s.Endereco; }).FirstOrDefault();

                    // First throws when no city has this IdCidade, turning the whole call into
                    // "not found". The state uses FirstOrDefault, so a missing state instead fails
                    // when estado.UF is read.
                    Cidade cidade = ctx.Cidades.Where(w => w.Id == retorno.Data.Endereco.IdCidade).First();
                    Estado estado = ctx.Estados.Where(w => w.Id == cidade.IdEstado).FirstOrDefault();
                    retorno.Data.Endereco.Cidade = cidade.Nome;
                    retorno.Data.Endereco.UF = estado.UF;
                }

            }
            catch (Exception ex)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Nenhum Usuario encontrado!";
            }

            return retorno;
        }

        #endregion

        #region UsuarioChat
        /// <summary>
        /// Unlike the other lookups, the error is recorded against the company id, and the
        /// "_IdEmpresa" suffix on the message is the only sign of that in the record.
        /// </summary>
        public Retorno<List<UsuarioChatDTO>> SelectUsuarioChat(int idEmpresa, int idUsuario, string caminhoImagem)
        {
            Retorno<List<UsuarioChatDTO>> retorno = new Retorno<List<UsuarioChatDTO>>();

            try
            {
                retorno.Data = _usuarioRepositorio.SelectUsuarioChat(idEmpresa, idUsuario, caminhoImagem);
            }
            catch (Exception ex)
            {
                ErroBusiness erro = new ErroBusiness();
                erro.IncluirErro(idEmpresa, ex.StackTrace, ex.Message + "_IdEmpresa");
                retorno.Sucesso = false;
                retorno.Mensagem = "Nenhum usuário foi encontrado!";
            }

            return retorno;
        }
        #endregion

        #region CronLatLong

        /// <summary>
        /// Takes no arguments, and all the work happens in the repository call. This is the one
        /// method here that sets Sucesso to true explicitly.
        /// </summary>
        public Retorno AtualizarLatLongUsuarioRobo()
        {
            Retorno retorno = new Retorno();

            try
            {
                _usuarioRepositorio.AtualizarLatLongUsuarioRobo();
                retorno.Sucesso = true;
                retorno.Mensagem = "Lat/Long atualizado!";
            }
            catch (Exception ex)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Erro ao atualizar lat/long Usuario!";
            }
            return retorno;
        }


        /// <summary>
        /// Forwards to the repository; failures are recorded against idUsuario with an
        /// address-specific message.
        /// </summary>
        public Retorno<List<EnderecoDTO>> SelectUsuarioEnderecoLatLong(int idUsuario)
        {
            Retorno<List<EnderecoDTO>> retorno = new Retorno<List<EnderecoDTO>>();

            try
            {
                retorno.Data = _usuarioRepositorio.SelectUsuarioEnderecoLatLong(idUsuario);
            }
            catch (Exception ex)
            {
                ErroBusiness erro = new ErroBusiness();
                erro.IncluirErro(idUsuario, ex.StackTrace, ex.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = "Nenhum endereço foi encontrado!";
            }

            return retorno;
        }

      

        #endregion

        #region Gamefication

        /// <summary>
        /// Awards points only when IdEmpresa is 8, making two PontuacaoBusiness calls; for any
        /// other company it does nothing. Exceptions are not caught here and reach the caller.
        /// </summary>
        private void VerificaGameficationLogin(int IdUsuario, int IdEmpresa)
        {
            PontuacaoBusiness ebl = new PontuacaoBusiness();

            if(IdEmpresa == 8)
            {
                ebl.InsertPontuacaoSincronismo(IdUsuario, IdEmpresa, 4); //Sincronismo
                ebl.InsertPontuacaoNivelBateria(IdUsuario, IdEmpresa, 7); //Bateria acima do minimo
            }
        }

        #endregion

        #region Senha
        /// <summary>
        /// Checks that the new password and its confirmation match before anything reaches the
        /// repository. The == comparison is ordinal and case-sensitive, and two nulls count as
        /// equal.
        /// </summary>
        public Retorno AlterarSenhaUsuario(int IdUsuario, string SenhaAntiga, string SenhaNova, string SenhaConfirmacao)
        {
            Retorno retorno = new Retorno();

            try
            {
                //Verifica se as senhas são iguais
                if(SenhaNova == SenhaConfirmacao)
                {
                    // The repository receives the old and new passwords, and its Retorno replaces
                    // the local one, so its Sucesso and Mensagem are what the caller sees.
                    retorno = _usuarioRepositorio.AlterarSenhaUsuario(IdUsuario, SenhaAntiga, SenhaNova);
                }
                else
                {
                    retorno.Sucesso = false;
                    retorno.Mensagem = "As senhas digitadas não são iguais!";
                }

                
            }
            catch (Exception ex)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao alterar a senha!";
            }
            return retorno;
        }
        /// <summary>
        /// Hands the reset entirely to the repository and returns its Retorno; only exceptions are
        /// mapped to a message here.
        /// </summary>
        public Retorno ResetarSenha(int IdUsuario)
        {
            Retorno retorno = new Retorno();

            try
            {
                retorno = _usuarioRepositorio.ResetarSenha(IdUsuario);
            }
            catch (Exception ex)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao alterar a senha!";
            }
            return retorno;
        }

        /// <summary>
        /// Overload keyed by CPF, which is passed as given, with no stripping of "." or "-" as the
        /// user builders do.
        /// </summary>
        public Retorno ResetarSenha(string CPF)
        {
            Retorno retorno = new Retorno();

            try
            {
                retorno = _usuarioRepositorio.ResetarSenha(CPF);
            }
            catch (Exception ex)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao alterar a senha!";
            }
            return retorno;
        }
        #endregion
    }
}
