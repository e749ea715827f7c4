/*
 * Records an attendance (atendimento) from a submitted DTO and avoids storing it twice. Processo
 * first fills the name and document from the answer details. It picks the answers whose
 * questionnaire is active, belongs to an active form of the company and has indicator type 34
 * (name) or 64 (document). It then takes one of three paths: report an already stored GUID as
 * success, attach a new attendance to an existing registration, or create the registration first.
 * All inserts share one context and one transaction, each step passing its new key forward and
 * reporting failure only through retorno.
 */
using MibeTec.Avaliacoes;
using MibeTec.Formularios;
using MibeTec.Global;
using QualeMex.Avaliacoes;
using QualeMex.Formularios;
using QualeMex.Global;
using SydeRo;
using WellaNix.Avaliacoes;
using WellaNix.Base;
using WellaNix.Formularios;
using WellaNix.Game;
using ZenraVel.Retornos;
using BelreVik.Global;
using Syncfusion.DocIO;
using Syncfusion.DocIO.DLS;
using Syncfusion.DocToPDFConverter;
using Syncfusion.Pdf;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Web;

namespace MibeTec.Avaliacoes
{
    public class ProcessoAtendimento : ProcessoGame
    {
        public int IdJsonRetorno { get; set; }
        public int IdAtendimentoCadastro { get; set; }
        /// <summary>
        /// Key of the attendance row just inserted, set by InsertAtendimento and stamped onto each
        /// detail; it stays 0 when the GUID was already stored.
        /// </summary>
        public int IdAtendimento { get; set; }

        private AtendimentoDTO Atendimento { get; set; }

        /// <summary>
        /// Fixed at 0; assigned values are discarded.
        /// </summary>
        public override int IdIndicador { get { return 0; } set { } }

        /// <summary>
        /// Read as the current clock time on every access; assigned values are discarded.
        /// </summary>
        public override DateTime DataReferencia { get { return DateTime.Now; } set { } }

        public override void ValidarProcesso(Retorno retorno)
        {

        }

        /// <summary>
        /// Keeps the DTO for Processo and fills the inherited executor field from it, with
        /// adherence set to 100.
        /// </summary>
        public ProcessoAtendimento(AtendimentoDTO atendimento)
        {
            Atendimento = atendimento;
            IdExecutor = Atendimento.IdUsuario;
            Aderencia = 100;
        }

        public override void Processo(Retorno retorno)
        {
            using (Context context = new Context())
            {
                // Ids of the company's active forms; the two questionnaire lookups below only
                // consider questionnaires on these forms.
                List<int> formularioEmpresa = context.Formularios.Where(w2 => w2.Ativo && w2.IdEmpresa == Atendimento.IdEmpresa).Select(s => s.Id).ToList();

                // Requires a matching active questionnaire of type 34; if none exists,
                // FirstOrDefault yields null and reading Id throws before anything is written.
                int IdQuestionarioNome = context.Questionarios.Where(w2 => w2.Ativo && formularioEmpresa.Contains(w2.IdFormulario) && w2.IdTipoIndicador == 34).FirstOrDefault().Id;

                int IdQuestionarioDocumento = context.Questionarios.Where(w2 => w2.Ativo && formularioEmpresa.Contains(w2.IdFormulario) && w2.IdTipoIndicador == 64).FirstOrDefault().Id;

                // Name and document are overwritten from the answers to those two questionnaires,
                // so the DTO must carry a detail for each; the duplicate checks and the inserted
                // registration use these values.
                Atendimento.Nome = Atendimento.ListaAtendimentoDetalhe.Where(w => w.IdQuestionario == IdQuestionarioNome).FirstOrDefault().Resposta;
                Atendimento.Documento = Atendimento.ListaAtendimentoDetalhe.Where(w => w.IdQuestionario == IdQuestionarioDocumento).FirstOrDefault().Resposta;

                // A registration matches only on document, name and company together, so a change
                // in either text leads to a new registration.
                if (new GuidRepositorio().ExisteAtendimentoCadastro(Atendimento.Documento, Atendimento.Nome, Atendimento.IdEmpresa))
                {
                    // The same GUID is already stored for this company: nothing is written, the
                    // call is flagged as a duplicate and still reported as success.
                    if (new GuidRepositorio().ExisteAtendimento(Atendimento.GUID, Atendimento.IdEmpresa))
                    {
                        GuidRepositorio guidRepositorio = new GuidRepositorio();

                        GUIDExistente = true;
                        retorno.Sucesso = true;

                        return;
                    }
                    else
                    {
                        using (DbContextTransaction transaction = context.Database.BeginTransaction())
                        {
                            // Links the new attendance to the matched registration instead of
                            // inserting another one.
                            int idAtendimentoCadastro = new GuidRepositorio().RetornaIdAtendimentoCadastro(Atendimento.Documento, Atendimento.Nome, Atendimento.IdEmpresa);

                            Atendimento.IdAtendimentoCadastro = idAtendimentoCadastro;

                            InsertAtendimento(context, Atendimento, retorno);

                            // The helpers only ever set Sucesso to false, so this check catches a
                            // failure from the attendance or any of its details and undoes the
                            // whole insert.
                            if (!retorno.Sucesso)
                            {
                                transaction.Rollback();
                                return;
                            }

                            transaction.Commit();
                        }
                    }
                }
                else
                {
                    using (DbContextTransaction transaction = context.Database.BeginTransaction())
                    {
                        // Registration, attendance and details all go into this one transaction,
                        // so a failure at any level leaves no partial rows.
                        InsertAtendimentoCadastro(context, Atendimento, retorno);

                        if (!retorno.Sucesso)
                        {
                            transaction.Rollback();
                            return;
                        }

                        transaction.Commit();                        
                    }
                }
            }
        }

        /// <summary>
        /// Inserts the registration, then writes its generated key into the DTO so that
        /// InsertAtendimento stores the attendance under it.
        /// </summary>
        private void InsertAtendimentoCadastro(Context context, AtendimentoDTO atendimento, Retorno retorno)
        {
            Retorno<int> retornoAtendimentoCadastro = new AtendimentoCadastroBusiness().InsertAtendimentoCadastro(context, atendimento);

            if (!retornoAtendimentoCadastro.Sucesso)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = retornoAtendimentoCadastro.Mensagem;
                return;
            }

            atendimento.IdAtendimentoCadastro = retornoAtendimentoCadastro.Data;

            InsertAtendimento(context, atendimento, retorno);
            if (!retorno.Sucesso) { return; }
        }

        /// <summary>
        /// Inserts the attendance, keeps its generated key in IdAtendimento and then inserts the
        /// details; if the attendance insert fails, the details are skipped.
        /// </summary>
        private void InsertAtendimento(Context context, AtendimentoDTO atendimento, Retorno retorno)
        {
            Retorno<int> retornoAtendimento = new AtendimentoBusiness().InsertAtendimento(context, atendimento);

            if (!retornoAtendimento.Sucesso)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = retornoAtendimento.Mensagem;
                return;
            }

            IdAtendimento = retornoAtendimento.Data;

            InsertAtendimentoDetalhe(context, atendimento, retorno);
            if (!retorno.Sucesso) { return; }
        }

        /// <summary>
        /// Stamps each detail with IdAtendimento before inserting it and stops at the first
        /// failure, leaving the rollback to Processo; an empty list inserts nothing.
        /// </summary>
        private void InsertAtendimentoDetalhe(Context context, AtendimentoDTO atendimento, Retorno retorno)
        {
            if (atendimento.ListaAtendimentoDetalhe.Any())
            {
                foreach (AtendimentoDetalheDTO atendimentoDetalhe in atendimento.ListaAtendimentoDetalhe)
                {
                    atendimentoDetalhe.IdAtendimento = IdAtendimento;

                    Retorno<int> retornoAtendimentoDetalhe = new AtendimentoDetalheBusiness().InsertAtendimentoDetalhe(context, atendimentoDetalhe);

                    if (!retornoAtendimentoDetalhe.Sucesso)
                    {
                        retorno.Sucesso = false;
                        retorno.Mensagem = retornoAtendimentoDetalhe.Mensagem;
                        return;
                    }
                }
            }
        }
    }
}
