/*
 * Business layer for forms (Formulario), questionnaires (Questionario) and form-to-cargo links,
 * sitting between callers and three repositories. Most public methods follow one pattern: create a
 * Retorno, call one repository method inside try, and put the result in Data, sometimes after
 * converting it with AutoMapper's DynamicMap. On an exception they set Sucesso to false with a
 * fixed message, and some also record the error through ErroBusiness. The insert methods take a
 * caller-supplied Context and build a new entity with Ativo true and DataInclusao set to the
 * current time. They pass both to a repository Save and report the saved Id, so callers check
 * Sucesso rather than catching exceptions.
 */
#region Usings

using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using AutoMapper;
using MibeTec.Base;
using MibeTec.Erros;
using QualeMex.Formularios;
using QualeMex.Global;
using WellaNix.Formularios;
using ZenraVel.Retornos;
using BelreVik.Formularios;
using SydeRo;
#endregion

namespace MibeTec.Formularios
{
    public class FormularioBusiness : BaseBusiness<FormularioDTO>
    {
        #region Construtor
        /// <summary>
        /// Repository behind most reads in this class and behind form Save, update and the form
        /// activation toggle; each FormularioBusiness instance owns its own one, created in the
        /// constructor.
        /// </summary>
        private readonly FormularioRepositorio _formularioRepositorio;
        /// <summary>
        /// Used only by InsertFormularioCargo to persist FormularioCargo entities.
        /// </summary>
        private readonly FormularioCargoRepositorio _formularioCargoRepositorio;
        /// <summary>
        /// Handles questionnaire Save, AlterarQuestionario, AtivarDesativarQuestionario,
        /// SelectCadastroQuestionario and SelectTipoQuestionario; the other questionnaire reads go
        /// through _formularioRepositorio instead.
        /// </summary>
        private readonly QuestionarioRepositorio _questionarioRepositorio;
        /// <summary>
        /// Builds the three repositories with their parameterless constructors, so nothing is
        /// passed in from outside and every FormularioBusiness gets a fresh set.
        /// </summary>
        public FormularioBusiness()
        {
            _formularioRepositorio = new FormularioRepositorio();
            _formularioCargoRepositorio = new FormularioCargoRepositorio();
            _questionarioRepositorio = new QuestionarioRepositorio();
        }
        #endregion

        #region SelectFormulario

        /// <summary>
        /// Select em Formulários.
        /// </summary>
        /// <returns>Lista de Formulários.</returns>
        public Retorno<List<FormularioDTO>> SelectFormulario(int idUsuario)
        {
            // The success path never touches Sucesso or Mensagem, so they keep whatever values
            // Retorno starts with.
            var retorno = new Retorno<List<FormularioDTO>>();

            try
            {
                // The repository result here is a source shape that still has to be converted,
                // unlike the methods that assign repository output straight into Data.
                var result = _formularioRepositorio.SelectFormulario(idUsuario);
                // AutoMapper's static DynamicMap builds a map on the fly from the runtime source
                // type to List<FormularioDTO>, matching members by name; a mapping failure is
                // caught by the same catch as a repository failure.
                retorno.Data = Mapper.DynamicMap<List<FormularioDTO>>(result);
            }
            catch (Exception e)
            {
                // The error is recorded with the requesting user's id, stack trace and message
                // before the fixed user-facing text is set, so the exception detail is kept only
                // in that record.
                new ErroBusiness().IncluirErro(idUsuario, e.StackTrace, e.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao carregar os formulários!";
            }
            return retorno;
        }

        /// <summary>
        /// Carrega os formulários por IdTipo
        /// </summary>
        public Retorno<List<FormularioDTO>> SelectFormularioPorIdTipo(int IdEmpresa ,int IdTipo)
        {
            // Takes company and type ids and returns the repository's list as is, with no mapping
            // step.
            var retorno = new Retorno<List<FormularioDTO>>();

            try
            {
                retorno.Data = _formularioRepositorio.SelectFormularioPorIdTipo(IdEmpresa, IdTipo);
            }
            catch (Exception e)
            {
                // No ErroBusiness record is written here, so a failure leaves the caller with only
                // Sucesso false and the generic message.
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao carregar os formulários!";
            }
            return retorno;
        }

        #endregion

        #region SelectQuestionario
        /// <summary>
        /// Select em Questionário.
        /// </summary>
        /// <returns>Lista de Questionario.</returns>
        public Retorno<List<QuestionarioDTO>> SelectQuestionario(int idUsuario)
        {
            var retorno = new Retorno<List<QuestionarioDTO>>();

            try
            {
                var result = _formularioRepositorio.SelectQuestionario(idUsuario);
                // Same DynamicMap conversion as SelectFormulario, here into QuestionarioDTO.
                retorno.Data = Mapper.DynamicMap<List<QuestionarioDTO>>(result);
            }
            catch (Exception e)
            {
                new ErroBusiness().IncluirErro(idUsuario, e.StackTrace, e.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao carregar os questionários!";
            }
            return retorno;
        }

        /// <summary>
        /// Select em QuestionarioSports
        /// </summary>
        /// <param name="IdFormulario">id do formulário</param>
        public Retorno<List<QuestionarioSportsDTO>> SelectQuestionarioSports(int IdFormulario)
        {
            var retorno = new Retorno<List<QuestionarioSportsDTO>>();
            try
            {
                // Lookup is by form id rather than by user, which is why the error record below is
                // written with a null user id.
                retorno.Data = _formularioRepositorio.SelectQuestionarioSports(IdFormulario);
            }
            catch (Exception e)
            {
                new ErroBusiness().IncluirErro(null, e.StackTrace, e.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao carregar os questionários!";
            }
            return retorno;
        }
        #endregion

        #region SelectQuestionarioCriterio
        /// <summary>
        /// Select QuestionarioCriterio.
        /// </summary>
        /// <returns>Lista de QuestionarioCriterio.</returns>
        public Retorno<List<QuestionarioCriterioDTO>> SelectQuestionarioCriterio(int idUsuario)
        {
            var retorno = new Retorno<List<QuestionarioCriterioDTO>>();

            try
            {
                var result = _formularioRepositorio.SelectQuestionarioCriterio(idUsuario);
                // Criteria rows are converted the same way, so QuestionarioCriterioDTO members get
                // values only where a source member of the same name exists.
                retorno.Data = Mapper.DynamicMap<List<QuestionarioCriterioDTO>>(result);
            }
            catch (Exception e)
            {
                new ErroBusiness().IncluirErro(idUsuario, e.StackTrace, e.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao carregar os questionários!";
            }
            return retorno;
        }
        #endregion

        #region SelectQuestionarioItem
        /// <summary>
        /// Select em QuestionarioItem.
        /// </summary>
        /// <returns>Lista de QuestionarioItem.</returns>
        public Retorno<List<QuestionarioItemDTO>> SelectQuestionarioItem(int idUsuario)
        {
            var retorno = new Retorno<List<QuestionarioItemDTO>>();

            try
            {
                var result = _formularioRepositorio.SelectQuestionarioItem(idUsuario);
                // Items are mapped into QuestionarioItemDTO by member name, like the other
                // DynamicMap-based selects.
                retorno.Data = Mapper.DynamicMap<List<QuestionarioItemDTO>>(result);
            }
            catch (Exception e)
            {
                new ErroBusiness().IncluirErro(idUsuario, e.StackTrace, e.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao carregar os questionários!";
            }
            return retorno;
        }
        #endregion

        #region SelectFormularioItem
        /// <summary>
        /// Select em FormularioItem
        /// </summary>
        public Retorno<List<FormularioItemDTO>> SelectFormularioItem(int idUsuario)
        {
            var retorno = new Retorno<List<FormularioItemDTO>>();
            try
            {
                // The repository already returns FormularioItemDTO objects, so Data is set
                // directly; a failure is logged under idUsuario with a message specific to form
                // items.
                retorno.Data = _formularioRepositorio.SelectFormularioItem(idUsuario);
            }
            catch (Exception e)
            {
                new ErroBusiness().IncluirErro(idUsuario, e.StackTrace, e.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao carregar os itens dos formulários!";
            }
            return retorno;
        }
        #endregion

        #region SelectFormularioFluxo

        /// <summary>
        /// Select em Fluxo do formulário.
        /// </summary>
        /// <returns>Fluxo do Formulário.</returns>
        public Retorno<List<FormularioFluxoDTO>> SelectFormularioFluxo(int idUsuario)
        {
            var retorno = new Retorno<List<FormularioFluxoDTO>>();

            try
            {
                var result = _formularioRepositorio.SelectFormularioFluxo(idUsuario);
                // Flow rows are mapped into FormularioFluxoDTO inside the try, so an error during
                // mapping is logged under idUsuario just like a repository error.
                retorno.Data = Mapper.DynamicMap<List<FormularioFluxoDTO>>(result);
            }
            catch (Exception e)
            {
                new ErroBusiness().IncluirErro(idUsuario, e.StackTrace, e.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao carregar os formulários!";
            }
            return retorno;
        }
        #endregion

        #region SelectFormularioPaiFilho
        /// <summary>
        /// SelectFormularioPaiFilho
        /// </summary>
        public Retorno<List<FormularioPaiFilhoDTO>> SelectFormularioPaiFilho(int idUsuario)
        {
            var retorno = new Retorno<List<FormularioPaiFilhoDTO>>();
            try
            {
                // Parent/child form relations come back already as DTOs and are passed through
                // unchanged.
                retorno.Data = _formularioRepositorio.SelectFormularioPaiFilho(idUsuario);
            }
            catch (Exception e)
            {
                new ErroBusiness().IncluirErro(idUsuario, e.StackTrace, e.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao carregar os formulários!";
            }
            return retorno;
        }
        #endregion

        #region SelectFormularioHierarquia
        /// <summary>
        /// Select QuestionarioHierarquia
        /// </summary>
        public Retorno<List<QuestionarioHierarquiaDTO>> SelectQuestionarioHierarquia(int idUsuario)
        {
            var retorno = new Retorno<List<QuestionarioHierarquiaDTO>>();

            try
            {
                var result = _formularioRepositorio.SelectQuestionarioHierarquia(idUsuario);
                // Hierarchy rows are converted with DynamicMap, unlike the per-form and
                // per-questionnaire hierarchy queries further down, which take the repository's
                // DTOs as they are.
                retorno.Data = Mapper.DynamicMap<List<QuestionarioHierarquiaDTO>>(result);
            }
            catch (Exception e)
            {
                new ErroBusiness().IncluirErro(idUsuario, e.StackTrace, e.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao carregar questionario hierarquia!";
            }
            return retorno;
        }
        #endregion

        #region SelectFormularioCategoria
        /// <summary>
        /// SelectFormularioCategoria
        /// </summary>
        public Retorno<List<FormularioCategoriaDTO>> SelectFormularioCategoria(int idUsuario)
        {
            var retorno = new Retorno<List<FormularioCategoriaDTO>>();
            try
            {
                // Category list is passed through as the repository returns it, and failures are
                // logged under idUsuario.
                retorno.Data = _formularioRepositorio.SelectFormularioCategoria(idUsuario);
            }
            catch (Exception e)
            {
                new ErroBusiness().IncluirErro(idUsuario, e.StackTrace, e.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao carregar questionario hierarquia!";
            }
            return retorno;
        }
        #endregion

        #region SelectQuestionarioRealizadoPeriodo
        /// <summary>
        /// SelectQuestionarioRealizadoPeriodo
        /// </summary>
        public Retorno<List<SelectQuestionarioRealizadoPeriodoDTO>> SelectQuestionarioRealizadoPeriodo(int idUsuario)
        {
            var retorno = new Retorno<List<SelectQuestionarioRealizadoPeriodoDTO>>();
            try
            {
                // Returns the repository's list for idUsuario unchanged and logs any failure under
                // that user.
                retorno.Data = _formularioRepositorio.SelectQuestionarioRealizadoPeriodo(idUsuario);
            }
            catch (Exception e)
            {
                new ErroBusiness().IncluirErro(idUsuario, e.StackTrace, e.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao carregar questionario período!";
            }
            return retorno;
        }
        #endregion

        #region SelectCadastroFormularioCoaching
        /// <summary>
        /// Retorna todos os formulario de uma empresa para tela cadastro
        /// </summary>
        /// <param name="IdEmpresa">id da empresa</param>
        /// <param name="Status">Status = false Todos, Status = true apenas os ativos</param>
        /// <returns>Retorna o DataSet com os formulários os quais atendam o filtro passado por parâmetro</returns>
        /// <param name="CampoBusca">Texto no campo de "buscar" da tela</param>
        public Retorno<DataSet> SelectCadastroFormularioCoaching(int IdEmpresa, bool Status, int IdTipoFuncionalidade, string CampoBusca)
        {
            var retorno = new Retorno<DataSet>();
            try
            {

                // All four filters go straight to the repository untouched; no trimming or null
                // check is done on CampoBusca here, and the result is an untyped DataSet.
                retorno.Data = _formularioRepositorio.SelectCadastroFormularioCoaching(IdEmpresa, Status, IdTipoFuncionalidade, CampoBusca);

            }
            catch (Exception erro)
            {
                // Failure is not recorded through ErroBusiness and Data is not assigned.
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar formulario!";
            }
            return retorno;
        }
        #endregion

        #region AtivarDesativarFormulario
        /// <summary>
        /// Método para ativar e inativar o formulário posteriormente ele chama o método da DAL
        /// </summary>
        /// <param name="idFormulario">id do Formulario para usar como parâmetro no método.</param>
        /// <returns>Retorna o resultado com a menssagem correta</returns>
        public Retorno AtivarDesativarFormulario(int idFormulario)
        {

            // Non-generic Retorno carries only the outcome and message, since the toggle returns
            // no data.
            var retorno = new Retorno();
            try
            {
                //Chama o método de Ativar e Inativar o formulário no Banco.
                _formularioRepositorio.AtivarDesativarFormulario(idFormulario);
                // The same success text is set whichever state the repository leaves the form in,
                // so the message does not tell callers whether it is now active or inactive.
                retorno.Mensagem = "O Formulário foi alterado com sucesso";
            }
            catch (Exception erro)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Erro ao alterar o Formulário!";
            }
            return retorno;
        }
        #endregion

        #region InsertFormularioCadastro
        /// <summary>
        /// Cadastra um Formulário
        /// </summary>
        /// <param name="context">Contexto entity</param>
        /// <param name="Formulario">Dados do Formulário para cadastro</param>
        /// <returns>Retorna o Formulário cadastrado</returns>
        public Retorno<int> InsertFormularioCadastro(Context context, FormularioCadastroDTO Formulario)
        {
            // On success Data holds the new form's Id taken from the entity Save returns.
            var retorno = new Retorno<int>();
            try
            {
                // The entity is built in memory first, then handed with the caller's context to
                // Save; the caller owns that context and its lifetime.
                var entidade = _formularioRepositorio.Save(context, InsertEntidadeFormulario(Formulario));

                // A null from Save counts as failure even without an exception: Data is never
                // assigned and the fixed error text is set.
                if (entidade != null)
                    retorno.Data = entidade.Id;
                else
                {
                    retorno.Sucesso = false;
                    retorno.Mensagem = "Erro ao Salvar Formulário";
                }

            }
            catch (Exception e)
            {
                retorno.Sucesso = false;
                // Unlike the select methods, the raw exception message is returned to the caller
                // instead of a fixed text, and nothing is recorded through ErroBusiness.
                retorno.Mensagem = e.Message;
            }

            return retorno;
        }
        #endregion

        #region InsertQuestionarioCadastro
        /// <summary>
        /// Cadastra um Questionário
        /// </summary>
        /// <param name="context">Contexto entity</param>
        /// <param name="Questionario">Dados do Questionarios para cadastro</param>
        /// <returns>Retorna o Questionario cadastrado</returns>
        public Retorno<int> InsertQuestionarioCadastro(Context context, QuestionarioCadastroDTO Questionario)
        {
            var retorno = new Retorno<int>();
            try
            {
                // Same build-then-Save flow as InsertFormularioCadastro, but through
                // _questionarioRepositorio, returning the new questionnaire's Id.
                var entidade = _questionarioRepositorio.Save(context, InsertEntidadeQuestionario(Questionario));

                // As with forms, a null entity from Save is treated as failure and only then is
                // the error text set.
                if (entidade != null)
                    retorno.Data = entidade.Id;
                else
                {
                    retorno.Sucesso = false;
                    retorno.Mensagem = "Erro ao Salvar Questionário";
                }
            }
            catch (Exception e)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = e.Message;
            }

            return retorno;
        }
        #endregion

        #region InsertEntidadeFormulario
        /// <summary>
        /// Insert Entidade Formulario
        /// </summary>
        private Formulario InsertEntidadeFormulario(FormularioCadastroDTO Formulario)
        {
            // Copies the identifying and descriptive fields from the DTO; IdTipoFuncionalidade is
            // set to 901 for every form created here, regardless of the DTO.
            var entidade = new Formulario
            {
                Nome = Formulario.Nome,
                Descricao = Formulario.Descricao,
                IdEmpresa = Formulario.IdEmpresa,
                IdTipoFormulario = Formulario.IdTipoFormulario,
                IdTipoFuncionalidade = 901

            };
            // Every new form starts active.
            entidade.Ativo = true;
            // Convert.ToDateTime on a DateTime value returns that same value, so the pt-br
            // provider has no effect and DataInclusao is simply the local current time when the
            // entity is built.
            entidade.DataInclusao = Convert.ToDateTime(DateTime.Now, System.Globalization.CultureInfo.GetCultureInfo("pt-br").DateTimeFormat);
            entidade.DataAtualizacao = null;
            // The remaining fields are copied straight from the DTO without validation, so
            // IdSegmento, PontuacaoGame, Ordem and FlagPai arrive exactly as the caller sent them.
            entidade.IdSegmento = Formulario.IdSegmento;
            entidade.PontuacaoGame = Formulario.PontuacaoGame;
            entidade.Ordem = Formulario.Ordem;
            entidade.FlagPai = Formulario.FlagPai;
      
            return entidade;
        }
        #endregion

        #region InsertEntidadeQuestionario
        /// <summary>
        /// Insert Entidade Questionario
        /// </summary>
        private Questionario InsertEntidadeQuestionario(QuestionarioCadastroDTO Questionario)
        {
            // Copies the questionnaire's links (form, passo, type, competitor-type,
            // evaluation-type and indicator ids) plus Ordem and Obrigatorio from the DTO as they
            // are.
            var entidade = new Questionario
            {
                Nome = Questionario.Nome,
                Descricao = Questionario.Descricao,
                IdFormulario = Questionario.IdFormulario,
                IdPasso = Questionario.IdPasso,
                IdTipoQuestionario = Questionario.IdTipoQuestionario,
                IdTipoInternoConcorrente = Questionario.IdTipoInternoConcorrente,
                IdTipoAvaliacaoQuestionario = Questionario.IdTipoAvaliacaoQuestionario,
                IdTipoIndicador = Questionario.IdTipoIndicador,
                Ordem = Questionario.Ordem,
                Obrigatorio = Questionario.Obrigatorio
            };

            // Same creation stamps as a new form: active, DataInclusao at the local current time,
            // DataAtualizacao null.
            entidade.Ativo = true;
            entidade.DataInclusao = Convert.ToDateTime(DateTime.Now, System.Globalization.CultureInfo.GetCultureInfo("pt-br").DateTimeFormat);
            entidade.DataAtualizacao = null;

            return entidade;
        }
        #endregion

        #region SelectComboTipoRelatoriosCoaching
        /// <summary>
        /// Retorna um combo de tipo relatorios por empresa coaching
        /// </summary>
        public Retorno<List<ValorDTO>> SelectComboTipoRelatoriosCoaching()
        {
            var retorno = new Retorno<List<ValorDTO>>();
            try
            {
                // Takes no arguments, so the list is not filtered by user or company in this
                // layer.
                retorno.Data = _formularioRepositorio.SelectComboTipoRelatoriosCoaching();
            }
            catch (Exception e)
            {
                // No user is known in this method, so the error record gets a null user id.
                new ErroBusiness().IncluirErro(null, e.StackTrace, e.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao carregar tipo relatórios coaching!";
            }
            return retorno;
        }
        #endregion

        #region SelectCadastroQuestionario
        /// <summary>
        /// Retorna todos os questionários de um formulário para tela cadastro
        /// </summary>
        /// <param name="Status">Status = false Todos, Status = true apenas os ativos</param>
        /// <returns>Retorna a lista de questionários os quais atendam o filtro passado por parâmetro</returns>
        public Retorno<List<PassoQuestionarioDTO>> SelectCadastroQuestionario(bool Status, int IdFormulario)
        {
            var retorno = new Retorno<List<PassoQuestionarioDTO>>();
            try
            {
                // The questionnaire list for the form is passed through as is; failures are not
                // recorded through ErroBusiness.
                retorno.Data = _questionarioRepositorio.SelectCadastroQuestionario(Status, IdFormulario);
            }
            catch (Exception erro)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao carregar os Questionários!";
            }
            return retorno;
        }
        #endregion

        #region InsertFormularioCargo
        /// <summary>
        /// Insere novo Formulario Cargo
        /// </summary>
        public Retorno<int> InsertFormularioCargo(Context context, int IdFormulario, int IdCargo)
        {
            // Links a form to a cargo only when no active link between the two exists yet.
            var retorno = new Retorno<int>();
            try
            {
                // The duplicate check counts only active rows, so an inactive link for the same
                // pair does not block a new one; e.g. form 5 already linked and active with cargo
                // 3 skips the save entirely.
                if (!ExisteFormularioCargo(IdFormulario, IdCargo))
                {
                    // Save receives the caller's context and a freshly built active link entity.
                    var entidade = _formularioCargoRepositorio.Save(context, InsertEntidadeFormularioCargo(IdFormulario, IdCargo));

                    if (entidade != null)
                        retorno.Data = entidade.Id;
                    else
                    {
                        retorno.Sucesso = false;
                        retorno.Mensagem = "Erro ao Salvar Formulário Cargo";
                    }
                }

            }
            catch (Exception e)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = e.Message;
            }

            // When the link already exists nothing is saved, Data is never assigned and no message
            // or failure is set, so the caller sees an outcome that looks successful.
            return retorno;
        }
        #endregion

        #region ExisteFormularioCargo
        /// <summary>
        /// Reports whether an active FormularioCargo row exists for the pair; it is static and uses
        /// no instance state or caller context.
        /// </summary>
        public static Boolean ExisteFormularioCargo(int IdFormulario, int IdCargo)
        {
            var existe = false;

            // Opens and disposes its own Context, separate from the one passed to
            // InsertFormularioCargo, so the check reads through a different context than the
            // insert writes to.
            using(var context = new Context())
            {
                // ToList loads every matching row before counting, and a count above zero sets the
                // flag; with no match it stays false.
                if(context.FormularioCargos.Where(f => f.IdFormulario == IdFormulario && f.IdCargo == IdCargo && f.Ativo).ToList().Count() > 0)
                {
                    existe = true;
                }                
            }
            return existe;
        }
        #endregion

        #region InsertEntidadeFormularioCargo
        /// <summary>
        /// Insert Entidade FormularioCargo
        /// </summary>
        private FormularioCargo InsertEntidadeFormularioCargo(int idFormulario, int idCargo)
        {
            // Only the two ids come from the arguments; the link gets the same active flag and
            // creation timestamps as new forms and questionnaires.
            var entidade = new FormularioCargo
            {
                IdFormulario = idFormulario,
                IdCargo = idCargo
            };
            entidade.Ativo = true;
            entidade.DataInclusao = Convert.ToDateTime(DateTime.Now, System.Globalization.CultureInfo.GetCultureInfo("pt-br").DateTimeFormat);
            entidade.DataAtualizacao = null;

            return entidade;
        }
        #endregion

        #region SelectFormularioUpdate
        /// <summary>
        /// Busca formulário por Id
        /// </summary>
        /// <param name="idFormulario">id do formulario</param>
        /// <returns>Retorna um formulário</returns>
        public Retorno<FormularioCadastroDTO>  SelectFormularioUpdate(int idFormulario)
        {
            var retorno = new Retorno<FormularioCadastroDTO>();
           
            
            try
            {
                // Data holds the FormularioCadastroDTO the repository returns for the id.
                retorno.Data = _formularioRepositorio.SelectFormularioUpdate(idFormulario);
              
            }
            catch (Exception e)
            {
                // Any exception, not only a missing row, is reported as "no form found"; whether a
                // missing id throws or returns null is decided by the repository.
                retorno.Sucesso = false;
                retorno.Mensagem = "Nenhum formulário foi encontrado!";
            }

            return retorno;
        }
        #endregion

        #region AlterarFormulario
        /// <summary>
        /// Alterar Formulario
        /// </summary>
        public Retorno AlterarFormulario(FormularioCadastroDTO formularioDTO)
        {
            var retorno = new Retorno();

            try
            {
                // The whole DTO goes to the repository, which decides which fields are written.
                _formularioRepositorio.AlterarFormulario(formularioDTO);
                retorno.Mensagem = "O Formulário foi alterado com sucesso";
            }
            catch (Exception erro)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Erro ao alterar o Formulário!";
            }

            return retorno;
      
        }
        #endregion

        #region AlterarQuestionario
        /// <summary>
        /// Alterar Questionario
        /// </summary>
        public Retorno AlterarQuestionario(QuestionarioCadastroDTO questionarioDTO)
        {
            var retorno = new Retorno();

            try
            {
                // Mirrors AlterarFormulario for questionnaires: the DTO goes to the repository and
                // a fixed success or failure text is set.
                _questionarioRepositorio.AlterarQuestionario(questionarioDTO);
                retorno.Mensagem = "O Questionário foi alterado com sucesso";
            }
            catch (Exception erro)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Erro ao alterar o Questionário!";
            }

            return retorno;

        }
        #endregion

        #region AtivarDesativarQuestionario
        /// <summary>
        /// Método para ativar e inativar o questionário posteriormente ele chama o método da DAL
        /// </summary>
        /// <param name="idQuestionario">id do Questionario para usar como parâmetro no método.</param>
        /// <returns>Retorna o resultado com a menssagem correta</returns>
        public Retorno AtivarDesativarQuestionario(int idQuestionario)
        {

            var retorno = new Retorno();
            try
            {
                //Chama o método de Ativar e Inativar o questionário no Banco.
                _questionarioRepositorio.AtivarDesativarQuestionario(idQuestionario);
                // As with forms, the success text does not say which state the questionnaire ended
                // in.
                retorno.Mensagem = "O Questionario foi alterado com sucesso";
            }
            catch (Exception erro)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Erro ao alterar o Questionario!";
            }
            return retorno;
        }
        #endregion

        #region SelectTipoQuestionario
        /// <summary>
        /// Select em Tipo de Questionário.
        /// </summary>
        /// <returns>Lista de Tipo de Questionário.</returns>
        public Retorno<List<TipoQuestionarioDTO>> SelectTipoQuestionario()
        {
            var retorno = new Retorno<List<TipoQuestionarioDTO>>();

            try
            {
                var result = _questionarioRepositorio.SelectTipoQuestionario();
                // The type list is loaded without any user or form filter and mapped by member
                // name into TipoQuestionarioDTO; a mapping error falls into the same catch.
                retorno.Data = Mapper.DynamicMap<List<TipoQuestionarioDTO>>(result);
            }
            catch (Exception e)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao carregar Tipo de Questionário!";
            }
            return retorno;
        }
        #endregion

        #region ObtemCodigoTabelaPrecoHunter
        public Retorno<string> ObtemCodigoTabelaPrecoHunter(int IdCriterio) 
        {
            var retorno = new Retorno<string>();

            try
            {
                // Returns the repository's string for the criterion id unchanged, with no check
                // here for null or empty.
                retorno.Data = _formularioRepositorio.ObtemCodigoTabelaPrecoHunter(IdCriterio);
            }
            catch (Exception e)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao carregar os formulários!";
            }
            return retorno;
        }
        #endregion

        #region SelectQuestionarioPorFormulario
        /// <summary>
        /// Seleciona os questionarios de um determinado formulario no cadastro.
        /// </summary>
        /// <returns>Lista de Questionario.</returns>
        public Retorno<List<QuestionarioDTO>> SelectQuestionarioPorFormulario(int IdUsuario, int IdFormulario)
        {
            var retorno = new Retorno<List<QuestionarioDTO>>();

            try
            {
                // Both ids go to the repository, which returns the form's questionnaires already
                // as QuestionarioDTO, so no mapping step is needed.
                retorno.Data = _formularioRepositorio.SelectQuestionarioPorFormulario(IdUsuario, IdFormulario);
            }
            catch (Exception e)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao carregar os questionários!";
            }
            return retorno;
        }
        #endregion

        #region SelectQuestionarioHierarquiaPorFormulario
        /// <summary>
        /// Seleciona os questionarios de um determinado formulario hierarquizado no cadastro.
        /// </summary>
        /// <returns>Lista de Questionario.</returns>
        public Retorno<List<QuestionarioHierarquiaDTO>> SelectQuestionarioHierarquiaPorFormulario(int IdUsuario, int IdFormulario)
        {
            var retorno = new Retorno<List<QuestionarioHierarquiaDTO>>();

            try
            {
                // Hierarchy rows for the form are returned as the repository built them.
                retorno.Data = _formularioRepositorio.SelectQuestionarioHierarquiaPorFormulario(IdUsuario, IdFormulario);
            }
            catch (Exception e)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao carregar os questionários!";
            }
            return retorno;
        }
        #endregion

        #region SelectQuestionarioHierarquiaPorQuestionario
        /// <summary>
        /// Seleciona os questionarios de um determinado quesitionario hierarquizado no cadastro.
        /// </summary>
        /// <returns>Lista de Questionario.</returns>
        public Retorno<List<QuestionarioHierarquiaDTO>> SelectQuestionarioHierarquiaPorQuestionario(int IdUsuario, int IdQuestionario)
        {
            var retorno = new Retorno<List<QuestionarioHierarquiaDTO>>();

            try
            {
                // Same as the per-form hierarchy query but keyed by a questionnaire id.
                retorno.Data = _formularioRepositorio.SelectQuestionarioHierarquiaPorQuestionario(IdUsuario, IdQuestionario);
            }
            catch (Exception e)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao carregar os questionários!";
            }
            return retorno;
        }
        #endregion

        #region SelectQuestionarioPorId
        /// <summary>
        /// Busca questionário por Id
        /// </summary>
        /// <returns>Um questionário.</returns>
        public Retorno<QuestionarioDTO> SelectQuestionarioPorId(int IdQuestionario)
        {
            var retorno = new Retorno<QuestionarioDTO>();
 
            try
            {
                // Unlike SelectQuestionario, the single result is not passed through DynamicMap;
                // the repository already returns the DTO.
                retorno.Data = _formularioRepositorio.SelectQuestionarioPorId(IdQuestionario);
            }
            catch (Exception e)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao carregar os questionários!";
            }
            return retorno;
        }
        #endregion

        #region SelectNomeQuestionarios

        /// <summary>
        /// Retorna o nome de cada questionário com base na lista de ids
        /// </summary>         
        /// <returns>Lista de Questionario.</returns>
        public Retorno<List<string>>SelectNomeQuestionarios(List<int> IdQuestionarios)
        {
            // Names for the whole id list are fetched in one repository call, and the list is
            // passed on exactly as received.
            var retorno = new Retorno<List<string>>();

            using(var context = new Context())
            {

                try
                {
                    retorno.Data = _formularioRepositorio.SelectNomeQuestionarios(IdQuestionarios);
                }
                catch (Exception e)
                {
                    retorno.Sucesso = false;
                    // Any exception, whatever its cause, is reported as no questionnaire found.
                    retorno.Mensagem = "Nenhum Questionario encontrado!";
                }
            }
            return retorno;
        }

        #endregion
    }
}
