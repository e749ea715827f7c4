/*
 * Sends the program's notification e-mails. Each public method picks a company, loads its SMTP
 * settings through SelectConfiguracoesEmail, builds a recipient list from parameters, database
 * lookups or fixed addresses, loads a body into the returned Email object and then calls
 * SendEmail. The order matters: a body call (SelectCorpoEmail or a SelectConteudoEmail variant)
 * must run on the same Email instance before SendEmail, since the send call receives only
 * addresses, attachments and a flag. The password-reset and coaching recipients come from
 * _emailRepositorio wrapped in Retorno objects, and their Sucesso flag gates the send.
 */
using MibeTec.Base;
using QualeMex.Base;
using SydeRo;
using ZenraVel.Funcoes;
using ZenraVel.Retornos;
using System;
using System.Collections.Generic;
using System.Text;
using System.Linq;
using AutoMapper;
using MibeTec.Avaliacoes;
using QualeMex.ServicosFacilities;
using MibeTec.Erros;
using MibeTec.Produtos;
using System.Diagnostics;
using MibeTec.Clientes;
using MibeTec.Formularios;
using MibeTec.Usuarios;
using QualeMex.Global;
using QualeMex.Clientes;
using QualeMex.Avaliacoes;
using QualeMex.Usuarios;
using QualeMex.Relatorios;
using QualeMex.FormularioEditavel;
using MibeTec.FormularioEditavel;

namespace MibeTec.Global
{
    /// <summary>
    /// Each instance creates its own repository in the constructor, so separate EmailBusiness
    /// objects do not share one.
    /// </summary>
    public class EmailBusiness : BaseBusiness<BaseDTO>
    {
        #region REPOSITORIO
        /// <summary>
        /// Used only by the two protected recipient lookups at the end of the class; being
        /// readonly, it is set once in the constructor.
        /// </summary>
        private readonly BelreVik.Global.EmailRepositorio _emailRepositorio;
        public EmailBusiness()
        {
            _emailRepositorio = new BelreVik.Global.EmailRepositorio();
        }
        #endregion
        /// <summary>
        /// Sends template 8 to the comma-separated destinatarios string with the given attachment
        /// paths. The body is chosen with no recipient list (null). If the company has no settings
        /// row, nothing is sent and no error is raised.
        /// </summary>
        public void SendEmailRelatoriosAutomaticos(int IdEmpresa, string destinatarios, List<string> anexos)
        {
            var configEmail = SelectConfiguracoesEmail(IdEmpresa, null);

            // The copy addresses are built as EmailDestinatario objects only to be joined into one
            // comma-separated string below.
            var emailsCopy = new List<ZenraVel.Funcoes.Email.EmailDestinatario>();

            emailsCopy.Add(new ZenraVel.Funcoes.Email.EmailDestinatario()
            {
                Email = "carlos.mendes@fornecedor.example"
            });
            emailsCopy.Add(new ZenraVel.Funcoes.Email.EmailDestinatario()
            {
                Email = "paulo.teixeira@fornecedor.example"
            });
            if (configEmail != null)
            {
                configEmail.SelectCorpoEmail(8, null);
                // The joined copy list goes in the third SendEmail slot, while other methods put
                // their recipients in the first.
                configEmail.SendEmail(destinatarios, null,
                string.Join(",", emailsCopy.Select(s => s.Email)),
                anexos, true);
            }
        }
        /// <summary>
        /// The erro text is stored in Observacao before SelectCorpoEmail runs with the given
        /// subject and title. The two fixed addresses are passed both as the body's recipients and,
        /// joined with commas, as the To argument.
        /// </summary>
        public void SendEmailErroIntegracaoBrasabex(int IdEmpresa, string erro, string assunto, string titulo)
        {
            var configEmail = SelectConfiguracoesEmail(IdEmpresa, null);
            // configEmail is null when the company lookup returns no Data, so the assignment is
            // guarded; the send below checks again.
            if (configEmail != null)
                configEmail.Observacao = erro;

            var emailsCopy = new List<ZenraVel.Funcoes.Email.EmailDestinatario>();

            emailsCopy.Add(new ZenraVel.Funcoes.Email.EmailDestinatario()
            {
                Email = "carlos.mendes@fornecedor.example"
            });
            emailsCopy.Add(new ZenraVel.Funcoes.Email.EmailDestinatario()
            {
                Email = "paulo.teixeira@fornecedor.example"
            });
            if (configEmail != null)
            {
                configEmail.SelectCorpoEmail(7, emailsCopy, assunto, titulo);
                configEmail.SendEmail(string.Join(",", emailsCopy.Select(s => s.Email)),
                null, null, null, true);
            }
        }
        /// <summary>
        /// Sends template 1 to a single caller-supplied address, using a placeholder recipient
        /// (IdUsuario 0, name and role "Teste") for the body.
        /// </summary>
        public void SendEmailTeste(int IdEmpresa, string emailPara, bool habilitaBotao)
        {
            var configEmail = SelectConfiguracoesEmail(IdEmpresa, null);
            var destinatarios = new List<ZenraVel.Funcoes.Email.EmailDestinatario>();
            destinatarios.Add(new ZenraVel.Funcoes.Email.EmailDestinatario()
            {
                IdUsuario = 0,
                Usuario = "Teste",
                Cargo = "Teste",
                Email = emailPara
            });

            if (configEmail != null)
            {
                // The placeholder recipient feeds the body, while the real address goes to
                // SendEmail.
                configEmail.SelectCorpoEmail(1, destinatarios);
                configEmail.SendEmail(emailPara, null, null, null, true);
            }
        }
        /// <summary>
        /// Looks up the account that owns emailPara. Only when Sucesso is set does it load settings
        /// for that account's IdUsuario, map the DTO to an EmailDestinatario list and send template
        /// 6 to emailPara. If the lookup threw, Sucesso is cleared and nothing is sent.
        /// </summary>
        public void SendEmailResetSenha(int IdEmpresa, string emailPara)
        {
            var destinatario = SelectDestinatarioResetSenha(emailPara);

            if (destinatario.Sucesso)
            {
                var idUsuario = destinatario.Data.IdUsuario;
                var configEmail = SelectConfiguracoesEmail(IdEmpresa, idUsuario);

                var emails = new List<ZenraVel.Funcoes.Email.EmailDestinatario>();
                // The empty list above is replaced at once. Wrapping the single DTO in an array
                // lets DynamicMap yield a one-element list, which is the shape SelectCorpoEmail
                // takes.
                emails = Mapper.DynamicMap<List<ZenraVel.Funcoes.Email.EmailDestinatario>>(new[] { destinatario.Data });
                if (configEmail != null && emails.Count > 0)
                {
                    configEmail.SelectCorpoEmail(6, emails);
                    configEmail.SendEmail(emailPara, null, null, null, true);
                }
            }
        }
        /// <summary>
        /// Ticket notice that always loads the settings of company 62. It sends template 9 to six
        /// fixed addresses and passes false as the last SendEmail argument, where most methods here
        /// pass true.
        /// </summary>
        public void SendEmailChamado(int IdEmpresa, int IdUsuario, string Descricao, string NumeroChamado)
        {
            var configEmail = SelectConfiguracoesEmail(62, null);
            var destinatario = new List<ZenraVel.Funcoes.Email.EmailDestinatario>();
            destinatario.Add(new ZenraVel.Funcoes.Email.EmailDestinatario()
            {
                Email = "suporte@fornecedor.example"
            });
            destinatario.Add(new ZenraVel.Funcoes.Email.EmailDestinatario()
            {
                Email = "julia.ramos@fornecedor.example"
            });
            destinatario.Add(new ZenraVel.Funcoes.Email.EmailDestinatario()
            {
                Email = "marcos.prado@cliente-escola.example"
            });
            destinatario.Add(new ZenraVel.Funcoes.Email.EmailDestinatario()
            {
                Email = "diego.castro@cliente-escola.example"
            });
            destinatario.Add(new ZenraVel.Funcoes.Email.EmailDestinatario()
            {
                Email = "helena.duarte@cliente-escola.example"
            });
            destinatario.Add(new ZenraVel.Funcoes.Email.EmailDestinatario()
            {
                Email = "atendimento@cliente-escola.example"
            });

            // The list always holds six entries at this point, so only a missing settings row can
            // stop the send.
            if (configEmail != null && destinatario.Count > 0)
            {
                // The third argument sits in the slot that receives assunto in
                // SendEmailErroIntegracaoBrasabex; for example, NumeroChamado "1234" gives "Novo
                // Chamado - 1234". The title is null and Descricao goes last.
                configEmail.SelectCorpoEmail(9, destinatario, string.Concat("Novo Chamado - ", NumeroChamado), null, Descricao);
                configEmail.SendEmail(String.Join(",", destinatario.Select(s => s.Email)), null, null, null, false);
            }
        }

        /// <summary>
        /// Collects the non-null hierarchy ids in the order diretoria, gerente filial, gerente
        /// regional, supervisor, promotor, with filial before regional unlike the parameter order.
        /// It fetches their e-mail records in one repository call and sends template 6 to all of
        /// them. Example: only IdSupervisor 5 and IdPromotor 9 set gives [5, 9]; all null gives an
        /// empty array, and the send then depends on what the repository returns.
        /// </summary>
        public void SendEmailCoaching(int? IdDiretoria, int? IdGerenteRegional, int? IdGerenteFilial, int? IdSupervisor, int? IdPromotor, int IdEmpresa, int IdUsuario)
        {
            List<int> listaIdDestinatarios = new List<int>();

            if (IdDiretoria != null)
                listaIdDestinatarios.Add(IdDiretoria.Value);

            if (IdGerenteFilial != null)
                listaIdDestinatarios.Add(IdGerenteFilial.Value);

            if (IdGerenteRegional != null)
                listaIdDestinatarios.Add(IdGerenteRegional.Value);

            if (IdSupervisor != null)
                listaIdDestinatarios.Add(IdSupervisor.Value);

            if (IdPromotor != null)
                listaIdDestinatarios.Add(IdPromotor.Value);

            var destinatario = SelectDestinatarioCoaching(listaIdDestinatarios.ToArray());

            if (destinatario.Sucesso)
            {
                // Settings are loaded with the acting user's IdUsuario, not with any recipient's
                // id.
                var configEmail = SelectConfiguracoesEmail(IdEmpresa, IdUsuario);

                var emails = new List<ZenraVel.Funcoes.Email.EmailDestinatario>();
                // Maps the whole DTO list; emails.Count > 0 below stops the send when the lookup
                // returned no rows.
                emails = Mapper.DynamicMap<List<ZenraVel.Funcoes.Email.EmailDestinatario>>(destinatario.Data);
                if (configEmail != null && emails.Count > 0)
                {
                    configEmail.SelectCorpoEmail(6, emails);
                    // The address string is built from the e-mails in destinatario.Data.
                    configEmail.SendEmail(String.Join(",", destinatario.Data.Select(s => s.Email)), null, null, null, true);
                }
            }
        }
        /// <summary>
        /// Rupture alert for an evaluation. Any questionnaire with IdTipoIndicador 1 marks the mail
        /// for sending, but only those also marked Correta contribute their items' product ids.
        /// Product names, the executor and the first client are then looked up, and any failed
        /// lookup returns without sending. The body gets the product names, executor name,
        /// DataRealizacao, client name and a formatted address.
        /// </summary>
        public void SendEmailRupturaSelsara(AvaliacaoDTO Avaliacao)
        {
            bool enviaEmail = false;
            string endereco = "";

            Retorno<List<string>> nomeProdutoRuptura = new Retorno<List<string>>();
            List<int> listaProdutosRuptura = new List<int>();
            foreach (var ac in Avaliacao.ListaAvaliacaoCliente)
            {
                // Example: a client with two type-1 questions, one of them Correta, sets
                // enviaEmail and adds only that question's product ids. Each item of those
                // questions must have IdProduto set, since .Value is read.
                if (ac.ListaAvaliacaoClienteQuestionario.Where(f => f.IdTipoIndicador == 1).Count() > 0)
                {
                    enviaEmail = true;
                    foreach (var acq in ac.ListaAvaliacaoClienteQuestionario.Where(f => f.IdTipoIndicador == 1 && f.Correta))
                        listaProdutosRuptura.AddRange(acq.ListaAvaliacaoClienteQuestionarioItem.Select(s => s.IdProduto.Value).ToList());
                }

            }


            if (enviaEmail)
            {
                // enviaEmail can be true with an empty product list when no type-1 question is
                // Correta; the name lookup still runs with that empty list.
                nomeProdutoRuptura = new ProdutoBusiness().SelectNomeProdutos(listaProdutosRuptura);
                if (!nomeProdutoRuptura.Sucesso)
                {
                    enviaEmail = false;
                    return;
                }



                var configEmail = SelectConfiguracoesEmail(Avaliacao.IdEmpresa, Avaliacao.IdExecutor);

                List<string> emailDestinatario = new List<string>();
                // Filial 8 or 13 gets the common address plus its own branch address, and any
                // other filial gets the common address alone. Two fixed addresses follow in every
                // case, so the list ends with three or four entries.
                if (Avaliacao.IdFilial == 8 || Avaliacao.IdFilial == 13)
                {
                    emailDestinatario.Add("renata.lopes@cliente-padaria.example");
                    if (Avaliacao.IdFilial == 8)
                        emailDestinatario.Add("ger.filial8@cliente-padaria.example");
                    if (Avaliacao.IdFilial == 13)
                        emailDestinatario.Add("ger.filial13@cliente-padaria.example");
                }
                else
                    emailDestinatario.Add("renata.lopes@cliente-padaria.example");

                emailDestinatario.Add("julia.ramos@fornecedor.example");

                emailDestinatario.Add("renata.lopes.pessoal@email.example");

                var retUser = new UsuarioBusiness().SelectUsuario(Avaliacao.IdExecutor);

                if (!retUser.Sucesso)
                {
                    enviaEmail = false;
                    return;
                }


                // The client comes from the first ListaAvaliacaoCliente entry only. The list is
                // non-empty here because enviaEmail can only be set inside the loop over it, but
                // IdCliente must still have a value.
                var retCount = new ClienteBusiness().SelectCliente(Avaliacao.ListaAvaliacaoCliente.FirstOrDefault().IdCliente.Value);

                if (!retCount.Sucesso)
                {
                    enviaEmail = false;
                    return;
                }

                // Example: Logradouro "Rua A", Numero "10", Bairro "Centro", Cidade "Campinas", UF
                // "SP" gives "Rua A, 10 - Centro - Campinas/SP". An empty part is skipped along
                // with its separator, so without Logradouro the text starts with ", 10". A null
                // Endereco leaves the address empty.
                if (retCount.Data.Endereco != null)
                {
                    if (!String.IsNullOrEmpty(retCount.Data.Endereco.Logradouro))
                        endereco = retCount.Data.Endereco.Logradouro;

                    if (!String.IsNullOrEmpty(retCount.Data.Endereco.Numero))
                        endereco = endereco + ", " + retCount.Data.Endereco.Numero;

                    if (!String.IsNullOrEmpty(retCount.Data.Endereco.Bairro))
                        endereco = endereco + " - " + retCount.Data.Endereco.Bairro;

                    if (!String.IsNullOrEmpty(retCount.Data.Endereco.Cidade))
                        endereco = endereco + " - " + retCount.Data.Endereco.Cidade;

                    if (!String.IsNullOrEmpty(retCount.Data.Endereco.UF))
                        endereco = endereco + "/" + retCount.Data.Endereco.UF;
                }

                // Reaching this line requires enviaEmail to be true and the list to hold at least
                // three entries, so only a missing settings row blocks the send.
                if (enviaEmail && configEmail != null && emailDestinatario.Count > 0)
                {
                    configEmail.SelectConteudoEmailRuptura(nomeProdutoRuptura.Data, retUser.Data.Nome, Avaliacao.DataRealizacao, retCount.Data.Nome, endereco);
                    configEmail.SendEmail(string.Join(",", emailDestinatario), null, null, null, true);
                }
            }
        }
        /// <summary>
        /// Checklist conformity alert. It gathers the IdQuestionario of each evaluation
        /// questionnaire whose IdCriterio is 1235, looks up their names and the executor's name,
        /// and sends them with DataRealizacao to seven fixed addresses. A failed name or user
        /// lookup ends the method without sending.
        /// </summary>
        public void SendEmailConformidadeCheckList(AvaliacaoDTO Avaliacao)
        {
            bool EnviaEmail = false;
            Retorno<List<string>> nomeQuestionario = new Retorno<List<string>>();
            List<int> listaQuestionario = new List<int>();


            // The Any() guard and the per-item test select the same rows. A questionnaire with
            // that criterion appearing twice adds its id twice.
            if (Avaliacao.ListaAvaliacaoQuestionario.Where(w => w.IdCriterio == 1235).Any())
            {
                foreach (var acq in Avaliacao.ListaAvaliacaoQuestionario)
                {
                    if (acq.IdCriterio == 1235)
                    {
                        EnviaEmail = true;
                        listaQuestionario.Add(acq.IdQuestionario);
                    }
                }
            }

            if (EnviaEmail)
            {
                nomeQuestionario = new FormularioBusiness().SelectNomeQuestionarios(listaQuestionario);

                if (!nomeQuestionario.Sucesso)
                {
                    EnviaEmail = false;
                    return;
                }



                // Settings are loaded before the user lookup, so a failed user lookup still costs
                // the company query.
                var configEmail = SelectConfiguracoesEmail(Avaliacao.IdEmpresa, Avaliacao.IdExecutor);

                List<string> emailDestinatario = new List<string>();

                emailDestinatario.Add("beatriz.nunes@cliente-facilities.example");
                emailDestinatario.Add("rodrigo.farias@cliente-facilities.example");
                emailDestinatario.Add("tiago.moura@cliente-facilities.example");
                emailDestinatario.Add("samuel.pires@cliente-facilities.example");
                emailDestinatario.Add("fernando.cunha@cliente-facilities.example");
                emailDestinatario.Add("larissa.vieira@cliente-facilities.example");
                emailDestinatario.Add("julia.ramos@fornecedor.example");

                var retUser = new UsuarioBusiness().SelectUsuario(Avaliacao.IdExecutor);

                if (!retUser.Sucesso)
                {
                    EnviaEmail = false;
                    return;
                }

                if (EnviaEmail && configEmail != null && emailDestinatario.Count > 0)
                {
                    configEmail.SelectConteudoEmailConformidadeCheckList(nomeQuestionario.Data, retUser.Data.Nome, Avaliacao.DataRealizacao);
                    configEmail.SendEmail(string.Join(",", emailDestinatario), null, null, null, true);
                }
            }

        }
        /// <summary>
        /// Writes one FormularioEditavelLogEmail row per caller address, reusing the same objLog
        /// with its Email changed each time. It then sends company 62's status body, with
        /// attachments, to those addresses plus one fixed archive address. Logs are written even
        /// when RelatorioFinal is empty and no mail goes out.
        /// </summary>
        public void SendEmailRelatorioFinal(List<RetornoFormularioEditavelDTO> RelatorioFinal, List<string> arquivo, List<string> emails, string descricao, FormularioEditavelLogEmailDTO objLog)
        {
            var configEmail = SelectConfiguracoesEmail(62, null);


            // Copying into a new list keeps the fixed address added below out of the caller's
            // emails list.
            var emailsCopy = new List<string>();

            foreach (var email in emails)
            {
                emailsCopy.Add(email);
                try
                {
                    // Each insert gets its own Context, disposed right after. The empty catch
                    // keeps a failed insert from stopping the other addresses or the send.
                    using (Context Dbcontext = new Context())
                    {
                        objLog.Email = email;
                        new FormularioEditavelLogEmailBusiness().InsertFormularioEditavelLogEmail(Dbcontext, objLog);
                    }
                }
                catch (Exception)
                {


                }


            }

            // Added after the loop, so this address receives the mail but gets no log row.
            emailsCopy.Add("registros.relatorios@cliente-escola.example");

            if (RelatorioFinal.Any())
            {

                // Only the first report row feeds the body, with DateTime.Now as the server's
                // local time at send.
                configEmail.SelectConteudoEmailStatus(RelatorioFinal.FirstOrDefault().Executor, DateTime.Now, RelatorioFinal.FirstOrDefault().Cliente, RelatorioFinal.FirstOrDefault().Status, descricao);
                configEmail.SendEmail(string.Join(",", emailsCopy),
                null, null,
                arquivo, false);
            }
        }
        /// <summary>
        /// Same flow as SendEmailRelatorioFinal without the per-address logging. The status body
        /// uses the first survey row's TipoStatusAvaliacao.
        /// </summary>
        public void SendEmailPesquisaOnline(List<AvaliacaoPesquisaOnlineDTO> avaliacaoPesquisaOnline, List<string> arquivo, List<string> emails, string descricao)
        {
            var configEmail = SelectConfiguracoesEmail(62, null);


            var emailsCopy = new List<string>();

            foreach (var email in emails)
            {
                emailsCopy.Add(email);
            }

            emailsCopy.Add("registros.relatorios@cliente-escola.example");

            if (avaliacaoPesquisaOnline.Any())
            {

                configEmail.SelectConteudoEmailStatus(avaliacaoPesquisaOnline.FirstOrDefault().Executor, DateTime.Now, avaliacaoPesquisaOnline.FirstOrDefault().Cliente, avaliacaoPesquisaOnline.FirstOrDefault().TipoStatusAvaliacao, descricao);
                configEmail.SendEmail(string.Join(",", emailsCopy),
                null, null,
                arquivo, false);
            }
        }

        /// <summary>
        /// Builds an HTML body from the answer rows of one external form submission and sends it
        /// with company 61's settings to seven fixed addresses. The header fields come from the
        /// first row, and every row then adds a "question: answer" line. Nothing happens for a null
        /// or empty list.
        /// </summary>
        public void SendEmailFormularioExterno(List<EmailFacilitiesCronogramaDTO> emailFacilitiesCronograma)
        {
            if (emailFacilitiesCronograma != null && emailFacilitiesCronograma.Count > 0)
            {
                var configEmail = SelectConfiguracoesEmail(61, null);

                var destinatario = new List<string>();
                destinatario.Add("sofia.barros@cliente-facilities.example");
                destinatario.Add("clara.barros@cliente-facilities.example");
                destinatario.Add("aline.rezende@cliente-facilities.example");
                destinatario.Add("gustavo.peixoto@cliente-facilities.example");
                destinatario.Add("eduardo.martins@cliente-montadora.example");
                destinatario.Add("vitor.azevedo@cliente-montadora.example");
                destinatario.Add("larissa.vieira@cliente-facilities.example");

                // However the DTO keys compare, the first group begins with the list's first row,
                // so objStr is that row; the list is non-empty here, so objStr is never null.
                var objStr = emailFacilitiesCronograma
                    .GroupBy(g => new EmailFacilitiesCronogramaDTO
                    {
                        QRCode = g.QRCode,
                        Descricao = g.Descricao,
                        Metragem = g.Metragem,
                        DataInclusao = g.DataInclusao
                    })
                    .Select(s => s.First()).FirstOrDefault();

                // If DataInclusao is a string it is parsed with the current culture, and a null
                // value gives DateTime.MinValue.
                var data = Convert.ToDateTime(objStr.DataInclusao);

                StringBuilder emailBody = new StringBuilder();
                // Each stored value is HTML-encoded before it is placed between the markup tags;
                // the formatted date is not encoded.
                emailBody.Append("<strong>QRCode:</strong> " + System.Net.WebUtility.HtmlEncode(objStr.QRCode));
                emailBody.Append("<br />");
                emailBody.Append("<strong>Descrição:</strong> " + System.Net.WebUtility.HtmlEncode(objStr.Descricao));
                emailBody.Append("<br />");
                // The format gives day/month/year then 24-hour time, and the quoted colons stay
                // literal whatever the culture's time separator.
                emailBody.Append("<strong>Data:</strong> " + data.ToString("dd/MM/yyyy HH':'mm':'ss"));
                emailBody.Append("<br />");
                emailBody.Append("<strong>Metragem:</strong> " + System.Net.WebUtility.HtmlEncode(objStr.Metragem.ToString()));
                emailBody.Append("<br />");

                foreach (var s in emailFacilitiesCronograma)
                {
                    emailBody.Append("<strong>" + System.Net.WebUtility.HtmlEncode(s.Questionario) + ":</strong> " + System.Net.WebUtility.HtmlEncode(s.Resposta));
                    emailBody.Append("<br />");
                }
                if (configEmail != null)
                {
                    // The null subject leaves the choice to SelectConteudoEmailFormularioExterno,
                    // while the adherence variant passes its own.
                    configEmail.SelectConteudoEmailFormularioExterno(emailBody, objStr.QRCode, null);
                    configEmail.SendEmail(string.Join(",", destinatario), null, null, null, true);
                }
            }
        }



        /// <summary>
        /// Adherence variant of the method above. It uses the same header and answer lines minus
        /// Metragem, company 80's settings and four fixed addresses, with a subject built from the
        /// QR code.
        /// </summary>
        public void SendEmailAderenciaFormularioExterno(List<EmailFacilitiesCronogramaDTO> emailFacilitiesCronograma)
        {
            if (emailFacilitiesCronograma != null && emailFacilitiesCronograma.Count > 0)
            {
                var configEmail = SelectConfiguracoesEmail(80, null);

                var destinatario = new List<string>();
                destinatario.Add("monica.freire@cliente-industrial.example");
                destinatario.Add("daniela.batista@cliente-industrial.example");
                destinatario.Add("priscila.moreira@cliente-industrial.example");
                destinatario.Add("raquel.andrade@cliente-industrial.example");

                var objStr = emailFacilitiesCronograma
                    .GroupBy(g => new EmailFacilitiesCronogramaDTO
                    {
                        QRCode = g.QRCode,
                        Descricao = g.Descricao,
                        Metragem = g.Metragem,
                        DataInclusao = g.DataInclusao
                    })
                    .Select(s => s.First()).FirstOrDefault();

                var data = Convert.ToDateTime(objStr.DataInclusao);

                StringBuilder emailBody = new StringBuilder();
                emailBody.Append("<strong>QRCode:</strong> " + System.Net.WebUtility.HtmlEncode(objStr.QRCode));
                emailBody.Append("<br />");
                emailBody.Append("<strong>Descrição:</strong> " + System.Net.WebUtility.HtmlEncode(objStr.Descricao));
                emailBody.Append("<br />");
                emailBody.Append("<strong>Data:</strong> " + data.ToString("dd/MM/yyyy HH':'mm':'ss"));
                emailBody.Append("<br />");

                foreach (var s in emailFacilitiesCronograma)
                {
                    emailBody.Append("<strong>" + System.Net.WebUtility.HtmlEncode(s.Questionario) + ":</strong> " + System.Net.WebUtility.HtmlEncode(s.Resposta));
                    emailBody.Append("<br />");
                }


                // Example: QRCode "QR-15" gives "Solicitação Externa - QR-15".
                string Assunto = "Solicitação Externa - " + objStr.QRCode;


                configEmail.SelectConteudoEmailFormularioExterno(emailBody, objStr.QRCode, Assunto);
                configEmail.SendEmail(string.Join(",", destinatario), null, null, null, true);
            }
        }

        /// <summary>
        /// Builds a new Email from the company's SMTP host, port, user, password, sender, SSL flag
        /// and HTML flag. It returns null when the company lookup yields no Data, which most
        /// callers check before sending. Each public method builds its own instance, so body state
        /// set for one send is not shared with another.
        /// </summary>
        protected Email SelectConfiguracoesEmail(int IdEmpresa, int? IdUsuario)
        {
            var emprConfigEmail = new EmpresaBusiness().SelectEmpresa(IdEmpresa, IdUsuario);

            if (emprConfigEmail.Data == null)
                return null;

            var empr = emprConfigEmail.Data;
            return new Email(empr.SMTP, empr.SMTPPorta, empr.SMTPUsuario, empr.SMTPSenha,
                empr.SMTPEmailDe, empr.SMTPSSL, empr.EmailHTML);
        }
        /// <summary>
        /// Wraps the repository lookup of the account behind an e-mail address. An exception is
        /// logged with its stack trace and message through ErroBusiness and turned into Sucesso
        /// false with a fixed message, so callers never see the exception.
        /// </summary>
        protected Retorno<EmailDestinatarioDTO> SelectDestinatarioResetSenha(string email)
        {
            var retorno = new Retorno<EmailDestinatarioDTO>();
            try
            {
                retorno.Data = _emailRepositorio.SelectDestinatarioResetSenha(email);
            }
            catch (Exception erro)
            {
                new ErroBusiness().IncluirErro(null, erro.StackTrace, erro.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar Destinatarios!";
            }
            return retorno;
        }
        /// <summary>
        /// Same error handling as SelectDestinatarioResetSenha, applied to a batch of user ids. The
        /// array may be empty when no hierarchy id was given.
        /// </summary>
        protected Retorno<List<EmailDestinatarioDTO>> SelectDestinatarioCoaching(int[] idDestinatarios)
        {
            var retorno = new Retorno<List<EmailDestinatarioDTO>>();
            try
            {
                retorno.Data = _emailRepositorio.SelectDestinatarioCoaching(idDestinatarios);
            }
            catch (Exception erro)
            {
                new ErroBusiness().IncluirErro(null, erro.StackTrace, erro.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar Destinatarios!";
            }
            return retorno;
        }
    }
}
