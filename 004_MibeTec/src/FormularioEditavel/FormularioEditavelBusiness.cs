/*
 * Handles editable forms (the messages call them reports), their answers, their e-mail recipients
 * and their status. The read methods and InsertNovoFormularioEditavel wrap one repository call in
 * a Retorno and turn any exception into Sucesso false with a fixed message. The update methods
 * open their own Context, load entities by id, change them and call SaveChanges entity by entity,
 * then report success. AlteraStatusRelatorio also gathers recipients and attachments and passes
 * the report loaded by SelectRetornoFormularioEditavelPorId to EmailBusiness.
 * InsertFormularioEditavel saves on a Context supplied by the caller, so it joins whatever unit of
 * work that caller holds.
 */
using MibeTec.Base;
using QualeMex.FormularioEditavel;
using WellaNix.Formularios;
using ZenraVel.Retornos;
using SydeRo;
using BelreVik.FormularioEditavels;
using System.Data;
using System.Collections.Generic;
using System;
using QualeMex.Relatorios;
using System.Linq;
using WellaNix.Usuarios;
using ZenraVel.Enums;
using MibeTec.Global;
using System.Net.Mail;
using System.Globalization;
using QualeMex.Clientes;

namespace MibeTec.FormularioEditavel
{
    public class FormularioEditavelBusiness : BaseBusiness<FormularioEditavelDTO>
    {
        /// <summary>
        /// One repository instance per business object, created in the constructor. The read
        /// methods, InsertNovoFormularioEditavel and InsertFormularioEditavel use it; the update
        /// methods work on their own Context instead.
        /// </summary>
        private readonly FormularioEditavelRepositorio _formularioEditavelRepositorio;

        public FormularioEditavelBusiness()
        {
            _formularioEditavelRepositorio = new FormularioEditavelRepositorio();
        }

        /// <summary>
        /// Passes every filter unchanged to the repository and returns its DataSet. On the normal
        /// path no flag or message is set, so Sucesso keeps whatever value a new Retorno starts
        /// with.
        /// </summary>
        public Retorno<DataSet> SelectRetornoFormularioEditavelCadastro(int IdEmpresa, int IdUsuarioLogado, int[] IdUsuario, int[] IdCliente, int[] IdStatus, int[] IdFormulario, DateTime DataInicio, DateTime DataTermino)
        {
            var retorno = new Retorno<DataSet>();

            try
            {
                retorno.Data = _formularioEditavelRepositorio.SelectRetornoFormularioEditavelCadastro(IdEmpresa, IdUsuarioLogado, IdUsuario, IdCliente, IdStatus, IdFormulario, DataInicio, DataTermino);
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar Relatório!";
            }

            return retorno;
        }

        /// <summary>
        /// Assigning Data does not touch Sucesso, so only an exception from the repository reliably
        /// produces the failure message. AlteraStatusRelatorio and UpdateRespostaEditavelMassa call
        /// this with Interno true, and AlteraStatusRelatorio mails the returned list only when
        /// Sucesso is true.
        /// </summary>
        public Retorno<List<RetornoFormularioEditavelDTO>> SelectRetornoFormularioEditavelPorId(int IdFormularioEditavel, bool Interno)
        {
            var retorno = new Retorno<List<RetornoFormularioEditavelDTO>>();

            try
            {
                retorno.Data = _formularioEditavelRepositorio.SelectRetornoFormularioEditavelPorId(IdFormularioEditavel, Interno);

                if (!retorno.Sucesso)
                {
                    retorno.Sucesso = false;
                    retorno.Mensagem = "erro ao retornar Relatório!";
                }
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar Relatório!";
            }

            return retorno;
        }

        /// <summary>
        /// Same wrapping as SelectRetornoFormularioEditavelPorId, but returns the form DTO for one
        /// id.
        /// </summary>
        public Retorno<FormularioEditavelDTO> SelectFormularioEditavelPorId(int IdFormularioEditavel)
        {
            var retorno = new Retorno<FormularioEditavelDTO>();

            try
            {
                retorno.Data = _formularioEditavelRepositorio.SelectFormularioEditavelPorId(IdFormularioEditavel);

                if (!retorno.Sucesso)
                {
                    retorno.Sucesso = false;
                    retorno.Mensagem = "erro ao retornar Relatório!";
                }
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar Relatório!";
            }

            return retorno;
        }

        /// <summary>
        /// Applies an edit according to the caller's role. Evaluator roles may change status and
        /// evaluator, executor roles may change answers and replace the form's e-mail list, and
        /// AvaliadorUsuario does both. Everything runs on one Context, and any exception, including
        /// an unknown form or answer id, becomes Sucesso false.
        /// </summary>
        public Retorno UpdateRespostaEditavel(List<RespostaEditavelDTO> listaRespostaEditavel, FormularioEditavelDTO formularioEditavel, int IdTipoCargoUsuarioLogado, List<string> arquivo)
        {
            var retorno = new Retorno();

            using (Context context = new Context())
            {

                try
                {
                    var formulario = context.FormularioEditavels.FirstOrDefault(f => f.Id == formularioEditavel.Id);

                    // && binds tighter than ||. This block therefore runs for Avaliador only when
                    // the submitted status differs from the stored one, but for AvaliadorUsuario
                    // on every call. IdAvaliador is overwritten with the submitted value.
                    if (formulario.StatusProcesso != formularioEditavel.StatusProcesso && IdTipoCargoUsuarioLogado == Convert.ToInt32(EnumTipoCargo.Avaliador) || IdTipoCargoUsuarioLogado == Convert.ToInt32(EnumTipoCargo.AvaliadorUsuario))                    {

                        formulario.StatusProcesso = formularioEditavel.StatusProcesso;
                        formulario.IdAvaliador = formularioEditavel.IdAvaliador;
                        // Convert.ToDateTime on a DateTime returns that same value, so the pt-br
                        // format does not change the stamp: it is the current local time.
                        formulario.DataAtualizacao = Convert.ToDateTime(DateTime.Now, CultureInfo.GetCultureInfo("pt-br").DateTimeFormat);
                        context.SaveChanges();

                    }

                    // Only Executor and AvaliadorUsuario reach the answer and e-mail updates.
                    if (IdTipoCargoUsuarioLogado == Convert.ToInt32(EnumTipoCargo.Executor) || IdTipoCargoUsuarioLogado == Convert.ToInt32(EnumTipoCargo.AvaliadorUsuario))
                    {

                        foreach (var resposta in listaRespostaEditavel)
                        {
                            // A submitted Id with no stored answer yields null here. The property
                            // access below then throws, and the whole call fails.
                            var respostaeditavel = context.RespostaEditavels.FirstOrDefault(f => f.Id == resposta.Id);
                            // An ampersand and a non-breaking space are decoded, and encoded carriage
                            // returns and line breaks are stripped before the comparison, so input
                            // that differs only by this markup counts as unchanged.
                            resposta.Resposta = resposta.Resposta.Replace("&amp;", "&").Replace("amp;", "").Replace("&#x0D;", "").Replace("&nbsp;", " ").Replace("\r\n", "").TrimStart().TrimEnd();
                            // Descricao gets the same cleanup. For example, "  a&amp;b&nbsp;\r\n"
                            // becomes "  a&b&nbsp;\r\n", then "  a&b \r\n", then "  a&b ", and
                            // "a&b" after trimming. A null Resposta or Descricao throws during
                            // this cleanup.
                            resposta.Descricao = resposta.Descricao.Replace("&amp;", "&").Replace("amp;", "").Replace("&#x0D;", "").Replace("&nbsp;", " ").Replace("\r\n", "").TrimStart().TrimEnd();

                            // The extra Replace and trims repeat work already done and change
                            // nothing. A row is therefore written only when the cleaned answer or
                            // description differs from the stored text.
                            if (respostaeditavel.Resposta != resposta.Resposta.Replace("\r\n", "").TrimStart().TrimEnd() || respostaeditavel.Descricao != resposta.Descricao.Replace("\r\n", "").TrimStart().TrimEnd())
                            {

                                // An answer that cleans down to empty is stored as ".". Such an
                                // answer, when resubmitted empty, compares as changed, so it is
                                // rewritten and its DataAtualizacao refreshed on every call.
                                if (resposta.Resposta == string.Empty )
                                {
                                    respostaeditavel.Resposta = ".";
                                }
                                else
                                {
                                    respostaeditavel.Resposta = resposta.Resposta.Replace("\r\n", "").TrimStart().TrimEnd();
                                }

                                respostaeditavel.Descricao = resposta.Descricao;
                                respostaeditavel.DataAtualizacao = Convert.ToDateTime(DateTime.Now, CultureInfo.GetCultureInfo("pt-br").DateTimeFormat);
                                context.SaveChanges();

                            }
                        }

                        // Every stored recipient row of the form is deactivated, whether it is
                        // active or not, before the submitted list is inserted. The caller's list
                        // therefore replaces the previous one instead of being merged into it.
                        foreach (var Email in context.FormularioEditavelEmails.Where(f => f.IdFormularioEditavel == formularioEditavel.Id).ToList())
                        {
                            Email.Ativo = false;
                            Email.DataAtualizacao = Convert.ToDateTime(DateTime.Now, CultureInfo.GetCultureInfo("pt-br").DateTimeFormat);
                            context.SaveChanges();
                        }

                        // Each submitted entry is inserted as a new active row on this same
                        // Context. The row's IdFormularioEditavel comes from each entry's own DTO,
                        // not from formularioEditavel.Id.
                        foreach (var Email in formularioEditavel.ListaFormularioEditavelEmail)
                        {
                            var Retorno = new FormularioEditavelEmailBusiness().InsertFormularioEditavelEmail(context, Email);
                        }

                    }

                    // Reached for every role, including one that matches neither branch and
                    // changes nothing.
                    retorno.Sucesso = true;
                    retorno.Mensagem = "Relatório alterado com sucesso!";

                }
                catch (Exception)
                {
                    retorno.Sucesso = false;
                    retorno.Mensagem = "erro ao alterar Relatório!";
                }

                return retorno;

            }
        }

        /// <summary>
        /// Moves each listed report to status 9900 and records IdUsuario as evaluator. It stamps
        /// DataRelatorio, as AlteraStatusRelatorio does for 9900, but sends no e-mail. An unknown
        /// id throws on the null entity and stops the loop at that report with the failure message.
        /// </summary>
        public Retorno UpdateRespostaEditavelMassa(List<FormularioEditavelMassaDTO> listaRelatorios, int IdUsuario)
        {
            var retorno = new Retorno();

            using (Context context = new Context())
            {
                try
                {
                    foreach (var relatorio in listaRelatorios)
                    {
                        var formulario = context.FormularioEditavels.FirstOrDefault(f => f.Id == relatorio.IdFormularioEditavel);
                        formulario.StatusProcesso = 9900;
                        formulario.IdAvaliador = IdUsuario;
                        formulario.DataRelatorio = Convert.ToDateTime(DateTime.Now, CultureInfo.GetCultureInfo("pt-br").DateTimeFormat);
                        context.SaveChanges();

                        this.SelectRetornoFormularioEditavelPorId(formulario.Id, true);
                    }

                    retorno.Sucesso = true;
                    retorno.Mensagem = "Relatório(s) alterado(s) com sucesso!";

                }
                catch (Exception)
                {
                    retorno.Sucesso = false;
                    retorno.Mensagem = "erro ao alterar o(s) Relatório(s)!";
                }

                return retorno;

            }
        }

        /// <summary>
        /// Saves a new status for one report and then, if the report data loads, sends it through
        /// EmailBusiness. For 9900 the recipients are the form's active e-mail rows plus the
        /// executor's and evaluator's logins that parse as e-mail addresses, and arquivo is the
        /// attachment list. For every other status both lists stay empty and Nome stays null.
        /// </summary>
        public Retorno AlteraStatusRelatorio(FormularioEditavelDTO formularioEditavel, List<string> arquivo, int IdUsuario)
        {
            var retorno = new Retorno();

            using (Context context = new Context())
            {

                try
                {

                    var formulario = context.FormularioEditavels.FirstOrDefault(f => f.Id == formularioEditavel.Id);

                    // The evaluator is copied only for 9900 and 9901. For other statuses the
                    // stored IdAvaliador is kept, and that stored value is the one that selects
                    // UsuarioAvaliador below.
                    if (formularioEditavel.StatusProcesso == 9900 || formularioEditavel.StatusProcesso == 9901 )
                    { 
                    formulario.IdAvaliador = formularioEditavel.IdAvaliador;
                    }

                    formulario.StatusProcesso = formularioEditavel.StatusProcesso;

                    // Exactly one date changes: 9900 stamps DataRelatorio, and every other status
                    // stamps DataAtualizacao.
                    if (formularioEditavel.StatusProcesso != 9900)
                    { 
                    formulario.DataAtualizacao = Convert.ToDateTime(DateTime.Now, CultureInfo.GetCultureInfo("pt-br").DateTimeFormat);
                    }

                    if (formularioEditavel.StatusProcesso == 9900)
                    { 
                    formulario.DataRelatorio = Convert.ToDateTime(DateTime.Now, CultureInfo.GetCultureInfo("pt-br").DateTimeFormat);
                    }

                    // The status is saved before the report is loaded and mailed. Failures in
                    // loading or sending are caught further down and leave Sucesso true.
                    context.SaveChanges();

                    var EmailRelatorio = SelectRetornoFormularioEditavelPorId(formularioEditavel.Id, true);

                    // This query is deferred. Select, Count and FirstOrDefault below each run it,
                    // and all of them see only rows with Ativo true.
                    var lstFormularioEditavelEmail = context.FormularioEditavelEmails.Where(f => f.IdFormularioEditavel == formularioEditavel.Id ).Where(f => f.Ativo == true);         

                    var UsuarioCriador = context.Usuarios.FirstOrDefault(f => f.Id == formulario.IdExecutor);

                    var UsuarioAvaliador = context.Usuarios.FirstOrDefault(f => f.Id == formulario.IdAvaliador);

                   var listaEmail = new List<string>();
                   var listaEmailAnexo = new List<string>();
                   string Nome = null;

                    if (formularioEditavel.StatusProcesso == 9900)
                    { 
                     listaEmail = lstFormularioEditavelEmail.Select(s => s.Email).ToList();
                     // Nome is the Descricao of the first active row the query returns, or "" when
                     // the form has no active rows.
                     Nome = lstFormularioEditavelEmail.Count() > 0 ? lstFormularioEditavelEmail.FirstOrDefault().Descricao : "" ;
                     listaEmailAnexo = arquivo;

                     // MailAddress throws FormatException for a login that is not an address, and
                     // the empty catch skips that login. The IsNullOrWhiteSpace test comes first
                     // because MailAddress throws other exception types for null or empty input,
                     // and this catch would not handle them.
                     if (UsuarioCriador != null && !string.IsNullOrWhiteSpace(UsuarioCriador.Login))
                     {
                            try
                             {
                                var EmailValido = new MailAddress(UsuarioCriador.Login);
                                 listaEmail.Add(UsuarioCriador.Login);                                                              
                            }
                            catch (FormatException)
                            {
                            }                                               
                     }

                     if (UsuarioAvaliador != null && !string.IsNullOrWhiteSpace(UsuarioAvaliador.Login))
                     {
                            try
                            {
                                var EmailValido = new MailAddress(UsuarioAvaliador.Login);
                                listaEmail.Add(UsuarioAvaliador.Login);
                            }
                            catch (FormatException)
                            {
                            }
                     }

                    } 
                   
                    // Mail goes out only when the report loaded. Any exception from EmailBusiness
                    // is swallowed, so a sending failure never changes the returned result.
                    if (EmailRelatorio.Sucesso)
                    {
                        try
                        {
                            // The log DTO carries only the form id and the acting user.
                            // SendEmailRelatorioFinal receives it together with the report,
                            // attachments, recipients and Nome.
                            var relatorioLogEmailDTO = new FormularioEditavelLogEmailDTO()
                            {
                                IdFormularioEditavel = formularioEditavel.Id,
                                IdUsuario = IdUsuario
                            };

                            new EmailBusiness().SendEmailRelatorioFinal(EmailRelatorio.Data, listaEmailAnexo, listaEmail, Nome, relatorioLogEmailDTO);


                        }
                        catch
                        {                      
                        }

                    }

                    retorno.Sucesso = true;
                    retorno.Mensagem = "Relatório alterado com sucesso!";

                }
                catch (Exception)
                {
                    retorno.Sucesso = false;
                    retorno.Mensagem = "erro ao alterar Relatório!";
                }

                return retorno;

            }
        }

        /// <summary>
        /// Delegates to the repository with IdAvaliacao. On success the new Retorno comes back
        /// untouched, with no Data and no message.
        /// </summary>
        public Retorno InsertNovoFormularioEditavel(int IdAvaliacao)
        {
            var retorno = new Retorno();

            try
            {
                _formularioEditavelRepositorio.InsertNovoFormularioEditavel(IdAvaliacao);
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar Relatório!";
            }

            return retorno;
        }

        /// <summary>
        /// Maps the DTO to a new entity, saves it on the caller's Context and returns the saved
        /// entity's Id in Data. A null result from Save gives Sucesso false with a fixed message;
        /// an exception gives Sucesso false with the exception's own message.
        /// </summary>
        public Retorno<int> InsertFormularioEditavel(Context context, FormularioEditavelDTO FormularioEditavel)
        {
            var retorno = new Retorno<int>();

            try
            {
                var FormularioEditavelselect = _formularioEditavelRepositorio.Save(context,  InsertFormularioEditavel(FormularioEditavel));

                if (FormularioEditavelselect != null)
                {
                    retorno.Data = FormularioEditavelselect.Id;
                }
                else
                {
                    retorno.Sucesso = false;
                    retorno.Mensagem = "Erro ao Salvar Formulario Editavel";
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
        /// Copies only name, description, company, status, client and executor. The entity starts
        /// active, with DataInclusao set to now and DataAtualizacao null; evaluator and report date
        /// are left unset here.
        /// </summary>
        private WellaNix.Formularios.FormularioEditavel InsertFormularioEditavel(FormularioEditavelDTO formularioEditavel)
        {
            var result = new WellaNix.Formularios.FormularioEditavel()
            {
                Nome = formularioEditavel.Nome,
                Descricao = formularioEditavel.Descricao,
                IdEmpresa = formularioEditavel.IdEmpresa,
                StatusProcesso = formularioEditavel.StatusProcesso,
                IdCliente = formularioEditavel.IdCliente,
                IdExecutor = formularioEditavel.IdExecutor
            };

            result.Ativo = true;
            result.DataInclusao = Convert.ToDateTime(DateTime.Now, CultureInfo.GetCultureInfo("pt-br").DateTimeFormat);

            result.DataAtualizacao = null;

            return result;
        }

        /// <summary>
        /// Reads a client's e-mail list through the repository, with the same wrapping as the other
        /// read methods but an e-mail message.
        /// </summary>
        public Retorno<List<ClienteEmailDTO>> SelectClienteEmail(int IdCliente)
        {
            var retorno = new Retorno<List<ClienteEmailDTO>>();

            try
            {
                retorno.Data = _formularioEditavelRepositorio.SelectClienteEmail(IdCliente);

                if (!retorno.Sucesso)
                {
                    retorno.Sucesso = false;
                    retorno.Mensagem = "erro ao retornar emails!";
                }
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar emails!";
            }

            return retorno;
        }

    }
}
