/*
 * Exposes the web service's alert, combo-list, automatic e-mail report, user and form operations
 * as thin wrappers over business and process classes. Each method builds a fresh Retorno and
 * creates a new business or process object for that one call. It then maps the inner result onto
 * the Retorno. On success it copies Data or sets a fixed success text. On failure it copies or
 * replaces Sucesso and Mensagem. A caught exception becomes Sucesso false with a fixed message. No
 * fields are written here; SelectUsuarioUpdate is the only method that reads a class member,
 * caminhoImagemPerfil.
 */
using MibeTec.Alertas;
using MibeTec.Relatorios;
using MibeTec.Usuarios;
using QualeMex.Alertas;
using QualeMex.Cargos;
using QualeMex.Global;
using QualeMex.Relatorios;
using QualeMex.Usuarios;
using ZenraVel.Retornos;
using System;
using System.Collections.Generic;
using System.Data;

namespace BririRex.Web.Global
{
     public partial class ServiceWebGlobal : IServiceWebGlobal
     {
          #region Alertas
          /// <summary>
          /// Loads one alert's cadastro DTO by IdAlerta. On success only Data is copied and Sucesso
          /// is never assigned, so the success flag is whatever a newly built Retorno carries. On
          /// failure the business message is forwarded unchanged.
          /// </summary>
          public Retorno<AlertaCadastroDTO> SelectAlertaUpdate(int IdAlerta)
          {
               // The result object is created before the try block so that both the normal path
               // and the catch path fill and return the same instance.
               var retorno = new Retorno<AlertaCadastroDTO>();

               try
               {
                    // A new AlertaBusiness is built on every call and nothing is cached between
                    // requests, so each call reaches the business layer again.
                    var retornoSelectAlertaUpdate = new AlertaBusiness().SelectAlerta(IdAlerta);

                    if (retornoSelectAlertaUpdate.Sucesso)
                    {
                         retorno.Data = retornoSelectAlertaUpdate.Data;
                    }
                    else
                    {
                         // Sucesso is forced to false rather than copied. This branch runs only
                         // when the inner flag is already false, so the outcome is the same either
                         // way.
                         retorno.Sucesso = false;
                         retorno.Mensagem = retornoSelectAlertaUpdate.Mensagem;
                    }
               }
               catch (Exception)
               {
                    // The exception object is discarded without logging. The caller sees only the
                    // fixed text below, so the original error detail stops at this method.
                    retorno.Sucesso = false;
                    retorno.Mensagem = "Erro ao retornar alerta";
               }

               return retorno;
          }

          /// <summary>
          /// Returns the DiretoriaDTO list that AlertaDiretoriaBusiness associates with IdAlerta.
          /// The id is passed through without any range check, so 0 or a negative value reaches the
          /// business layer as is.
          /// </summary>
          public Retorno<List<DiretoriaDTO>> SelectAlertaDiretoriaUpdate(int IdAlerta)
          {
               var retorno = new Retorno<List<DiretoriaDTO>>();

               try
               {
                    var retornoSelectLista = new AlertaDiretoriaBusiness().SelectAlertaDiretoriaUpdate(IdAlerta);

                    // Example: if the business call returns Sucesso false and Mensagem "m", the
                    // caller gets false and "m" with Data left unset. If it succeeds, Data is
                    // copied and Mensagem stays unassigned.
                    if (retornoSelectLista.Sucesso)
                    {
                         retorno.Data = retornoSelectLista.Data;
                    }
                    else
                    {
                         retorno.Sucesso = false;
                         retorno.Mensagem = retornoSelectLista.Mensagem;
                    }
               }
               catch (Exception)
               {
                    retorno.Sucesso = false;
                    retorno.Mensagem = "Erro ao retornar diretorias";
               }

               return retorno;
          }

          /// <summary>
          /// Follows the same mapping as SelectAlertaDiretoriaUpdate, using AlertaRegionalBusiness
          /// and RegionalDTO items. Only the fallback text used when an exception is caught
          /// differs.
          /// </summary>
          public Retorno<List<RegionalDTO>> SelectAlertaRegionalUpdate(int IdAlerta)
          {
               var retorno = new Retorno<List<RegionalDTO>>();

               try
               {
                    var retornoSelectLista = new AlertaRegionalBusiness().SelectAlertaRegionalUpdate(IdAlerta);

                    if (retornoSelectLista.Sucesso)
                    {
                         retorno.Data = retornoSelectLista.Data;
                    }
                    else
                    {
                         retorno.Sucesso = false;
                         retorno.Mensagem = retornoSelectLista.Mensagem;
                    }
               }
               catch (Exception)
               {
                    retorno.Sucesso = false;
                    retorno.Mensagem = "Erro ao retornar regionais";
               }

               return retorno;
          }

          /// <summary>
          /// Follows the same mapping for the filiais linked to the alert, read through
          /// AlertaFilialBusiness. A business failure forwards its own message, while an exception
          /// yields the fixed filiais text.
          /// </summary>
          public Retorno<List<FilialDTO>> SelectAlertaFilialUpdate(int IdAlerta)
          {
               var retorno = new Retorno<List<FilialDTO>>();

               try
               {
                    var retornoSelectLista = new AlertaFilialBusiness().SelectAlertaFilialUpdate(IdAlerta);

                    if (retornoSelectLista.Sucesso)
                    {
                         retorno.Data = retornoSelectLista.Data;
                    }
                    else
                    {
                         retorno.Sucesso = false;
                         retorno.Mensagem = retornoSelectLista.Mensagem;
                    }
               }
               catch (Exception)
               {
                    retorno.Sucesso = false;
                    retorno.Mensagem = "Erro ao retornar filiais";
               }

               return retorno;
          }

          /// <summary>
          /// Follows the same mapping for the cargos linked to the alert, read through
          /// AlertaCargoBusiness. Note that CargoDTO comes from the QualeMex.Cargos namespace
          /// imported above.
          /// </summary>
          public Retorno<List<CargoDTO>> SelectAlertaCargoUpdate(int IdAlerta)
          {
               var retorno = new Retorno<List<CargoDTO>>();

               try
               {
                    var retornoSelectLista = new AlertaCargoBusiness().SelectAlertaCargoUpdate(IdAlerta);

                    if (retornoSelectLista.Sucesso)
                    {
                         retorno.Data = retornoSelectLista.Data;
                    }
                    else
                    {
                         retorno.Sucesso = false;
                         retorno.Mensagem = retornoSelectLista.Mensagem;
                    }
               }
               catch (Exception)
               {
                    retorno.Sucesso = false;
                    retorno.Mensagem = "Erro ao retornar cargos";
               }

               return retorno;
          }
          #endregion

          #region Combos
          /// <summary>
          /// Combo lists are scoped by IdEmpresa, which is handed unchanged to a new
          /// MibeTec.Estruturas.EstruturaBusiness. The fully qualified name is used because that
          /// namespace is not among the using directives.
          /// </summary>
          public Retorno<List<DiretoriaDTO>> SelectComboDiretoria(int IdEmpresa)
          {
               var retorno = new Retorno<List<DiretoriaDTO>>();

               try
               {
                    var retornoSelectLista = new MibeTec.Estruturas.EstruturaBusiness().SelectDiretoria(IdEmpresa);

                    if (retornoSelectLista.Sucesso)
                    {
                         retorno.Data = retornoSelectLista.Data;
                    }
                    else
                    {
                         // Copying Sucesso from the inner result here equals setting it to false,
                         // because this branch runs only when that flag is false.
                         retorno.Sucesso = retornoSelectLista.Sucesso;
                         retorno.Mensagem = retornoSelectLista.Mensagem;
                    }
               }
               catch (Exception)
               {
                    retorno.Sucesso = false;
                    retorno.Mensagem = "Erro ao retornar diretoria";
               }

               return retorno;
          }

          /// <summary>
          /// Works like SelectComboDiretoria but calls EstruturaBusiness.SelectRegional and returns
          /// RegionalDTO items for the company.
          /// </summary>
          public Retorno<List<RegionalDTO>> SelectComboRegional(int IdEmpresa)
          {
               var retorno = new Retorno<List<RegionalDTO>>();

               try
               {
                    var retornoSelectLista = new MibeTec.Estruturas.EstruturaBusiness().SelectRegional(IdEmpresa);

                    if (retornoSelectLista.Sucesso)
                    {
                         retorno.Data = retornoSelectLista.Data;
                    }
                    else
                    {
                         retorno.Sucesso = retornoSelectLista.Sucesso;
                         retorno.Mensagem = retornoSelectLista.Mensagem;
                    }
               }
               catch (Exception)
               {
                    retorno.Sucesso = false;
                    retorno.Mensagem = "Erro ao retornar regional";
               }

               return retorno;
          }

          /// <summary>
          /// Works like SelectComboDiretoria but calls EstruturaBusiness.SelectFilial and returns
          /// FilialDTO items for the company.
          /// </summary>
          public Retorno<List<FilialDTO>> SelectComboFilial(int IdEmpresa)
          {
               var retorno = new Retorno<List<FilialDTO>>();

               try
               {
                    var retornoSelectLista = new MibeTec.Estruturas.EstruturaBusiness().SelectFilial(IdEmpresa);

                    if (retornoSelectLista.Sucesso)
                    {
                         retorno.Data = retornoSelectLista.Data;
                    }
                    else
                    {
                         retorno.Sucesso = retornoSelectLista.Sucesso;
                         retorno.Mensagem = retornoSelectLista.Mensagem;
                    }
               }
               catch (Exception)
               {
                    retorno.Sucesso = false;
                    retorno.Mensagem = "Erro ao retornar filial";
               }

               return retorno;
          }

          /// <summary>
          /// Works like SelectComboDiretoria but calls EstruturaBusiness.SelectCargo and returns
          /// CargoDTO items for the company.
          /// </summary>
          public Retorno<List<CargoDTO>> SelectComboCargo(int IdEmpresa)
          {
               var retorno = new Retorno<List<CargoDTO>>();

               try
               {
                    var retornoSelectLista = new MibeTec.Estruturas.EstruturaBusiness().SelectCargo(IdEmpresa);

                    if (retornoSelectLista.Sucesso)
                    {
                         retorno.Data = retornoSelectLista.Data;
                    }
                    else
                    {
                         retorno.Sucesso = retornoSelectLista.Sucesso;
                         retorno.Mensagem = retornoSelectLista.Mensagem;
                    }
               }
               catch (Exception)
               {
                    retorno.Sucesso = false;
                    retorno.Mensagem = "Erro ao retornar cargo";
               }

               return retorno;
          }

          /// <summary>
          /// Works like SelectComboDiretoria but calls EstruturaBusiness.SelectCanal and returns
          /// CanalDTO items for the company.
          /// </summary>
          public Retorno<List<CanalDTO>> SelectComboCanal(int IdEmpresa)
          {
               var retorno = new Retorno<List<CanalDTO>>();

               try
               {
                    var retornoSelectLista = new MibeTec.Estruturas.EstruturaBusiness().SelectCanal(IdEmpresa);

                    if (retornoSelectLista.Sucesso)
                    {
                         retorno.Data = retornoSelectLista.Data;
                    }
                    else
                    {
                         retorno.Sucesso = retornoSelectLista.Sucesso;
                         retorno.Mensagem = retornoSelectLista.Mensagem;
                    }
               }
               catch (Exception)
               {
                    retorno.Sucesso = false;
                    retorno.Mensagem = "Erro ao retornar canal";
               }

               return retorno;
          }

          /// <summary>
          /// Unlike the structure combos, this list comes from UsuarioBusiness.SelectTodosUsuario
          /// and holds UsuarioDTO items for the given IdEmpresa.
          /// </summary>
          public Retorno<List<UsuarioDTO>> SelectComboSuperior(int IdEmpresa)
          {
               var retorno = new Retorno<List<UsuarioDTO>>();

               try
               {
                    var retornoSelectLista = new UsuarioBusiness().SelectTodosUsuario(IdEmpresa);

                    if (retornoSelectLista.Sucesso)
                    {
                         retorno.Data = retornoSelectLista.Data;
                    }
                    else
                    {
                         retorno.Sucesso = retornoSelectLista.Sucesso;
                         retorno.Mensagem = retornoSelectLista.Mensagem;
                    }
               }
               catch (Exception)
               {
                    retorno.Sucesso = false;
                    retorno.Mensagem = "Erro ao retornar cargo";
               }

               return retorno;
          }

          /// <summary>
          /// The IdCliente array is passed to SelectTodosUsuarioPorIdCliente exactly as received.
          /// No null or empty check happens here, so how a null or zero-length array is handled
          /// depends entirely on that business method.
          /// </summary>
          public Retorno<List<UsuarioDTO>> SelectComboSuperiorPorIdCliente(int IdEmpresa, int[] IdCliente)
          {
               var retorno = new Retorno<List<UsuarioDTO>>();

               try
               {
                    var retornoSelectLista = new UsuarioBusiness().SelectTodosUsuarioPorIdCliente(IdEmpresa, IdCliente);

                    if (retornoSelectLista.Sucesso)
                    {
                         retorno.Data = retornoSelectLista.Data;
                    }
                    else
                    {
                         retorno.Sucesso = retornoSelectLista.Sucesso;
                         retorno.Mensagem = retornoSelectLista.Mensagem;
                    }
               }
               catch (Exception)
               {
                    retorno.Sucesso = false;
                    retorno.Mensagem = "Erro ao retornar cargo";
               }

               return retorno;
          }

          /// <summary>
          /// Reads the RegraDTO list through MibeTec.Global.RegraBusiness, qualified in full in the
          /// call below. The mapping matches the combo methods above.
          /// </summary>
          public Retorno<List<RegraDTO>> SelectRegra(int IdEmpresa)
          {
               var retorno = new Retorno<List<RegraDTO>>();

               try
               {
                    var retornoSelectLista = new MibeTec.Global.RegraBusiness().SelectRegra(IdEmpresa);

                    if (retornoSelectLista.Sucesso)
                    {
                         retorno.Data = retornoSelectLista.Data;
                    }
                    else
                    {
                         retorno.Sucesso = retornoSelectLista.Sucesso;
                         retorno.Mensagem = retornoSelectLista.Mensagem;
                    }
               }
               catch (Exception)
               {
                    retorno.Sucesso = false;
                    retorno.Mensagem = "Erro ao retornar Regras";
               }

               return retorno;
          }

          #endregion

          #region RelatoriosAutomaticosEmail
          /// <summary>
          /// Returns a DataSet of automatic e-mail report registrations filtered by IdEmpresa,
          /// Status and CampoBusca. The filter values are passed through without trimming or null
          /// checks, so a null or empty CampoBusca reaches the business layer unchanged.
          /// </summary>
          public Retorno<DataSet> SelectCadastroRelatoriosAutomaticosEmail(int IdEmpresa, bool Status, string CampoBusca)
          {
               var retorno = new Retorno<DataSet>();

               try
               {
                    var retornoSelectLista = new RelatoriosAutomaticosEmailBusiness().SelectCadastroRelatoriosAutomaticosEmail(IdEmpresa, Status, CampoBusca);

                    if (retornoSelectLista.Sucesso)
                    {
                         retorno.Data = retornoSelectLista.Data;
                    }
                    else
                    {
                         retorno.Sucesso = retornoSelectLista.Sucesso;
                         retorno.Mensagem = retornoSelectLista.Mensagem;
                    }
               }
               catch (Exception)
               {
                    retorno.Sucesso = false;
                    retorno.Mensagem = "Erro ao retornar Alerta";
               }

               return retorno;
          }

          /// <summary>
          /// Delegates the activation change of one report, identified by
          /// idRelatoriosAutomaticosEmail, to RelatoriosAutomaticosEmailBusiness. The non-generic
          /// Retorno receives the inner Data on success, and the inner flag and message on failure.
          /// </summary>
          public Retorno AtivarDesativarRelatoriosAutomaticosEmail(int idRelatoriosAutomaticosEmail)
          {
               var retorno = new Retorno();

               try
               {
                    var retornoSistema = new RelatoriosAutomaticosEmailBusiness().AtivarDesativarRelatoriosAutomaticosEmail(idRelatoriosAutomaticosEmail);
                    // Only the inner Sucesso decides the branch. No other part of the inner result
                    // is inspected before Data is copied.
                    if (retornoSistema.Sucesso)
                    {
                         retorno.Data = retornoSistema.Data;
                    }
                    else
                    {
                         retorno.Sucesso = retornoSistema.Sucesso;
                         retorno.Mensagem = retornoSistema.Mensagem;
                    }
               }
               catch (Exception)
               {
                    retorno.Sucesso = false;
                    retorno.Mensagem = "erro ao Alterar!";
               }

               return retorno;
          }

          /// <summary>
          /// Registers a new automatic report by running ProcessoCadastroRelatoriosAutomaticosEmail
          /// over the DTO through Processar. Its result is reduced to a flag and a message, and any
          /// Data it produced is not copied.
          /// </summary>
          public Retorno InsertRelatoriosAutomaticosEmail(RelatoriosAutomaticosEmailCadastroDTO RelatoriosAutomaticosEmail)
          {
               var retorno = new Retorno();

               try
               {
                    var retornoSistema = new ProcessoCadastroRelatoriosAutomaticosEmail(RelatoriosAutomaticosEmail).Processar();

                    if (retornoSistema.Sucesso)
                    {
                         // On success the inner message is replaced by a fixed confirmation.
                         // Whatever text Processar returned is therefore never shown to the
                         // caller.
                         retorno.Sucesso = retornoSistema.Sucesso;
                         retorno.Mensagem = "Relatório automático salvo com sucesso";
                    }
                    else
                    {
                         // On failure the inner message is forwarded, so text produced by the
                         // process reaches the caller. This differs from InsertUsuario, which
                         // replaces it.
                         retorno.Sucesso = false;
                         retorno.Mensagem = retornoSistema.Mensagem;
                    }
               }
               catch (Exception)
               {
                    retorno.Sucesso = false;
                    retorno.Mensagem = "Erro ao inserir relatório automático";
               }

               return retorno;
          }

          /// <summary>
          /// Updates an automatic report through the same process class used by the insert, but
          /// calls ProcessoAlter instead of Processar.
          /// </summary>
          public Retorno AlterarRelatoriosAutomaticosEmail(RelatoriosAutomaticosEmailCadastroDTO RelatoriosAutomaticosEmailDTO)
          {
               var retorno = new Retorno();

               try
               {
                    // This method's own retorno is passed into ProcessoAlter. After the call, both
                    // Sucesso and Mensagem are assigned in every path that returns normally, so
                    // any value ProcessoAlter puts in those two fields does not reach the caller.
                    var retornoSistema = new ProcessoCadastroRelatoriosAutomaticosEmail(RelatoriosAutomaticosEmailDTO).ProcessoAlter(retorno);

                    if (retornoSistema.Sucesso)
                    {
                         retorno.Sucesso = retornoSistema.Sucesso;
                         retorno.Mensagem = "Relatório automático salvo com sucesso";
                    }
                    else
                    {
                         // Failure uses fixed text rather than the process message. A caller
                         // therefore cannot tell from Mensagem why the update was rejected.
                         retorno.Sucesso = false;
                         retorno.Mensagem = "Erro ao alterar relatório automático";
                    }
               }
               catch (Exception)
               {
                    retorno.Sucesso = false;
                    retorno.Mensagem = "Erro ao alterar relatório automático";
               }

               return retorno;
          }

          /// <summary>
          /// Loads one report's cadastro DTO by id through
          /// RelatoriosAutomaticosEmailBusiness.SelectRelatoriosAutomaticosEmail. The inner Data is
          /// copied on success, and the failure flag is set explicitly.
          /// </summary>
          public Retorno<RelatoriosAutomaticosEmailCadastroDTO> SelectRelatoriosAutomaticosEmailUpdate(int IdRelatoriosAutomaticosEmail)
          {
               var retorno = new Retorno<RelatoriosAutomaticosEmailCadastroDTO>();

               try
               {
                    var retornoSelectLista = new RelatoriosAutomaticosEmailBusiness().SelectRelatoriosAutomaticosEmail(IdRelatoriosAutomaticosEmail);

                    if (retornoSelectLista.Sucesso)
                    {
                         retorno.Data = retornoSelectLista.Data;
                    }
                    else
                    {
                         retorno.Sucesso = false;
                         retorno.Mensagem = retornoSelectLista.Mensagem;
                    }
               }
               catch (Exception)
               {
                    retorno.Sucesso = false;
                    retorno.Mensagem = "Erro ao retornar relatório automático";
               }

               return retorno;
          }

          /// <summary>
          /// Returns the day-of-week values stored for the report as ValorDTO items. They come from
          /// a separate business class, RelatoriosAutomaticosEmailDiaSemanaBusiness.
          /// </summary>
          public Retorno<List<ValorDTO>> SelectRelatoriosAutomaticosEmailDiaSemanaUpdate(int IdRelatoriosAutomaticosEmail)
          {
               var retorno = new Retorno<List<ValorDTO>>();

               try
               {
                    var retornoSelectLista = new RelatoriosAutomaticosEmailDiaSemanaBusiness().SelectRelatoriosAutomaticosEmailDiaSemanaUpdate(IdRelatoriosAutomaticosEmail);

                    if (retornoSelectLista.Sucesso)
                    {
                         retorno.Data = retornoSelectLista.Data;
                    }
                    else
                    {
                         retorno.Sucesso = false;
                         retorno.Mensagem = retornoSelectLista.Mensagem;
                    }
               }
               catch (Exception)
               {
                    retorno.Sucesso = false;
                    retorno.Mensagem = "Erro ao retornar dia semana";
               }

               return retorno;
          }

          /// <summary>
          /// Takes no arguments, so the report-type list it returns does not vary by company at
          /// this layer.
          /// </summary>
          public Retorno<List<ValorDTO>> SelectComboTipoRelatoriosAutomaticos()
          {
               var retorno = new Retorno<List<ValorDTO>>();

               try
               {
                    var retornoSelectLista = new RelatoriosAutomaticosEmailBusiness().SelectComboTipoRelatoriosAutomaticos();

                    if (retornoSelectLista.Sucesso)
                    {
                         retorno.Data = retornoSelectLista.Data;
                    }
                    else
                    {
                         retorno.Sucesso = retornoSelectLista.Sucesso;
                         retorno.Mensagem = retornoSelectLista.Mensagem;
                    }
               }
               catch (Exception)
               {
                    retorno.Sucesso = false;
                    retorno.Mensagem = "Erro ao retornar tipo relatórios automáticos";
               }

               return retorno;
          }
          #endregion

          #region Usuario
          /// <summary>
          /// Takes the same parameters as SelectCadastroUsuario but calls
          /// UsuarioBusiness.SelectExtrairUsuarios. IdEmpresa, IdUsuario, Status and CampoBusca are
          /// all forwarded unchanged, and the result is a DataSet.
          /// </summary>
          public Retorno<DataSet> SelectExtrairUsuarios(int IdEmpresa, int IdUsuario, bool Status, string CampoBusca)
          {
               var retorno = new Retorno<DataSet>();

               try
               {
                    var retornoSelectLista = new UsuarioBusiness().SelectExtrairUsuarios(IdEmpresa, IdUsuario, Status, CampoBusca);

                    if (retornoSelectLista.Sucesso)
                    {
                         retorno.Data = retornoSelectLista.Data;
                    }
                    else
                    {
                         retorno.Sucesso = retornoSelectLista.Sucesso;
                         retorno.Mensagem = retornoSelectLista.Mensagem;
                    }
               }
               catch (Exception)
               {
                    retorno.Sucesso = false;
                    retorno.Mensagem = "Erro ao retornar cliente";
               }

               return retorno;
          }

          /// <summary>
          /// Returns the user registration listing as a DataSet from
          /// UsuarioBusiness.SelectCadastroUsuario, filtered by the same four values as
          /// SelectExtrairUsuarios.
          /// </summary>
          public Retorno<DataSet> SelectCadastroUsuario(int IdEmpresa, int IdUsuario, bool Status, string CampoBusca)
          {
               var retorno = new Retorno<DataSet>();

               try
               {
                    var retornoSelectLista = new UsuarioBusiness().SelectCadastroUsuario(IdEmpresa, IdUsuario, Status, CampoBusca);

                    if (retornoSelectLista.Sucesso)
                    {
                         retorno.Data = retornoSelectLista.Data;
                    }
                    else
                    {
                         retorno.Sucesso = retornoSelectLista.Sucesso;
                         retorno.Mensagem = retornoSelectLista.Mensagem;
                    }
               }
               catch (Exception)
               {
                    retorno.Sucesso = false;
                    retorno.Mensagem = "Erro ao retornar usuário";
               }

               return retorno;
          }

          /// <summary>
          /// Delegates the activation change of one user to UsuarioBusiness.AtivarDesativarUsuario.
          /// The mapping onto the non-generic Retorno matches
          /// AtivarDesativarRelatoriosAutomaticosEmail.
          /// </summary>
          public Retorno AtivarDesativarUsuario(int idUsuario)
          {
               var retorno = new Retorno();

               try
               {
                    var retornoSistema = new UsuarioBusiness().AtivarDesativarUsuario(idUsuario);

                    if (retornoSistema.Sucesso)
                    {
                         retorno.Data = retornoSistema.Data;
                    }
                    else
                    {
                         retorno.Sucesso = retornoSistema.Sucesso;
                         retorno.Mensagem = retornoSistema.Mensagem;
                    }
               }
               catch (Exception)
               {
                    retorno.Sucesso = false;
                    retorno.Mensagem = "erro ao Alterar!";
               }

               return retorno;
          }

          /// <summary>
          /// Creates a user by running ProcessoCadastroUsuario.Processar over the DTO. Both the
          /// success and failure paths set fixed texts, so no message from the process ever reaches
          /// the caller.
          /// </summary>
          public Retorno InsertUsuario(UsuarioCadastroDTO usuario)
          {
               var retorno = new Retorno();

               try
               {
                    // The process object is built around the incoming DTO and used for this single
                    // call only.
                    var retornoSistema = new ProcessoCadastroUsuario(usuario).Processar();

                    if (retornoSistema.Sucesso)
                    {
                         retorno.Sucesso = retornoSistema.Sucesso;
                         retorno.Mensagem = "Usuário salvo com sucesso";
                    }
                    else
                    {
                         retorno.Sucesso = false;
                         retorno.Mensagem = "Erro ao incluir Usuário";
                    }
               }
               catch (Exception)
               {
                    retorno.Sucesso = false;
                    retorno.Mensagem = "Erro ao inserir Usuario";
               }

               return retorno;
          }

          /// <summary>
          /// Updates a user through ProcessoAlteracaoUsuario, a different class from the one used
          /// by InsertUsuario. The result is reduced to a flag and a fixed message.
          /// </summary>
          public Retorno AlterarUsuario(UsuarioCadastroDTO usuarioDTO)
          {
               var retorno = new Retorno();

               try
               {
                    var retornoSistema = new ProcessoAlteracaoUsuario(usuarioDTO).Processar();

                    if (retornoSistema.Sucesso)
                    {
                         retorno.Sucesso = retornoSistema.Sucesso;
                         retorno.Mensagem = "Usuario alterado com sucesso";
                    }
                    else
                    {
                         // Failure replaces the process message with fixed text, so validation
                         // details from ProcessoAlteracaoUsuario are not forwarded.
                         retorno.Sucesso = false;
                         retorno.Mensagem = "Erro ao incluir Usuario";
                    }
               }
               catch (Exception)
               {
                    retorno.Sucesso = false;
                    retorno.Mensagem = "Erro ao inserir Usuario";
               }
               
               return retorno;
          }

          /// <summary>
          /// Stores IdIdioma for IdUsuario through UsuarioBusiness.SelecionaIdioma. Only Sucesso is
          /// set: Mensagem is never assigned in any path, so a failure or caught exception gives
          /// the caller no explanation.
          /// </summary>
          public Retorno SelecionaIdioma(int IdUsuario, int IdIdioma)
          {
               var retorno = new Retorno();
               try
               {
                    var retornoSelectLista = new UsuarioBusiness().SelecionaIdioma(IdUsuario, IdIdioma);

                    if (retornoSelectLista.Sucesso)
                    {
                         // On success the inner flag is copied, which here is always true because
                         // the branch requires it.
                         retorno.Sucesso = retornoSelectLista.Sucesso;
                    }
                    else
                    {
                         retorno.Sucesso = false;
                    }
               }
               catch (Exception)
               {
                    retorno.Sucesso = false;
               }

               return retorno;
          }

          /// <summary>
          /// Loads one user's cadastro DTO for editing by IdUsuario. The second argument is the
          /// class member caminhoImagemPerfil, so the business method receives that value on every
          /// call.
          /// </summary>
          public Retorno<UsuarioCadastroDTO> SelectUsuarioUpdate(int IdUsuario)
          {
               var retorno = new Retorno<UsuarioCadastroDTO>();

               try
               {
                    // If caminhoImagemPerfil holds no usable value, this method still passes it
                    // along. Any effect of that is decided inside
                    // UsuarioBusiness.SelectUsuarioUpdate.
                    var retornoSelectLista = new UsuarioBusiness().SelectUsuarioUpdate(IdUsuario, caminhoImagemPerfil);

                    if (retornoSelectLista.Sucesso)
                    {
                         retorno.Data = retornoSelectLista.Data;
                    }
                    else
                    {
                         retorno.Sucesso = false;
                         retorno.Mensagem = retornoSelectLista.Mensagem;
                    }
               }
               catch (Exception)
               {
                    retorno.Sucesso = false;
                    retorno.Mensagem = "Erro ao retornar usuário";
               }

               return retorno;
          }
          #endregion

          #region Formulario

          /// <summary>
          /// Returns the coaching form listing as a DataSet, filtered by IdEmpresa, Status,
          /// IdTipoFuncionalidade and CampoBusca. All of them are forwarded unchanged to
          /// MibeTec.Formularios.FormularioBusiness.
          /// </summary>
          public Retorno<DataSet> SelectCadastroFormularioCoaching(int IdEmpresa, bool Status, int IdTipoFuncionalidade, string CampoBusca)
          {
               var retorno = new Retorno<DataSet>();
               try
               {
                    var retornoLista = new MibeTec.Formularios.FormularioBusiness().SelectCadastroFormularioCoaching(IdEmpresa, Status, IdTipoFuncionalidade, CampoBusca);

                    if (retornoLista.Sucesso)
                    {
                         retorno.Data = retornoLista.Data;
                    }
                    else
                    {
                         retorno.Sucesso = retornoLista.Sucesso;
                         retorno.Mensagem = retornoLista.Mensagem;
                    }
               }
               catch (Exception)
               {
                    retorno.Sucesso = false;
                    retorno.Mensagem = "Erro ao retornar formulario";
               }

               return retorno;
          }

          /// <summary>
          /// Delegates the activation change of one form to
          /// FormularioBusiness.AtivarDesativarFormulario. Data is copied on success, and the flag
          /// and message are copied on failure.
          /// </summary>
          public Retorno AtivarDesativarFormulario(int idFormulario)
          {
               var retorno = new Retorno();

               try
               {
                    var retornoSistema = new MibeTec.Formularios.FormularioBusiness().AtivarDesativarFormulario(idFormulario);
                    if (retornoSistema.Sucesso)
                    {
                         retorno.Data = retornoSistema.Data;
                    }
                    else
                    {
                         retorno.Sucesso = retornoSistema.Sucesso;
                         retorno.Mensagem = retornoSistema.Mensagem;
                    }
               }
               catch (Exception)
               {
                    retorno.Sucesso = false;
                    retorno.Mensagem = "erro ao Alterar!";
               }

               return retorno;
          }

          /// <summary>
          /// Registers a form through ProcessoCadastroFormularioBusiness.Processar. Unlike the
          /// other inserts, it also copies the process Data on success, so the caller receives that
          /// value next to the fixed confirmation.
          /// </summary>
          public Retorno InsertFormularioCadastro(QualeMex.Formularios.FormularioCadastroDTO formulario)
          {
               var retorno = new Retorno();

               try
               {
                    var retornoSistema = new MibeTec.Formularios.ProcessoCadastroFormularioBusiness(formulario).Processar();

                    if (retornoSistema.Sucesso)
                    {
                         retorno.Sucesso = retornoSistema.Sucesso;
                         // Data is copied only in the success branch. On failure, or when an
                         // exception is caught, the returned Data is left unassigned.
                         retorno.Data = retornoSistema.Data;
                         retorno.Mensagem = "Formulário salvo com sucesso";
                    }
                    else
                    {
                         retorno.Sucesso = false;
                         retorno.Mensagem = "Erro ao incluir Formulário";
                    }
               }
               catch (Exception)
               {
                    retorno.Sucesso = false;
                    retorno.Mensagem = "Erro ao inserir Formulário";
               }


               return retorno;
          }

          /// <summary>
          /// Registers a questionnaire through ProcessoCadastroQuestionarioBusiness.Processar. Both
          /// outcomes use fixed texts, and Data from the process is not copied.
          /// </summary>
          public Retorno InsertQuestionarioCadastro(QualeMex.Formularios.QuestionarioCadastroDTO questionario)
          {
               var retorno = new Retorno();

               try
               {
                    var retornoSistema = new MibeTec.Formularios.ProcessoCadastroQuestionarioBusiness(questionario).Processar();

                    if (retornoSistema.Sucesso)
                    {
                         retorno.Sucesso = retornoSistema.Sucesso;
                         retorno.Mensagem = "Questionário salvo com sucesso";
                    }
                    else
                    {
                         retorno.Sucesso = false;
                         retorno.Mensagem = "Erro ao incluir Questionário";
                    }
               }
               catch (Exception)
               {
                    retorno.Sucesso = false;
                    retorno.Mensagem = "Erro ao inserir Questionário";
               }


               return retorno;
          }

          /// <summary>
          /// Lists the forms of one type for a company. This is the only method here without a
          /// try/catch, so an exception from creating FormularioBusiness or from
          /// SelectFormularioPorIdTipo propagates to the caller instead of becoming a failed
          /// Retorno.
          /// </summary>
          public Retorno<List<QualeMex.Formularios.FormularioDTO>> SelectFormularioPorIdTipo(int IdEmpresa, int IdTipo)
          {
               var retorno = new Retorno<List<QualeMex.Formularios.FormularioDTO>>();

               // The business object is created and queried outside any exception handler; the
               // branch below runs only if that call returns normally.
               var retornoLista = new MibeTec.Formularios.FormularioBusiness().SelectFormularioPorIdTipo(IdEmpresa, IdTipo);
               if (retornoLista.Sucesso)
               {
                    retorno.Data = retornoLista.Data;
               }
               else
               {
                    retorno.Sucesso = retornoLista.Sucesso;
                    retorno.Mensagem = retornoLista.Mensagem;
               }

               return retorno;
          }

          /// <summary>
          /// Returns the coaching report types as ValorDTO items from FormularioBusiness. It takes
          /// no arguments, so the list does not vary by company at this layer.
          /// </summary>
          public Retorno<List<ValorDTO>> SelectComboTipoRelatoriosCoaching()
          {
               var retorno = new Retorno<List<ValorDTO>>();

               try
               {
                    var retornoSelectLista = new MibeTec.Formularios.FormularioBusiness().SelectComboTipoRelatoriosCoaching();

                    if (retornoSelectLista.Sucesso)
                    {
                         retorno.Data = retornoSelectLista.Data;
                    }
                    else
                    {
                         retorno.Sucesso = retornoSelectLista.Sucesso;
                         retorno.Mensagem = retornoSelectLista.Mensagem;
                    }
               }
               catch (Exception)
               {
                    retorno.Sucesso = false;
                    retorno.Mensagem = "Erro ao retornar tipo relatórios coaching";
               }

               return retorno;
          }

          #endregion
     }
}
