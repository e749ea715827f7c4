/*
 * Serves user, agenda, location, game-score and facial-validation lookups to the app as JSON
 * streams. Every public method has the same shape. It builds an empty Retorno over a string-keyed
 * dictionary, calls a business class, converts the returned DTO with ToDtoApp, and hands the
 * Retorno to RetornoJsonApp.RetornoJson to serialise. Business failures pass their Sucesso and
 * Mensagem through. Exceptions are caught, so the caller always gets a body with Sucesso false and
 * a fixed message, and most handlers first record the exception through ErroBusiness.IncluirErro,
 * keyed by a user or company id. The three image-path fields are read once per instance and
 * forwarded to the business calls that take a path.
 */
using MibeTec.Erros;
using MibeTec.Game;
using MibeTec.Global;
using MibeTec.Usuarios;
using QualeMex.Game;
using QualeMex.ValidacaoFacial;
using ZenraVel.Retornos;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.ServiceModel.Activation;


namespace BririRex.App.Usuarios
{
    /// <summary>
    /// Business objects are created fresh inside each method, so the three path fields are the only
    /// state an instance holds between calls.
    /// </summary>
    public class ServiceAppUsuario : IServiceAppUsuario
    {
        /// <summary>
        /// Profile image path, forwarded by SelectUsuario, SelectLocalizacaoUsuario,
        /// SelectSubordinados and SelectUsuarioChat.
        /// </summary>
        private string caminhoImagem;        
        /// <summary>
        /// Used only by SelectIndicadoresUsuarioLogado.
        /// </summary>
        private string caminhoImagemApp;        
        /// <summary>
        /// Used only by SelectValidacaoFacial.
        /// </summary>
        private string caminhoImagemValidacaoFacial;        

        /// <summary>
        /// AppSettings returns null for a key that is absent, so a missing entry reaches the
        /// business calls as a null path rather than failing here.
        /// </summary>
        public ServiceAppUsuario()
        {
            caminhoImagem = ConfigurationManager.AppSettings["UrlSelectImagemPerfil"];
            caminhoImagemApp = ConfigurationManager.AppSettings["UrlSelectImagemApp"];
            caminhoImagemValidacaoFacial = ConfigurationManager.AppSettings["UrlSelectImagemValidacaoFacial"];
        }

        /// <summary>
        /// Both branches run ToDtoApp on Data, so on a rejected login the app still receives
        /// whatever Data the business layer returned, next to its failure message.
        /// </summary>
        public Stream SelectLogin(string login, string senha)
        {
            Retorno<IDictionary<string, object>> r = new Retorno<IDictionary<string, object>>();
            try
            {
                Retorno<QualeMex.Usuarios.SelectLoginDTO> retornoLoginUsuario = new UsuarioBusiness().SelectLogin(login, senha);

                if (retornoLoginUsuario.Sucesso)
                {
                    // Sucesso and Mensagem are left at the values Retorno starts with; only Data
                    // is filled.
                    r.Data = retornoLoginUsuario.Data.ToDtoApp();
                }
                else
                {
                    r.Data = retornoLoginUsuario.Data.ToDtoApp();
                    r.Sucesso = retornoLoginUsuario.Sucesso;
                    r.Mensagem = retornoLoginUsuario.Mensagem;
                }
            }
            catch (Exception)
            {
                r.Sucesso = false;
                r.Mensagem = "Login ou Senha Inválido!";
            }

            return RetornoJsonApp.RetornoJson(r);
        }

        /// <summary>
        /// This method branches on Data being non-null, not on Sucesso. A result carrying Data with
        /// Sucesso false is therefore sent as data with r's initial Sucesso, and only a null Data
        /// forwards the failure flag and message.
        /// </summary>
        public Stream SelectLoginUsuario(int IdUsuario)
        {
            Retorno<IDictionary<string, object>> r = new Retorno<IDictionary<string, object>>();
            try
            {
                Retorno<QualeMex.Usuarios.SelectLoginDTO> retornoLoginUsuario = new UsuarioBusiness().SelectLoginUsuario(IdUsuario);
                if (retornoLoginUsuario.Data != null)
                {
                    r.Data = retornoLoginUsuario.Data.ToDtoApp();
                }
                else
                {
                    r.Sucesso = retornoLoginUsuario.Sucesso;
                    r.Mensagem = retornoLoginUsuario.Mensagem;
                }
            }
            catch (Exception)
            {
                r.Sucesso = false;
                r.Mensagem = "Login ou Senha Inválido!";
            }

            return RetornoJsonApp.RetornoJson(r);
        }

        /// <summary>
        /// The profile image path is passed so the business layer can fill the returned user;
        /// errors are logged under IdUsuario.
        /// </summary>
        public Stream SelectUsuario(int IdUsuario)
        {
            Retorno<IDictionary<string, object>> r = new Retorno<IDictionary<string, object>>();
            try
            {
                Retorno<QualeMex.Usuarios.UsuarioDTO> retornoUsuario = new UsuarioBusiness().SelectUsuario(IdUsuario, caminhoImagem);
                if (retornoUsuario.Sucesso)
                {
                    r.Data = retornoUsuario.Data.ToDtoApp();
                }
                else
                {
                    r.Sucesso = false;
                    r.Mensagem = retornoUsuario.Mensagem;
                }
            }
            catch (Exception ex)
            {
                // IncluirErro runs inside the catch, so if the logging call itself throws, that
                // exception leaves the method and no JSON is returned.
                new ErroBusiness().IncluirErro(IdUsuario, ex.StackTrace, ex.Message);
                r.Sucesso = false;
                r.Mensagem = "Erro ao retornar usuário";
            }

            return RetornoJsonApp.RetornoJson(r);
        }

        /// <summary>
        /// IdEmpresa goes only to the business call; a logged error is recorded under IdUsuario
        /// alone.
        /// </summary>
        public Stream SelectUsuarioPorId(int IdUsuario, int IdEmpresa)
        {
            Retorno<IDictionary<string, object>> r = new Retorno<IDictionary<string, object>>();
            try
            {
                Retorno<QualeMex.Usuarios.UsuarioPorIdDTO> retornoUsuario = new UsuarioBusiness().SelectUsuarioPorId(IdUsuario, IdEmpresa);
                if (retornoUsuario.Sucesso)
                {
                    r.Data = retornoUsuario.Data.ToDtoApp();
                }
                else
                {
                    r.Sucesso = false;
                    r.Mensagem = retornoUsuario.Mensagem;
                }
            }
            catch (Exception ex)
            {
                new ErroBusiness().IncluirErro(IdUsuario, ex.StackTrace, ex.Message);
                r.Sucesso = false;
                r.Mensagem = "Erro ao retornar usuário";
            }

            return RetornoJsonApp.RetornoJson(r);
        }

        /// <summary>
        /// DataAtualizacao is forwarded unchanged, together with the profile image path, and the
        /// resulting list is converted as a whole by ToDtoApp.
        /// </summary>
        public Stream SelectLocalizacaoUsuario(int IdUsuario, DateTime DataAtualizacao)
        {
            Retorno<IDictionary<string, object>> r = new Retorno<IDictionary<string, object>>();
            try
            {
                Retorno<List<QualeMex.Global.LocalizacaoUsuarioDTO>> retornoLocalizacao = new UsuarioBusiness().SelectLocalizacaoUsuario(IdUsuario, DataAtualizacao, caminhoImagem);
                if (retornoLocalizacao.Sucesso)
                {
                    r.Data = retornoLocalizacao.Data.ToDtoApp();
                }
                else
                {
                    r.Sucesso = false;
                    r.Mensagem = retornoLocalizacao.Mensagem;
                }
            }
            catch (Exception ex)
            {
                new ErroBusiness().IncluirErro(IdUsuario, ex.StackTrace, ex.Message);
                r.Sucesso = false;
                r.Mensagem = "Ocorreu um erro ao carregar a localização usuário";
            }

            return RetornoJsonApp.RetornoJson(r);
        }

        /// <summary>
        /// There is no user id here, so an error is logged under IdSuperior.
        /// </summary>
        public Stream SelectSubordinados(int IdSuperior)
        {
            Retorno<IDictionary<string, object>> r = new Retorno<IDictionary<string, object>>();
            try
            {
                Retorno<List<QualeMex.Usuarios.SelectSubordinadoDTO>> retornoUsuario = new UsuarioBusiness().SelectSubordinados(IdSuperior, caminhoImagem);
                if (retornoUsuario.Sucesso)
                {
                    r.Data = retornoUsuario.Data.ToDtoApp();
                }
                else
                {
                    r.Sucesso = false;
                    r.Mensagem = retornoUsuario.Mensagem;
                }
            }
            catch (Exception ex)
            {
                new ErroBusiness().IncluirErro(IdSuperior, ex.StackTrace, ex.Message);
                r.Sucesso = false;
                r.Mensagem = "Erro ao retornar usuário";
            }

            return RetornoJsonApp.RetornoJson(r);
        }

        /// <summary>
        /// Data arrives as a string and is not parsed in this method; any format checking happens
        /// in the business call.
        /// </summary>
        public Stream SelectUsuarioClienteAgenda(int IdUsuario, string Data)
        {
            Retorno<IDictionary<string, object>> r = new Retorno<IDictionary<string, object>>();
            try
            {
                Retorno<List<QualeMex.Usuarios.UsuarioClienteAgendaDTO>> retornoUsuario = new UsuarioBusiness().SelectUsuarioClienteAgenda(IdUsuario, Data);
                if (retornoUsuario.Sucesso)
                {
                    r.Data = retornoUsuario.Data.ToDtoApp();
                }
                else
                {
                    r.Sucesso = false;
                    r.Mensagem = retornoUsuario.Mensagem;
                }
            }
            catch (Exception ex)
            {
                new ErroBusiness().IncluirErro(IdUsuario, ex.StackTrace, ex.Message);
                r.Sucesso = false;
                r.Mensagem = "Erro ao retornar usuário agenda";
            }

            return RetornoJsonApp.RetornoJson(r);
        }

        /// <summary>
        /// This is the one method that uses AgendaBusiness, and its Data is a DateTime rather than
        /// a string.
        /// </summary>
        public Stream SelectAgendaCalendario(int IdUsuario, DateTime Data)
        {
            Retorno<IDictionary<string, object>> r = new Retorno<IDictionary<string, object>>();
            try
            {
                Retorno<List<QualeMex.Global.AgendaCalendarioDTO>> retornoUsuario = new AgendaBusiness().SelectAgendaCalendario(IdUsuario, Data);
                if (retornoUsuario.Sucesso)
                {
                    r.Data = retornoUsuario.Data.ToDtoApp();
                }
                else
                {
                    r.Sucesso = false;
                    r.Mensagem = retornoUsuario.Mensagem;
                }
            }
            catch (Exception ex)
            {
                new ErroBusiness().IncluirErro(IdUsuario, ex.StackTrace, ex.Message);
                r.Sucesso = false;
                r.Mensagem = "Erro ao retornar usuário agenda";
            }

            return RetornoJsonApp.RetornoJson(r);
        }

        /// <summary>
        /// Same pattern as the other lookups, returning the structure list for IdUsuario.
        /// </summary>
        public Stream SelectUsuarioEstrutura(int IdUsuario)
        {
            Retorno<IDictionary<string, object>> r = new Retorno<IDictionary<string, object>>();
            try
            {
                Retorno<List<QualeMex.Usuarios.SelectUsuarioEstruturaDTO>> retornoUsuarioEstrutura = new UsuarioBusiness().SelectUsuarioEstrutura(IdUsuario);
                if (retornoUsuarioEstrutura.Sucesso)
                {
                    r.Data = retornoUsuarioEstrutura.Data.ToDtoApp();
                }
                else
                {
                    r.Sucesso = false;
                    r.Mensagem = retornoUsuarioEstrutura.Mensagem;
                }
            }
            catch (Exception ex)
            {
                new ErroBusiness().IncluirErro(IdUsuario, ex.StackTrace, ex.Message);
                r.Sucesso = false;
                r.Mensagem = "Erro ao retornar usuário estrutura";
            }

            return RetornoJsonApp.RetornoJson(r);
        }

        /// <summary>
        /// There is no else branch. When the business call returns null Data without throwing, r is
        /// serialised as constructed, with no failure flag or message set here.
        /// </summary>
        public Stream SelectValidacaoFacial(int idEmpresa, int IdUsuario)
        {
            Retorno<IDictionary<string, object>> r = new Retorno<IDictionary<string, object>>();
            try
            {
                Retorno<ValidacaoFacialDTO> retornoImagem = new UsuarioBusiness().SelectValidacaoFacial(idEmpresa, IdUsuario, caminhoImagemValidacaoFacial);
                if (retornoImagem.Data != null)
                {
                    r.Data = retornoImagem.Data.ToDtoApp();
                }
            }
            catch (Exception ex)
            {
                new ErroBusiness().IncluirErro(IdUsuario, ex.StackTrace, ex.Message);
                r.Sucesso = false;
                r.Mensagem = "Erro ao retornar imagem";
            }

            return RetornoJsonApp.RetornoJson(r);
        }

        /// <summary>
        /// This is the only call that receives caminhoImagemApp instead of the profile image path.
        /// </summary>
        public Stream SelectIndicadoresUsuarioLogado(int IdUsuario)
        {
            Retorno<IDictionary<string, object>> r = new Retorno<IDictionary<string, object>>();
            try
            {
                Retorno<QualeMex.Usuarios.IndicadoresUsuarioLogadoDTO> retornoIndicadores = new UsuarioBusiness().SelectIndicadoresUsuarioLogado(IdUsuario, caminhoImagemApp);
                if (retornoIndicadores.Sucesso)
                {
                    r.Data = retornoIndicadores.Data.ToDtoApp();
                }
                else
                {
                    r.Sucesso = false;
                    r.Mensagem = retornoIndicadores.Mensagem;
                }
            }
            catch (Exception ex)
            {
                new ErroBusiness().IncluirErro(IdUsuario, ex.StackTrace, ex.Message);
                r.Sucesso = false;
                r.Mensagem = "Erro ao retornar indicadores usuário";
            }

            return RetornoJsonApp.RetornoJson(r);
        }

        /// <summary>
        /// Rank and statement lookups go through PontuacaoGameUsuarioBusiness rather than
        /// UsuarioBusiness.
        /// </summary>
        public Stream SelectRankGame(int IdUsuario)
        {
            Retorno<IDictionary<string, object>> r = new Retorno<IDictionary<string, object>>();
            try
            {
                Retorno<RankGameDTO> retornoRank = new PontuacaoGameUsuarioBusiness().SelectRankGame(IdUsuario);
                if (retornoRank.Sucesso)
                {
                    r.Data = retornoRank.Data.ToDtoApp();
                }
                else
                {
                    r.Sucesso = false;
                    r.Mensagem = retornoRank.Mensagem;
                }
            }
            catch (Exception ex)
            {
                new ErroBusiness().IncluirErro(IdUsuario, ex.StackTrace, ex.Message);
                r.Sucesso = false;
                r.Mensagem = "Erro ao retornar rank game";
            }

            return RetornoJsonApp.RetornoJson(r);
        }

        /// <summary>
        /// The statement comes back as a list of ExtratoPontuacaoGameDTO and is converted as a
        /// whole.
        /// </summary>
        public Stream SelectExtratoPontuacaoGame(int IdUsuario)
        {
            Retorno<IDictionary<string, object>> r = new Retorno<IDictionary<string, object>>();
            try
            {
                Retorno<List<ExtratoPontuacaoGameDTO>> retornoPontuacao = new PontuacaoGameUsuarioBusiness().SelectExtratoPontuacaoGame(IdUsuario);
                if (retornoPontuacao.Sucesso)
                {
                    r.Data = retornoPontuacao.Data.ToDtoApp();
                }
                else
                {
                    r.Sucesso = false;
                    r.Mensagem = retornoPontuacao.Mensagem;
                }
            }
            catch (Exception ex)
            {
                new ErroBusiness().IncluirErro(IdUsuario, ex.StackTrace, ex.Message);
                r.Sucesso = false;
                r.Mensagem = "Erro ao retornar extrato pontuação game";
            }

            return RetornoJsonApp.RetornoJson(r);
        }

        /// <summary>
        /// Both ids and the profile image path are forwarded.
        /// </summary>
        public Stream SelectUsuarioChat(int IdEmpresa, int IdUsuario)
        {
            Retorno<IDictionary<string, object>> r = new Retorno<IDictionary<string, object>>();
            try
            {
                Retorno<List<QualeMex.Usuarios.UsuarioChatDTO>> retornoUsuario = new UsuarioBusiness().SelectUsuarioChat(IdEmpresa, IdUsuario, caminhoImagem);
                if (retornoUsuario.Sucesso)
                {
                    r.Data = retornoUsuario.Data.ToDtoApp();
                }
                else
                {
                    r.Sucesso = false;
                    r.Mensagem = retornoUsuario.Mensagem;
                }
            }
            catch (Exception ex)
            {
                // The error is keyed by IdEmpresa, not IdUsuario, and "_IdEmpresa" is appended to
                // the message so the stored entry shows which kind of id it holds.
                new ErroBusiness().IncluirErro(IdEmpresa, ex.StackTrace, ex.Message + "_IdEmpresa");
                r.Sucesso = false;
                r.Mensagem = "Erro ao retornar usuário";
            }

            return RetornoJsonApp.RetornoJson(r);
        }        
    }
}
