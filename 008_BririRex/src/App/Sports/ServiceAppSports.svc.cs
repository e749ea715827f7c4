/*
 * Serves the Sports mobile app. Each public operation takes request parameters or a DTO, calls one
 * business class and answers with the Stream that RetornoJsonApp.RetornoJson builds from a Retorno
 * envelope. Folder paths and integration credentials are read from appSettings once in the
 * constructor and passed to the business calls that need them. The shared flow is: create the
 * envelope, call the business layer, put the data converted by ConverterDTO.ToDtoApp into Data on
 * success or copy Sucesso and Mensagem otherwise, and on any exception set Sucesso to false with a
 * fixed message. The BS2 operations first get a token through the private AutenticacaoToken and
 * return early if that fails, and the two profile-image operations write a PNG to disk and delete
 * it again when the database update does not succeed.
 */
using MibeTec.Avaliacoes;
using MibeTec.Erros;
using MibeTec.Global;
using MibeTec.IntegracaoSportsBusiness.BS2;
using MibeTec.Sports;
using QualeMex.Global;
using QualeMex.IntegracaoSports.BS2;
using QualeMex.Sports;
using QualeMex.Treinamento;
using ZenraVel.Retornos;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Web.Script.Serialization;

namespace BririRex.App.Sports
{
    /// <summary>
    /// Serviço do APP do Sports
    /// </summary>
    public class ServiceAppSports : IServiceAppSports
    {
        // Caminhos das imagens
        private readonly string caminhoImagem;
        /// <summary>
        /// Passed to the login, profile image, feed, feed comment, test and billing queries, so
        /// that each business call can work with the app's image location.
        /// </summary>
        private readonly string caminhoImagemApp;
        /// <summary>
        /// Folder prefix where uploaded profile images are written. File names are joined to it by
        /// plain string concatenation, so the configured value must already end with a path
        /// separator or the file lands beside the folder under a combined name.
        /// </summary>
        private readonly string caminhoInsertImagemApp;
        /// <summary>
        /// Read only by SelectEtapaModuloCurso, which hands it to the course-stage query.
        /// </summary>
        private readonly string caminhoArquivoCurso;
        /// <summary>
        /// Read only by SelectFeed, together with caminhoImagemApp.
        /// </summary>
        private readonly string caminhoArquivoFeed;
        /// <summary>
        /// Read only by SelectPlanoAulaAluno.
        /// </summary>
        private readonly string caminhoImagemPlanoAula;

        //integração BS2
        private readonly string URLBaseBS2;
        /// <summary>
        /// This field and the next two are copied into a new AutenticacaoBS2DTO on every token
        /// request. They are never sent to the app.
        /// </summary>
        private readonly string UsuarioIntegracaoBS2;
        private readonly string SenhaIntegracaoBS2;
        private readonly string KeyAuthorizationBS2;
        /// <summary>
        /// SelectCampanhaApp picks this field or caminhoCampanhaIOS according to its Android flag.
        /// </summary>
        private readonly string caminhoCampanhaAndroid;
        private readonly string caminhoCampanhaIOS;
        /// <summary>
        /// Unlike the fields above it is not readonly, but the shown code assigns it only in the
        /// constructor. It is read by SelectDocumentoAssinaturaPorAluno.
        /// </summary>
        private string caminhoArquivoDocumentoAssinatura;
        /// <summary>
        /// Passed by SelectEmpresaApp as the fourth argument of EmpresaBusiness.SelectEmpresaApp.
        /// </summary>
        private string caminhoImagemEmpresaBiblioteca;

        /// <summary>
        /// Reads every setting on each construction. ConfigurationManager.AppSettings returns null
        /// for a missing key and nothing here checks for that, so a missing entry only shows up
        /// when the operation that uses the field runs.
        /// </summary>
        public ServiceAppSports()
        {
            caminhoImagem = ConfigurationManager.AppSettings["UrlSelectImagemPerfil"];
            caminhoImagemApp = ConfigurationManager.AppSettings["UrlSelectImagemAluno"];
            caminhoInsertImagemApp = ConfigurationManager.AppSettings["UrlInsertImagemAluno"];
            caminhoArquivoCurso = ConfigurationManager.AppSettings["UrlSelectArquivoCurso"];
            caminhoArquivoFeed = ConfigurationManager.AppSettings["UrlSelectArquivoFeed"];
            caminhoImagemPlanoAula = ConfigurationManager.AppSettings["UrlSelectImagemPlanoAula"];
            caminhoCampanhaAndroid = ConfigurationManager.AppSettings["UrlSelectImagemCampanhaSportsAndroid"];
            caminhoCampanhaIOS = ConfigurationManager.AppSettings["UrlSelectImagemCampanhaSportsIOS"];
            caminhoArquivoDocumentoAssinatura = ConfigurationManager.AppSettings["UrlSelectDocumentoAssinatura"];
            caminhoImagemEmpresaBiblioteca = ConfigurationManager.AppSettings["UrlSelectEmpresaBiblioteca"];
            UsuarioIntegracaoBS2 = ConfigurationManager.AppSettings["UsuarioIntegracaoBS2"];
            SenhaIntegracaoBS2 = ConfigurationManager.AppSettings["SenhaIntegracaoBS2"];
            KeyAuthorizationBS2 = ConfigurationManager.AppSettings["KeyAuthorizationBS2"];
            // The same base address goes to every IntegracaoSportsBusiness call: the token request
            // and the create, query and cancel operations.
            URLBaseBS2 = ConfigurationManager.AppSettings["URLBaseBS2"];
        }
        #region Acesso
        /// <summary>
        /// Retorna o login
        /// </summary>
        /// <param name="login">Login</param>
        /// <param name="senha"> Senha </param>
        /// <returns>Sucesso e mensagem com o login e senha</returns>
        public Stream SelectLoginApp(string login, string senha)
        {
            // The envelope is created before the try block so that the catch can still fill it in
            // and the single return at the end always has something to serialize.
            Retorno<IDictionary<string, object>> retorno = new Retorno<IDictionary<string, object>>();
            try
            {
                // The login check itself happens inside AlunoBusiness. Only the configured app
                // image path is added here.
                Retorno<LoginAppSportsDTO> ret = new AlunoBusiness().SelectLoginApp(login, senha, this.caminhoImagemApp);
                if (ret.Sucesso)
                {
                    // On success only Data is assigned, so Sucesso and Mensagem keep the values
                    // the new Retorno started with.
                    retorno.Data = ConverterDTO.ToDtoApp(ret.Data);
                }
                else
                {
                    // On a business failure Data stays unset and the business message goes to the
                    // app unchanged.
                    retorno.Sucesso = ret.Sucesso;
                    retorno.Mensagem = ret.Mensagem;
                }
            }
            catch (Exception)
            {
                // The exception is discarded without going to ErroBusiness. The app sees only this
                // fixed text.
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao fazer o login";
            }
            return RetornoJsonApp.RetornoJson(retorno);
        }

        /// <summary>
        /// Returns the ValorDTO list for the given student in the usual envelope. Like
        /// SelectLoginApp, it does not record exceptions.
        /// </summary>
        public Stream SelectTabAvaliacaoAluno(int IdAluno)
        {
            Retorno<IDictionary<string, object>> retorno = new Retorno<IDictionary<string, object>>();
            try
            {
                // No path setting is needed here. The student id is the only input passed on.
                Retorno<List<ValorDTO>> ret = new AvaliacaoPerformanceBusiness().SelectTabAvaliacaoAluno(IdAluno);
                if (ret.Sucesso)
                {
                    retorno.Data = ConverterDTO.ToDtoApp(ret.Data);
                }
                else
                {
                    retorno.Sucesso = ret.Sucesso;
                    retorno.Mensagem = ret.Mensagem;
                }
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                // A fixed text for any exception thrown by the business call or by the conversion
                // to the app format.
                retorno.Mensagem = "Ocorreu um erro ao fazer ao carregar as tabs";
            }
            return RetornoJsonApp.RetornoJson(retorno);
        }

        /// <summary>
        /// Retorna a agenda do aluno
        /// </summary>
        /// <param name="IdEmpresa">Empresa</param>
        /// <param name="IdUsuario">Usuário</param>
        /// <returns>Sucesso e mensagem com a agenda do aluno</returns>
        public Stream SelectAgendaAlunoSportsApp(int IdEmpresa, int IdUsuario)
        {
            Retorno<IDictionary<string, object>> retorno = new Retorno<IDictionary<string, object>>();
            try
            {
                // The agenda is looked up by company and user, so the same IdUsuario under another
                // IdEmpresa gives a different list.
                Retorno<List<AgendaAlunoSportsAppDTO>> ret = new AgendaSportsBusiness().SelectAgendaAlunoSportsApp(IdEmpresa, IdUsuario);
                if (ret.Sucesso)
                {
                    retorno.Data = ConverterDTO.ToDtoApp(ret.Data);
                }
                else
                {
                    retorno.Sucesso = ret.Sucesso;
                    retorno.Mensagem = ret.Mensagem;
                }
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                // Uses the same failure text as SelectTabAvaliacaoAluno.
                retorno.Mensagem = "Ocorreu um erro ao fazer ao carregar as tabs";
            }
            return RetornoJsonApp.RetornoJson(retorno);
        }
        /// <summary>
        /// Loads the questionnaire of one form. The business class and DTO are fully qualified
        /// here, with no using directive for their namespaces.
        /// </summary>
        public Stream SelectQuestionario(int IdFormulario)
        {
            Retorno<IDictionary<string, object>> retorno = new Retorno<IDictionary<string, object>>();
            try
            {
                // The business layer returns a list of QuestionarioSportsDTO for the form, and
                // ToDtoApp turns it into the dictionary form the envelope carries.
                Retorno<List<QualeMex.Formularios.QuestionarioSportsDTO>> ret = new MibeTec.Formularios.FormularioBusiness().SelectQuestionarioSports(IdFormulario);
                if (ret.Sucesso)
                {
                    retorno.Data = ConverterDTO.ToDtoApp(ret.Data);
                }
                else
                {
                    retorno.Sucesso = ret.Sucesso;
                    retorno.Mensagem = ret.Mensagem;
                }
            }
            catch (Exception error)
            {
                // The exception is recorded before the envelope is filled. default is passed as
                // the first argument, so no user is tied to this record.
                new ErroBusiness().IncluirErro(default, error.StackTrace, error.Message);

                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao carregar os questionários!";
            }
            return RetornoJsonApp.RetornoJson(retorno);
        }
        #endregion

        #region Treinamento
        /// <summary>
        /// Retorna a lista de cursos
        /// </summary>
        /// <param name="IdEmpresa">Empresa</param>
        /// <param name="IdAluno">Aluno</param>
        /// <returns>Sucesso e mensagem com os cursos e progresso</returns>
        public Stream SelectCurso(int IdEmpresa, int IdAluno)
        {
            Retorno<IDictionary<string, object>> retorno = new Retorno<IDictionary<string, object>>();
            try
            {
                // Both the company and the student are passed, so the returned course list can
                // carry that student's progress.
                Retorno<List<CursoAppDTO>> ret = new CursoBusiness().SelectCursoSportsApp(IdEmpresa, IdAluno);
                if (ret.Sucesso)
                {
                    retorno.Data = ConverterDTO.ToDtoApp(ret.Data);
                }
                else
                {
                    retorno.Sucesso = ret.Sucesso;
                    retorno.Mensagem = ret.Mensagem;
                }
            }
            catch (Exception error)
            {
                // Same recording pattern as SelectQuestionario: stack trace and message are
                // stored, and the app gets only the fixed text.
                new ErroBusiness().IncluirErro(default, error.StackTrace, error.Message);

                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao carregar a lista de cursos!";
            }
            return RetornoJsonApp.RetornoJson(retorno);
        }
        /// <summary>
        /// Retorna a lista de etapas e módulos
        /// </summary>
        /// <param name="IdCurso">Curso</param>
        /// <param name="IdAluno">Aluno</param>
        /// <returns>Sucesso e mensagem com a lista de etapas e módulos</returns>
        public Stream SelectEtapaModuloCurso(int IdCurso, int IdAluno)
        {
            Retorno<IDictionary<string, object>> retorno = new Retorno<IDictionary<string, object>>();
            try
            {
                // The course file path is added so the business layer has the location of the
                // stage and module content.
                Retorno<List<EtapaModuloCursoAppDTO>> ret = new EtapaModuloCursoBusiness().SelectEtapaModuloCursoSportsApp(IdCurso, IdAluno, this.caminhoArquivoCurso);
                if (ret.Sucesso)
                {
                    retorno.Data = ConverterDTO.ToDtoApp(ret.Data);
                }
                else
                {
                    retorno.Sucesso = ret.Sucesso;
                    retorno.Mensagem = ret.Mensagem;
                }
            }
            catch (Exception error)
            {
                // Any exception, including one thrown while converting the result, ends here and
                // is recorded.
                new ErroBusiness().IncluirErro(default, error.StackTrace, error.Message);

                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao carregar a lista de etapas!";
            }
            return RetornoJsonApp.RetornoJson(retorno);
        }
        /// <summary>
        /// Retorna o gabarito
        /// </summary>
        /// <param name="IdEtapaModuloCurso">Etapa</param>
        /// <param name="IdAluno">Aluno</param>
        /// <returns>Sucesso e mensagem com o gabarito</returns>
        public Stream SelectEtapaModuloCursoGabarito(int IdEtapaModuloCurso, int IdAluno)
        {
            Retorno<IDictionary<string, object>> retorno = new Retorno<IDictionary<string, object>>();
            try
            {
                // Returns a single DTO, not a list. ToDtoApp still produces the dictionary stored
                // in Data.
                Retorno<EtapaModuloCursoGabaritoSportsAppDTO> ret = new EtapaModuloCursoBusiness().SelectEtapaModuloCursoGabaritoSportsApp(IdEtapaModuloCurso, IdAluno);
                if (ret.Sucesso)
                {
                    retorno.Data = ConverterDTO.ToDtoApp(ret.Data);
                }
                else
                {
                    retorno.Sucesso = ret.Sucesso;
                    retorno.Mensagem = ret.Mensagem;
                }
            }
            catch (Exception error)
            {
                // Recorded with default as the user, like the other training operations.
                new ErroBusiness().IncluirErro(default, error.StackTrace, error.Message);

                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao carregar o gabarito!";
            }
            return RetornoJsonApp.RetornoJson(retorno);
        }

        /// <summary>
        /// Grava a reposta do aluno
        /// </summary>
        /// <param name="progressoEtapaModuloCurso">Respostas do aluno</param>
        /// <returns>Sucesso e mensagem com as respostas do aluno</returns>
        public Stream InsertProgressoEtapaModuloCurso(ProgressoEtapaModuloCursoDTO progressoEtapaModuloCurso)
        {
            // The incoming DTO is serialized with JavaScriptSerializer and stored before any
            // processing, outside the try block. An exception in this step or in the serialization
            // is therefore not caught here and reaches the service host instead of the JSON
            // envelope.
            var ret = new JsonRetornoBusiness().InsertJsonRetorno(
                    new JavaScriptSerializer().Serialize(progressoEtapaModuloCurso), null, 1220);
            // The id returned by the stored record is put on the DTO so that the processing below
            // receives it. This assignment must come before Processar is called.
            progressoEtapaModuloCurso.IdJsonRetorno = ret.Data;

            Retorno<IDictionary<string, object>> retorno = new Retorno<IDictionary<string, object>>();
            try
            {
                // All progress rules live in ProcessoProgressoEtapaModuloCurso. This method only
                // wraps its result.
                var rec = new MibeTec.Treinamento.ProcessoProgressoEtapaModuloCurso(progressoEtapaModuloCurso).Processar();
                // Data is filled only when the processing succeeds and also returns data. A
                // success with null data goes to the else branch, which copies Sucesso (true) and
                // Mensagem and leaves Data unset.
                if (rec.Sucesso && rec.Data != null)
                {
                    retorno.Data = ConverterDTO.ToDtoApp(rec.Data);
                }
                else
                {
                    retorno.Sucesso = rec.Sucesso;
                    retorno.Mensagem = rec.Mensagem;
                }
            }
            catch (Exception error)
            {
                new ErroBusiness().IncluirErro(default, error.StackTrace, error.Message);

                retorno.Sucesso = false;
                // Any exception thrown by the processing is recorded, and the app receives this
                // fixed message.
                retorno.Mensagem = "Ocorreu um erro ao salvar o progresso do curso";
            }
            return RetornoJsonApp.RetornoJson(retorno);
        }
        #endregion
        #region Perfil

        /// <summary>
        /// Fazer a alteração de imagem do perfil
        /// </summary>
        /// <param name="IdAluno">Aluno</param>
        /// <param name="ImagemBase64">Imagem</param>
        /// <returns></returns>
        public Stream UpdateImagemPerfilAluno(int IdAluno, string ImagemBase64)
        {
            // A fresh GUID is the file name, so two uploads, even for the same student, never
            // overwrite each other's files.
            Guid g;
            g = Guid.NewGuid();

            string GuidString = Convert.ToString(g);

            // A text record naming the student is stored before the upload is attempted, outside
            // the try block. The returned value is not used further in this method.
            var jsonRetorno = new JsonRetornoBusiness().InsertJsonRetorno(@"Inclusão de imagem de perfil (IdAluno: " + IdAluno + @"", null, 1222);

            Retorno<string> retorno = new Retorno<string>();
            // The name always ends in .png because the image is re-encoded as PNG below, whatever
            // format was uploaded.
            var nomeArquivo = GuidString + ".png";
            try
            {
                // Grava o arquivo
                byte[] bytes = Convert.FromBase64String(ImagemBase64);

                // With validation turned on, bytes that are not a readable image make FromStream
                // throw before anything is written. Bad Base64 has already thrown in
                // Convert.FromBase64String, and both cases go to the catch.
                Image image = System.Drawing.Image.FromStream(new MemoryStream(bytes, 0, bytes.Length), true);

                // The decoded image is re-encoded as PNG at the write folder plus the GUID name,
                // which gives the file a fixed format regardless of the upload.
                image.Save(caminhoInsertImagemApp + nomeArquivo, ImageFormat.Png);

                // Atualiza a imagem no banco de dados
                Retorno<string> ret = new AlunoBusiness().UpdateImagemPerfil(IdAluno, nomeArquivo, this.caminhoImagemApp, this.caminhoInsertImagemApp);
                // The file is written first and the database is updated second. When the update
                // fails, the file just written is removed so that no file is left without a
                // database reference.
                if (!ret.Sucesso)
                {
                    // Apagar o arquivo caso ele tenha  sido gravado
                    if (File.Exists(caminhoInsertImagemApp + nomeArquivo))
                    {
                        // The existence check avoids an exception from File.Delete on a path with
                        // no file.
                        File.Delete(caminhoInsertImagemApp + nomeArquivo);
                    }

                    retorno.Sucesso = ret.Sucesso;
                    retorno.Mensagem = ret.Mensagem;
                }
                else
                {
                    // On success the string returned by UpdateImagemPerfil is passed to the app as
                    // Data.
                    retorno.Data = ret.Data;
                }
            }
            catch (Exception error)
            {
                // Reached when decoding, saving or the update throws. The exception is recorded,
                // and the file is removed if Save got far enough to create it.
                new ErroBusiness().IncluirErro(default, error.StackTrace, error.Message);

                // Apagar o arquivo caso ele tenha  sido gravado
                if (File.Exists(caminhoInsertImagemApp + nomeArquivo))
                {
                    // For example, if Save succeeded and UpdateImagemPerfil then threw, the new
                    // PNG exists and is deleted here. If FromStream threw, no file exists and
                    // nothing is deleted.
                    File.Delete(caminhoInsertImagemApp + nomeArquivo);
                }

                // Sucesso is set to false and Mensagem gets the fixed text, so a business message
                // from ret is never shown in this path.
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao alterar a imagem do perfil";
            }
            return RetornoJsonApp.RetornoJson(retorno);
        }

        /// <summary>
        /// Fazer a alteração de imagem do perfil do responsável
        /// </summary>
        /// <param name="IdResponsavel">Responsável</param>
        /// <param name="ImagemBase64">Imagem</param>
        public Stream UpdateImagemPerfilResponsavel(int IdResponsavel, string ImagemBase64)
        {
            // Same flow as UpdateImagemPerfilAluno, but the database update goes through
            // ResponsavelBusiness with the guardian id. Files go to the same folder and use the
            // same GUID naming.
            Guid g;
            g = Guid.NewGuid();

            string GuidString = Convert.ToString(g);

            // The stored text names IdResponsavel in place of IdAluno. It is written before the
            // try block, like the student version.
            var jsonRetorno = new JsonRetornoBusiness().InsertJsonRetorno(@"Inclusão de imagem de perfil (IdResponsavel: " + IdResponsavel + @"", null, 1222);

            Retorno<string> retorno = new Retorno<string>();
            var nomeArquivo = GuidString + ".png";
            try
            {
                // Grava o arquivo
                byte[] bytes = Convert.FromBase64String(ImagemBase64);

                // Invalid Base64 or non-image bytes throw here or in the line above, before any
                // file exists.
                Image image = System.Drawing.Image.FromStream(new MemoryStream(bytes, 0, bytes.Length), true);

                // The PNG is written to the same folder used for student images.
                image.Save(caminhoInsertImagemApp + nomeArquivo, ImageFormat.Png);

                // Atualiza a imagem no banco de dados
                Retorno<string> ret = new ResponsavelBusiness().UpdateImagemPerfil(IdResponsavel, nomeArquivo, this.caminhoImagemApp, this.caminhoInsertImagemApp);
                // If the guardian update fails, the file just written is removed so that no file
                // is left without a database reference.
                if (!ret.Sucesso)
                {
                    // Apagar o arquivo caso ele tenha  sido gravado
                    if (File.Exists(caminhoInsertImagemApp + nomeArquivo))
                    {
                        // Deleting only when the file exists keeps the cleanup from throwing.
                        File.Delete(caminhoInsertImagemApp + nomeArquivo);
                    }

                    retorno.Sucesso = ret.Sucesso;
                    retorno.Mensagem = ret.Mensagem;
                }
                else
                {
                    // On success the string returned by the guardian update goes to the app as
                    // Data.
                    retorno.Data = ret.Data;
                }
            }
            catch (Exception error)
            {
                // The exception is recorded with default as the user, and any file already written
                // is removed below.
                new ErroBusiness().IncluirErro(default, error.StackTrace, error.Message);

                // Apagar o arquivo caso ele tenha  sido gravado
                if (File.Exists(caminhoInsertImagemApp + nomeArquivo))
                {
                    // Same cleanup as in the catch of UpdateImagemPerfilAluno.
                    File.Delete(caminhoInsertImagemApp + nomeArquivo);
                }

                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao alterar a imagem do perfil";
            }
            return RetornoJsonApp.RetornoJson(retorno);
        }

        /// <summary>
        /// Altera a senha de um aluno
        /// </summary>
        /// <param name="IdAluno">Aluno</param>
        /// <param name="SenhaAntiga">Senha Antiga</param>
        /// <param name="SenhaNova">Senha Nova</param>
        /// <param name="SenhaConfirmacao">Senha de Confirmação</param>
        /// <returns>Sucesso e mensagem de erro caso as senha não estejam corretas</returns>
        public Stream AlterarSenhaAluno(int IdAluno, string SenhaAntiga, string SenhaNova, string SenhaConfirmacao)
        {
            // The checks on the old, new and confirmation passwords all happen inside
            // AlunoBusiness. This method only relays the outcome.
            Retorno<IDictionary<string, object>> retorno = new Retorno<IDictionary<string, object>>();
            try
            {
                // Only the student id and the three strings are passed. Nothing is trimmed or
                // compared here.
                var ret = new AlunoBusiness().AlterarSenhaAluno(IdAluno, SenhaAntiga, SenhaNova, SenhaConfirmacao);
                if (ret.Sucesso)
                {
                    // On success only the message is copied, and Data is never filled for this
                    // operation.
                    retorno.Mensagem = ret.Mensagem;
                }
                else
                {
                    // Sucesso is set to false directly, with the same effect as copying
                    // ret.Sucesso in this branch.
                    retorno.Sucesso = false;
                    retorno.Mensagem = ret.Mensagem;
                }
            }
            catch (Exception error)
            {
                // Recorded with default as the user, even though the student id is known here.
                new ErroBusiness().IncluirErro(default, error.StackTrace, error.Message);

                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao alterar a senha";
            }
            return RetornoJsonApp.RetornoJson(retorno);
        }

        /// <summary>
        /// Same relay as AlterarSenhaAluno, but validation and storage go through
        /// ResponsavelBusiness with the guardian id.
        /// </summary>
        public Stream AlterarSenhaResponsavel(int IdResponsavel, string SenhaAntiga, string SenhaNova, string SenhaConfirmacao)
        {
            Retorno<IDictionary<string, object>> retorno = new Retorno<IDictionary<string, object>>();
            try
            {
                var ret = new ResponsavelBusiness().AlterarSenhaResponsavel(IdResponsavel, SenhaAntiga, SenhaNova, SenhaConfirmacao);
                if (ret.Sucesso)
                {
                    // On success only Mensagem is copied, and Data stays unset.
                    retorno.Mensagem = ret.Mensagem;
                }
                else
                {
                    retorno.Sucesso = false;
                    retorno.Mensagem = ret.Mensagem;
                }
            }
            catch (Exception error)
            {
                // Any exception from the guardian business call is recorded before the fixed
                // message is set.
                new ErroBusiness().IncluirErro(default, error.StackTrace, error.Message);

                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao alterar a senha";
            }
            return RetornoJsonApp.RetornoJson(retorno);
        }
        #endregion

        /// <summary>
        /// Retorna lista de feed
        /// </summary>
        /// <param name="IdAluno">Aluno</param>
        /// <param name="IdUsuarioLogado">Usuário Logado</param>
        /// <param name="ProximoRegistro">Proximo Registro</param>
        /// <returns>Sucesso e mensagem com o feed</returns>
        public Stream SelectFeed(int IdAluno, int IdUsuarioLogado, int ProximoRegistro)
        {
            // ProximoRegistro is passed through unchanged. Paging is handled entirely by
            // FeedBusiness.SelectFeedApp.
            Retorno<IDictionary<string, object>> retorno = new Retorno<IDictionary<string, object>>();
            try
            {
                // Both the app image path and the feed file path are passed, so the business layer
                // has both locations for the feed items.
                Retorno<List<QualeMex.Feed.FeedAppDTO>> ret = new MibeTec.Feeds.FeedBusiness().SelectFeedApp(IdAluno, IdUsuarioLogado, ProximoRegistro, this.caminhoImagemApp, this.caminhoArquivoFeed);
                if (ret.Sucesso)
                {
                    retorno.Data = ConverterDTO.ToDtoApp(ret.Data);
                }
                else
                {
                    retorno.Sucesso = ret.Sucesso;
                    retorno.Mensagem = ret.Mensagem;
                }
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                // Exceptions are not recorded for this read, and the app receives only this text.
                retorno.Mensagem = "Ocorreu um erro ao carregar a lista de feed";
            }
            return RetornoJsonApp.RetornoJson(retorno);
        }

        /// <summary>
        /// Retorna os comentários do feed
        /// </summary>
        /// <param name="IdFeed">Feed</param>
        /// <param name="IdUsuarioLogado">Usuário</param>
        /// <param name="ProximoRegistro">Proximo Registro</param>
        /// <returns>Sucesso e mensagem com os comentários do feed</returns>
        public Stream SelectFeedComentario(int IdFeed, int IdUsuarioLogado, int ProximoRegistro)
        {
            Retorno<IDictionary<string, object>> retorno = new Retorno<IDictionary<string, object>>();
            try
            {
                // Paging and the logged-in user are passed on as given. Only the image path is
                // added, with no feed file path.
                Retorno<List<QualeMex.Feed.FeedComentarioAppDTO>> ret = new MibeTec.Feeds.FeedBusiness().SelectFeedComentarioApp(IdFeed, IdUsuarioLogado, ProximoRegistro, this.caminhoImagemApp);
                if (ret.Sucesso)
                {
                    retorno.Data = ConverterDTO.ToDtoApp(ret.Data);
                }
                else
                {
                    retorno.Sucesso = ret.Sucesso;
                    retorno.Mensagem = ret.Mensagem;
                }
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                // Shares its failure text with SelectFeed.
                retorno.Mensagem = "Ocorreu um erro ao carregar a lista de feed";
            }
            return RetornoJsonApp.RetornoJson(retorno);
        }
        /// <summary>
        /// Insere um comentário
        /// </summary>
        /// <param name="feedComentario">Feed</param>
        /// <returns>Sucesso e mensagem</returns>
        public Stream InsertFeedComentario(QualeMex.Feed.FeedComentarioDTO feedComentario)
        {
            // Stores one comment from the DTO posted by the app.
            Retorno<IDictionary<string, object>> retorno = new Retorno<IDictionary<string, object>>();
            try
            {
                // The int returned in Data is ignored. The app receives only the success flag and
                // message.
                Retorno<int> ret = new MibeTec.FeedComentarios.FeedComentarioBusiness().InsertFeedComentario(feedComentario);
                if (ret.Sucesso)
                {
                    retorno.Mensagem = ret.Mensagem;
                }
                else
                {
                    retorno.Sucesso = false;
                    retorno.Mensagem = ret.Mensagem;
                }
            }
            catch (Exception error)
            {
                // The exception is recorded with default as the user before the fixed message is
                // set.
                new ErroBusiness().IncluirErro(default, error.StackTrace, error.Message);

                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao salvar o comentário";
            }
            return RetornoJsonApp.RetornoJson(retorno);
        }

        /// <summary>
        /// Insere a curtida no feed
        /// </summary>
        /// <param name="feedCurtida">Feed</param>
        /// <returns>Sucesso e mensagem</returns>
        public Stream InsertFeedCurtida(QualeMex.Feed.FeedCurtidaDTO feedCurtida)
        {
            Retorno<IDictionary<string, object>> retorno = new Retorno<IDictionary<string, object>>();
            try
            {
                // Same relay as InsertFeedComentario. The returned int is not passed on, and the
                // app gets only the flag and message.
                Retorno<int> ret = new MibeTec.FeedCurtidas.FeedCurtidaBusiness().InsertFeedCurtida(feedCurtida);
                if (ret.Sucesso)
                {
                    retorno.Mensagem = ret.Mensagem;
                }
                else
                {
                    retorno.Sucesso = false;
                    retorno.Mensagem = ret.Mensagem;
                }
            }
            catch (Exception error)
            {
                // Recorded like the other write operations, and the app sees the fixed text.
                new ErroBusiness().IncluirErro(default, error.StackTrace, error.Message);

                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao curtir";
            }
            return RetornoJsonApp.RetornoJson(retorno);
        }
        /// <summary>
        /// Inseri a metodologia de leitura do aluno
        /// </summary>
        /// <param name="metodologiaLeitura">Objeto da Metodologia de Leitura</param>
        /// <returns>Sucesso e mensagem</returns>
        public Stream InsertMetodologiaLeitura(MetodologiaLeituraDTO metodologiaLeitura)
        {
            // As in InsertProgressoEtapaModuloCurso, the DTO is serialized and stored before the
            // try block, and an exception in that step is not caught by this method.
            var ret = new JsonRetornoBusiness().InsertJsonRetorno(
                    new JavaScriptSerializer().Serialize(metodologiaLeitura), null, 1225);
            // The stored record's id goes on the DTO before the business insert, so the insert
            // receives it.
            metodologiaLeitura.IdJsonRetorno = ret.Data;

            Retorno<IDictionary<string, object>> retorno = new Retorno<IDictionary<string, object>>();
            try
            {
                // The int Data of the insert result is not used. Only Sucesso and Mensagem go to
                // the app.
                Retorno<int> rec = new MetodologiaLeituraBusiness().InsertMetodologiaLeitura(metodologiaLeitura);

                // Both flags are copied whatever the outcome, so there is no separate success
                // branch here.
                retorno.Sucesso = rec.Sucesso;
                retorno.Mensagem = rec.Mensagem;
            }
            catch (Exception error)
            {
                // This is the only catch in this class that records the exception with a real user
                // id, taken from the DTO, in place of default.
                new ErroBusiness().IncluirErro(metodologiaLeitura.IdUsuario, error.StackTrace, error.Message);

                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao salvar Metodologia Leitura";
            }
            return RetornoJsonApp.RetornoJson(retorno);
        }

        #region BS2
        /// <summary>
        /// Builds the credentials from the three config fields and asks IntegracaoSportsBusiness
        /// for a token. It returns the Retorno itself, not a Stream, so the BS2 operations can
        /// check it and stop before calling the integration. A new token is requested for every
        /// operation, and nothing is cached between calls.
        /// </summary>
        private Retorno<RetornoAutenticacaoBS2DTO> AutenticacaoToken()
        {
            Retorno<RetornoAutenticacaoBS2DTO> retorno = new Retorno<RetornoAutenticacaoBS2DTO>();

            AutenticacaoBS2DTO autenticaoBS2 = new AutenticacaoBS2DTO();
            autenticaoBS2.Usuario = UsuarioIntegracaoBS2;
            autenticaoBS2.Senha = SenhaIntegracaoBS2;
            autenticaoBS2.KeyAuthorization = KeyAuthorizationBS2;

            try
            {
                // The base URL from config is sent along with the credentials. A failed result has
                // its flag and message copied below.
                var rec = new IntegracaoSportsBusiness().AutenticacaoToken(autenticaoBS2, URLBaseBS2);
                if (rec.Sucesso)
                {
                    retorno.Data = rec.Data;
                }
                else
                {
                    retorno.Sucesso = rec.Sucesso;
                    retorno.Mensagem = rec.Mensagem;
                }
            }
            catch (Exception)
            {
                // Any exception becomes a failed Retorno with a fixed text, so callers only need
                // to check Sucesso.
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao realizar a autenticação";
            }

            // On success Data holds the token DTO that the caller passes to the next integration
            // call.
            return retorno;
        }

        /// <summary>
        /// Creates a charge through the BS2 integration. The app's DTO is passed as received, after
        /// a token has been obtained.
        /// </summary>
        public Stream CriarBoleto(DadosBoletoDTO boleto)
        {
            Retorno<IDictionary<string, object>> retorno = new Retorno<IDictionary<string, object>>();
            try
            {
                RetornoAutenticacaoBS2DTO tokenbs2 = new RetornoAutenticacaoBS2DTO();
                DadosBoletoDTO dadosBoleto = new DadosBoletoDTO();

                // Authentication must happen first, because every integration call below needs the
                // token.
                var retornoAutenticacao = AutenticacaoToken();
                if (retornoAutenticacao.Sucesso == false)
                {
                    retorno.Sucesso = false;
                    retorno.Mensagem = retornoAutenticacao.Mensagem;
                    // Returning from inside the try block still serializes the envelope, which
                    // carries the authentication failure message, and the create call is skipped.
                    return RetornoJsonApp.RetornoJson(retorno);
                }
                tokenbs2 = retornoAutenticacao.Data;
                
                // The token, base URL and the caller's DTO go to the integration together.
                var rec = new IntegracaoSportsBusiness().CriarBoleto(tokenbs2, URLBaseBS2, boleto);
                if (rec.Sucesso)
                {
                    // On success the integration's own flag and message are copied along with the
                    // converted data, so its message reaches the app.
                    retorno.Data = ConverterDTO.ToDtoApp(rec.Data);
                    retorno.Sucesso = rec.Sucesso;
                    retorno.Mensagem = rec.Mensagem;
                }
                else
                {
                    retorno.Sucesso = rec.Sucesso;
                    retorno.Mensagem = rec.Mensagem;
                }
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao salvar o tipo de exercício";
            }

            return RetornoJsonApp.RetornoJson(retorno);
        }

        /// <summary>
        /// Same authenticate-then-call order as CriarBoleto, but the integration is queried by id.
        /// </summary>
        public Stream ObterBoletoPorId(string Id)
        {
            Retorno<IDictionary<string, object>> retorno = new Retorno<IDictionary<string, object>>();
            try
            {
                RetornoAutenticacaoBS2DTO tokenbs2 = new RetornoAutenticacaoBS2DTO();
                DadosBoletoDTO dadosBoleto = new DadosBoletoDTO();

                // If the token request fails, the authentication failure is returned and the query
                // is never sent.
                var retornoAutenticacao = AutenticacaoToken();
                if (retornoAutenticacao.Sucesso == false)
                {
                    retorno.Sucesso = false;
                    retorno.Mensagem = retornoAutenticacao.Mensagem;
                    return RetornoJsonApp.RetornoJson(retorno);
                }
                tokenbs2 = retornoAutenticacao.Data;

                // The id string is passed through unchanged, with no check on its format here.
                var rec = new IntegracaoSportsBusiness().ObterBoletoPorId(tokenbs2, URLBaseBS2, Id);
                if (rec.Sucesso)
                {
                    // On success the integration's data, flag and message are all copied into the
                    // envelope.
                    retorno.Data = ConverterDTO.ToDtoApp(rec.Data);
                    retorno.Sucesso = rec.Sucesso;
                    retorno.Mensagem = rec.Mensagem;
                }
                else
                {
                    retorno.Sucesso = rec.Sucesso;
                    retorno.Mensagem = rec.Mensagem;
                }

            }
            catch(Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao salvar o tipo de exercício";
            }

            return RetornoJsonApp.RetornoJson(retorno);
        }
        /// <summary>
        /// Same authenticate-then-call order as CriarBoleto, with the cancellation DTO passed
        /// through.
        /// </summary>
        public Stream CancelarBoletoPorId(CancelamentoBoletoBS2DTO cancelamentoBoleto)
        {
            Retorno<IDictionary<string, object>> retorno = new Retorno<IDictionary<string, object>>();
            try
            {
                RetornoAutenticacaoBS2DTO tokenbs2 = new RetornoAutenticacaoBS2DTO();
                DadosBoletoDTO dadosBoleto = new DadosBoletoDTO();

                // The token is obtained first, and a failure ends the operation with that
                // failure's message.
                var retornoAutenticacao = AutenticacaoToken();
                if (retornoAutenticacao.Sucesso == false)
                {
                    retorno.Sucesso = false;
                    retorno.Mensagem = retornoAutenticacao.Mensagem;
                    return RetornoJsonApp.RetornoJson(retorno);
                }
                tokenbs2 = retornoAutenticacao.Data;

                // The cancellation request is sent as received from the app.
                var rec = new IntegracaoSportsBusiness().CancelarBoletoPorId(tokenbs2, URLBaseBS2, cancelamentoBoleto);
                if (rec.Sucesso)
                {
                    // On success the converted result and the integration's flag and message are
                    // returned together.
                    retorno.Data = ConverterDTO.ToDtoApp(rec.Data);
                    retorno.Sucesso = rec.Sucesso;
                    retorno.Mensagem = rec.Mensagem;
                }
                else
                {
                    retorno.Sucesso = rec.Sucesso;
                    retorno.Mensagem = rec.Mensagem;
                }
            }
            catch(Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao salvar o tipo de exercício";
            }

            return RetornoJsonApp.RetornoJson(retorno);
        }
        #endregion
        /// <summary>
        /// Retorna as aula agendadas do aluno
        /// </summary>
        /// <param name="IdEmpresa">Empresa</param>
        /// <param name="IdAluno">Aluno</param>
        /// <param name="Data">Data</param>
        /// <returns>Sucesso e mensagem com as aulas agendadas</returns>
        public Stream SelectPlanoAulaAluno(int IdEmpresa, int IdAluno, DateTime Data)
        {
            Retorno<IDictionary<string, object>> retorno = new Retorno<IDictionary<string, object>>();
            try
            {
                // The date goes to the business layer unchanged, together with the class-plan
                // image path.
                Retorno<List<PlanoAulaAlunoDTO>> ret = new PlanoAulaBusiness().SelectPlanoAulaAluno(IdEmpresa, IdAluno, Data, this.caminhoImagemPlanoAula);
                if (ret.Sucesso)
                {
                    retorno.Data = ConverterDTO.ToDtoApp(ret.Data);
                }
                else
                {
                    retorno.Sucesso = ret.Sucesso;
                    retorno.Mensagem = ret.Mensagem;
                }
            }
            catch (Exception error)
            {
                // The student id is added to the recorded message. For IdAluno 7 the stored
                // message ends with " - IdAluno: 7", because the user argument is default.
                new ErroBusiness().IncluirErro(default, error.StackTrace, error.Message + " - IdAluno: " + IdAluno);

                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao carregar a lista de aulas!";
            }
            return RetornoJsonApp.RetornoJson(retorno);
        }

        /// <summary>
        /// Aceitar os termos de privacidade e uso do sports
        /// </summary>
        /// <param name="AceiteTermosSports">Objeto de Aceite de Termos do Sports</param>
        /// <returns>Sucesso ou Mensagem</returns>
        public Stream InsertAceiteTermosSports(AceiteTermosSportsDTO AceiteTermosSports)
        {
            Retorno<IDictionary<string, object>> retorno = new Retorno<IDictionary<string, object>>();
            try
            {
                // Acceptance of the terms is stored by the business class. This method only relays
                // its flag and message.
                var ret = new AceiteTermosSportsBusiness().InsertAceiteTermosSports(AceiteTermosSports);
                // Both branches copy the same two fields, so the result does not depend on whether
                // Data is null.
                if (ret.Sucesso && ret.Data != null)
                {
                    retorno.Sucesso = ret.Sucesso;
                    retorno.Mensagem = ret.Mensagem;
                }
                else
                {
                    retorno.Sucesso = ret.Sucesso;
                    retorno.Mensagem = ret.Mensagem;
                }
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao aceitar os termos";
            }
            return RetornoJsonApp.RetornoJson(retorno);
        }

        /// <summary>
        /// Reseta a senha de um aluno
        /// </summary>
        /// <param name="IdEmpresa">Empresa</param>
        /// <param name="Login">Login</param>
        /// <param name="Aluno"></param>
        /// <returns>Sucesso ou mensagem</returns>
        public Stream ResetarSenha(int IdEmpresa, string Login, bool Aluno)
        {
            Retorno<IDictionary<string, object>> retorno = new Retorno<IDictionary<string, object>>();
            try
            {
                // The flag selects the account type. True resets through AlunoBusiness and false
                // through ResponsavelBusiness, each with the same company and login.
                if (Aluno)
                {
                    var ret = new AlunoBusiness().ResetarSenha(IdEmpresa, Login);
                    // As in InsertAceiteTermosSports, both branches copy Sucesso and Mensagem, so
                    // the null check on Data does not change what is returned.
                    if (ret.Sucesso && ret.Data != null)
                    {
                        retorno.Sucesso = ret.Sucesso;
                        retorno.Mensagem = ret.Mensagem;
                    }
                    else
                    {
                        retorno.Sucesso = ret.Sucesso;
                        retorno.Mensagem = ret.Mensagem;
                    }
                }
                else
                {
                    // The guardian path takes the same company and login arguments as the student
                    // path.
                    var ret = new ResponsavelBusiness().ResetarSenha(IdEmpresa, Login);
                    if (ret.Sucesso && ret.Data != null)
                    {
                        retorno.Sucesso = ret.Sucesso;
                        retorno.Mensagem = ret.Mensagem;
                    }
                    else
                    {
                        retorno.Sucesso = ret.Sucesso;
                        retorno.Mensagem = ret.Mensagem;
                    }
                }
            }
            catch (Exception)
            {
                // Exceptions from either path end here without being recorded.
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao resetar a senha";
            }
            return RetornoJsonApp.RetornoJson(retorno);
        }

        public Stream SelectParentesco(int IdEmpresa)
        {
            Retorno<IDictionary<string, object>> retorno = new Retorno<IDictionary<string, object>>();
            try
            {
                // The second argument is always passed as 0 from this operation. Only the company
                // id comes from the app.
                var ret = new ParentescoBusiness().SelectParentescoPorEmpresa(IdEmpresa, 0);
                if (ret.Sucesso)
                {
                    retorno.Data = ConverterDTO.ToDtoApp(ret.Data);
                }
                else
                {
                    retorno.Sucesso = ret.Sucesso;
                    retorno.Mensagem = ret.Mensagem;
                }
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao fazer ao carregar os parentescos";
            }
            return RetornoJsonApp.RetornoJson(retorno);
        }

        public Stream SelectLiga()
        {
            Retorno<IDictionary<string, object>> retorno = new Retorno<IDictionary<string, object>>();
            try
            {
                // Called with fixed arguments (0, 0 and an empty string), so the app cannot filter
                // the league list.
                var ret = new LigaBusiness().SelectLiga(0, 0, "");
                if (ret.Sucesso)
                {
                    retorno.Data = ConverterDTO.ToDtoApp(ret.Data);
                }
                else
                {
                    retorno.Sucesso = ret.Sucesso;
                    retorno.Mensagem = ret.Mensagem;
                }
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao carregar as ligas";
            }
            return RetornoJsonApp.RetornoJson(retorno);
        }

        public Stream SelectClubePorId(int Id)
        {
            Retorno<IDictionary<string, object>> retorno = new Retorno<IDictionary<string, object>>();
            try
            {
                // Only the club id comes from the app. The two other arguments are always 0.
                var ret = new ClubeBusiness().SelectClubePorId(Id, 0, 0);
                if (ret.Sucesso)
                {
                    retorno.Data = ConverterDTO.ToDtoApp(ret.Data);
                }
                else
                {
                    retorno.Sucesso = ret.Sucesso;
                    retorno.Mensagem = ret.Mensagem;
                }
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao carregar os clubes";
            }
            return RetornoJsonApp.RetornoJson(retorno);
        }

        public Stream SelectClubePorIdLiga(int IdLiga)
        {
            Retorno<IDictionary<string, object>> retorno = new Retorno<IDictionary<string, object>>();
            try
            {
                // Only the league id comes from the app. The two other arguments are always 0, as
                // in SelectClubePorId.
                var ret = new ClubeBusiness().SelectClubePorIdLiga(IdLiga, 0, 0);
                if (ret.Sucesso)
                {
                    retorno.Data = ConverterDTO.ToDtoApp(ret.Data);
                }
                else
                {
                    retorno.Sucesso = ret.Sucesso;
                    retorno.Mensagem = ret.Mensagem;
                }
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao fazer ao carregar as ligas";
            }
            return RetornoJsonApp.RetornoJson(retorno);
        }

        public Stream SelectPerfilAlunoResponsavel(int Id, bool Aluno)
        {
            Retorno<IDictionary<string, object>> retorno = new Retorno<IDictionary<string, object>>();
            try
            {
                // Both student and guardian profiles are read through AlunoBusiness, with the
                // Aluno flag passed along, not through ResponsavelBusiness.
                var ret = new AlunoBusiness().SelectPerfilAlunoResponsavel(Id, Aluno);
                if (ret.Sucesso)
                {
                    retorno.Data = ConverterDTO.ToDtoApp(ret.Data);
                }
                else
                {
                    retorno.Sucesso = ret.Sucesso;
                    retorno.Mensagem = ret.Mensagem;
                }
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao carregar os dados de perfil";
            }
            return RetornoJsonApp.RetornoJson(retorno);
        }

        public Stream UpdatePerfilAlunoResponsavel(CadastroAlunoResponsavelDTO CadastroAlunoResponsavel)
        {
            Retorno<IDictionary<string, object>> retorno = new Retorno<IDictionary<string, object>>();
            // Strips hyphens and dots before the data reaches the business layer. For example,
            // "123.456.789-00" becomes "12345678900", and a null or empty CPF becomes "". This
            // runs outside the try block, so a null DTO throws here and is not turned into a JSON
            // error.
            CadastroAlunoResponsavel.CPF = !string.IsNullOrEmpty(CadastroAlunoResponsavel.CPF) ? CadastroAlunoResponsavel.CPF.Replace("-", "").Replace(".", "") : "";
            // The same normalization for RG: hyphens and dots are removed, and null or empty
            // becomes "".
            CadastroAlunoResponsavel.RG = !string.IsNullOrEmpty(CadastroAlunoResponsavel.RG) ? CadastroAlunoResponsavel.RG.Replace("-", "").Replace(".", "") : "";
            try
            {
                // The DTO's own Aluno flag picks the business class: AlunoBusiness when true,
                // ResponsavelBusiness when false.
                if (CadastroAlunoResponsavel.Aluno)
                {
                    var ret = new AlunoBusiness().UpdateDadosPerfil(CadastroAlunoResponsavel);
                    // Both branches return the same flag and message, so a null Data changes
                    // nothing in the response.
                    if (ret.Sucesso && ret.Data != null)
                    {
                        retorno.Sucesso = ret.Sucesso;
                        retorno.Mensagem = ret.Mensagem;
                    }
                    else
                    {
                        retorno.Sucesso = ret.Sucesso;
                        retorno.Mensagem = ret.Mensagem;
                    }
                }
                else
                {
                    // The guardian update receives the same normalized DTO as the student path.
                    var ret = new ResponsavelBusiness().UpdateDadosPerfil(CadastroAlunoResponsavel);
                    if (ret.Sucesso && ret.Data != null)
                    {
                        retorno.Sucesso = ret.Sucesso;
                        retorno.Mensagem = ret.Mensagem;
                    }
                    else
                    {
                        retorno.Sucesso = ret.Sucesso;
                        retorno.Mensagem = ret.Mensagem;
                    }
                }
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao aceitar os termos";
            }
            return RetornoJsonApp.RetornoJson(retorno);
        }

        public Stream SelectTesteTacticUpPorIdTipoStatus(int IdAluno, int IdTipoStatus)
        {
            Retorno<IDictionary<string, object>> retorno = new Retorno<IDictionary<string, object>>();
            try
            {
                // Tests are filtered by student and status id, and the app image path is passed
                // along.
                var ret = new TesteTacticUpBusiness().SelectTesteTacticUpPorIdTipoStatus(IdAluno, IdTipoStatus, this.caminhoImagemApp);
                if (ret.Sucesso)
                {
                    retorno.Data = ConverterDTO.ToDtoApp(ret.Data);
                }
                else
                {
                    retorno.Sucesso = ret.Sucesso;
                    retorno.Mensagem = ret.Mensagem;
                }
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao carregar os testes";
            }
            return RetornoJsonApp.RetornoJson(retorno);
        }

        public Stream SelectCampanhaApp(int IdEmpresa, int IdAluno, bool Aluno, bool Android)
        {
            Retorno<IDictionary<string, object>> retorno = new Retorno<IDictionary<string, object>>();
            try
            {
                string imagemCaminho;
                // The device flag decides which campaign image path is used: Android when true,
                // the iOS path otherwise.
                if (Android)
                {
                    imagemCaminho = this.caminhoCampanhaAndroid;
                }
                else
                {
                    imagemCaminho = this.caminhoCampanhaIOS;
                }

                // The Aluno flag and the chosen path are passed on, so campaign selection happens
                // in CampanhaSportsBusiness.
                var ret = new CampanhaSportsBusiness().SelectCampanhaApp(IdEmpresa, IdAluno, Aluno, imagemCaminho);
                if (ret.Sucesso)
                {
                    retorno.Data = ConverterDTO.ToDtoApp(ret.Data);
                }
                else
                {
                    retorno.Sucesso = ret.Sucesso;
                    retorno.Mensagem = ret.Mensagem;
                }
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao carregar a lista de campanhas";
            }
            return RetornoJsonApp.RetornoJson(retorno);
        }
        public Stream SelectBoletosPorResponsavel(int IdEmpresa, int IdResponsavel, DateTime DataInicio, DateTime DataTermino)
        {
            Retorno<IDictionary<string, object>> retorno = new Retorno<IDictionary<string, object>>();
            try
            {
                // The date range is passed unchanged, so its order and inclusiveness are left to
                // FluxoCaixaBusiness. The app image path is also sent.
                var ret = new FluxoCaixaBusiness().SelectBoletosPorResponsavel(IdEmpresa, IdResponsavel, DataInicio, DataTermino, caminhoImagemApp);
                if (ret.Sucesso)
                {
                    retorno.Data = ConverterDTO.ToDtoApp(ret.Data);
                }
                else
                {
                    retorno.Sucesso = ret.Sucesso;
                    retorno.Mensagem = ret.Mensagem;
                }
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao carregar!";
            }
            return RetornoJsonApp.RetornoJson(retorno);
        }
        public Stream SelectDocumentoAssinaturaPorAluno(int IdEmpresa, int IdResponsavel, int IdTipoDocumentoAssinatura, int IdAluno, DateTime DataInicio, DateTime DataTermino)
        {
            Retorno<IDictionary<string, object>> retorno = new Retorno<IDictionary<string, object>>();
            try
            {
                // All six filters come from the app unchanged, and the configured document path is
                // added as the last argument.
                var ret = new MibeTec.DocumentoAssinaturas.DocumentoAssinaturaSportsBusiness().SelectDocumentoAssinaturaPorAluno(IdEmpresa, IdResponsavel, IdTipoDocumentoAssinatura, IdAluno, DataInicio, DataTermino, caminhoArquivoDocumentoAssinatura);
                if (ret.Sucesso)
                {
                    retorno.Data = ConverterDTO.ToDtoApp(ret.Data);
                }
                else
                {
                    retorno.Sucesso = ret.Sucesso;
                    retorno.Mensagem = ret.Mensagem;
                }
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao carregar!";
            }
            return RetornoJsonApp.RetornoJson(retorno);
        }

        public Stream SelectValorPorDominio(int IdDominio)
        {
            Retorno<IDictionary<string, object>> retorno = new Retorno<IDictionary<string, object>>();
            try
            {
                // The first argument is always 0. Only the domain id comes from the app.
                var ret = new ValorBusiness().SelectValorDominio(0, IdDominio);
                if (ret.Sucesso)
                {
                    retorno.Data = ConverterDTO.ToDtoApp(ret.Data);
                }
                else
                {
                    retorno.Sucesso = ret.Sucesso;
                    retorno.Mensagem = ret.Mensagem;
                }
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao carregar os valores!";
            }
            return RetornoJsonApp.RetornoJson(retorno);
        }
        /// <summary>
        /// Obtem o cadastro da academia de acordo com a empresa
        /// </summary>
        /// <param name="IdUsuario"></param>
        /// <param name="IdEmpresa"></param>
        /// <returns></returns>
        public Stream SelectEmpresaApp(int IdUsuario, int IdEmpresa)
        {
            Retorno<IDictionary<string, object>> retorno = new Retorno<IDictionary<string, object>>();
            try
            {
                // The profile image path and the company library path are both passed, so the
                // company data can point to both locations.
                var ret = new EmpresaBusiness().SelectEmpresaApp(IdUsuario, IdEmpresa, caminhoImagem, caminhoImagemEmpresaBiblioteca);
                if (ret.Sucesso)
                {
                    retorno.Data = ConverterDTO.ToDtoApp(ret.Data);
                }
                else
                {
                    retorno.Sucesso = ret.Sucesso;
                    retorno.Mensagem = ret.Mensagem;
                }
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                // The failure text is looked up by DicionarioRepositorio for this user and company
                // under the key "txtOcorreuErro", not hard-coded. That lookup runs inside the
                // catch, so if it throws, the exception leaves the method without a JSON response.
                retorno.Mensagem = new BelreVik.Global.DicionarioRepositorio().RetornarTermoTraduzido(IdUsuario, IdEmpresa, "txtOcorreuErro");
            }
            return RetornoJsonApp.RetornoJson(retorno);
        }
    }
}
