/*
 * Defines two ProcessoGame subclasses: one stores an activity history entry and the other stores a
 * new lead. In both, a GUID that GuidRepositorio already knows is reported as success and nothing
 * is stored. Otherwise each Processo opens its own SydeRo.Context and runs its inserts in one
 * database transaction, rolling back as soon as a step leaves retorno.Sucesso false. The new Id is
 * kept in IdHistoricoLead or IdLead. ProcessoLead also rejects a lead that matches an existing
 * name, e-mail, phone and company, and registers the lead's user as its first responsible.
 */
using QualeMex.Leads;
using ZenraVel.Retornos;
using BelreVik.Global;
using System;
using System.Data.Entity;

namespace MibeTec.Leads
{
    public class ProcessoHistoricoLead : Global.ProcessoGame
    {
        public int IdJsonRetorno { get; set; }
        public int IdHistoricoLead { get; set; }

        private HistoricoLeadDTO HistoricoLead { get; set; }

        /// <summary>
        /// IdIndicador always reads 0 and ignores writes. DataReferencia always reads the current
        /// time.
        /// </summary>
        public override int IdIndicador
        {
            get => 0;
            set { }
        }
        public override DateTime DataReferencia
        {
            get => DateTime.Now;
            set { }
        }

        public override void ValidarProcesso(Retorno retorno)
        {

        }

        public ProcessoHistoricoLead(HistoricoLeadDTO historicoLead)
        {
            HistoricoLead = historicoLead;

            // IdUsuario is nullable here, and .Value throws when it is null, so an entry without a
            // user fails when it is constructed.
            IdExecutor = HistoricoLead.IdUsuario.Value;
        }
        public override void Processo(Retorno retorno)
        {
            using (var context = new SydeRo.Context())
            {
                var guidRepositorio = new GuidRepositorio();
                // A known GUID ends processing with Sucesso true and GUIDExistente set, and no
                // transaction is opened.
                if (guidRepositorio.ExisteHistoricoLead(HistoricoLead.GUID))
                {
                    guidRepositorio = new GuidRepositorio();
                    this.GUIDExistente = true;

                    retorno.Sucesso = true;
                    return;
                }
                else
                {
                    // Because of the using block, an exception inside it leaves the insert
                    // uncommitted.
                    using (var transaction = context.Database.BeginTransaction())
                    {
                        InsertHistoricoLead(context, HistoricoLead, retorno);
                        // The helper only ever sets Sucesso to false, so a true value here is the
                        // one the caller passed in.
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
        private void InsertHistoricoLead(SydeRo.Context context, HistoricoLeadDTO HistoricoLead, Retorno retorno)
        {
            // Passes this method's context, so the insert runs on the same context the transaction
            // was opened on.
            var businessHistoricoLead = new HistoricoLeadBusiness().InsertHistoricoLead(context, HistoricoLead);
            if (!businessHistoricoLead.Sucesso)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = businessHistoricoLead.Mensagem;
                return;
            }
            else
            {
                retorno.Mensagem = "Atividade incluída com sucesso!";
                // The new history Id stays available to the caller after Processo returns.
                IdHistoricoLead = businessHistoricoLead.Data;
            }
        }
    }
    public class ProcessoLead : Global.ProcessoGame
    {
        public int IdJsonRetorno { get; set; }
        public int IdLead { get; set; }

        private LeadDTO Lead { get; set; }

        public override int IdIndicador
        {
            get => 0;
            set { }
        }
        public override DateTime DataReferencia
        {
            get => DateTime.Now;
            set { }
        }

        public override void ValidarProcesso(Retorno retorno)
        {

        }

        public ProcessoLead(LeadDTO lead)
        {
            Lead = lead;

            // IdUsuario is a plain value here, unlike the nullable one in ProcessoHistoricoLead.
            IdExecutor = Lead.IdUsuario;
        }
        public override void Processo(Retorno retorno)
        {
            using (var context = new SydeRo.Context())
            {
                var guidRepositorio = new GuidRepositorio();
                if (guidRepositorio.ExisteLead(Lead.GUID))
                {
                    guidRepositorio = new GuidRepositorio();
                    this.GUIDExistente = true;

                    retorno.Sucesso = true;
                    return;
                }
                else
                {
                    // Checked only for a new GUID. A match on name, e-mail, phone and company is
                    // rejected with Sucesso false, yet GUIDExistente is still set, the same as for
                    // a known GUID.
                    if (guidRepositorio.ExisteLeadDuplicado(Lead.Nome,Lead.Email,Lead.Telefone,Lead.IdEmpresa))
                    {
                        guidRepositorio = new GuidRepositorio();
                        this.GUIDExistente = true;

                        retorno.Sucesso = false;
                        retorno.Mensagem = "Lead já cadastrado! Verifique com o seu gestor que ação tomar.";
                        return;
                    }
                    else
                    {
                        using (var transaction = context.Database.BeginTransaction())
                        {
                            InsertLead(context, Lead, retorno);
                            if (!retorno.Sucesso)
                            {
                                transaction.Rollback();
                                return;
                            }
                            // Uses the IdLead that InsertLead just stored from the new Id, so
                            // these two calls must stay in this order.
                            InsertResponsavelLead(context, IdLead, retorno);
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
        }
        private void InsertLead(SydeRo.Context context, LeadDTO Lead, Retorno retorno)
        {
            var businessLead = new LeadBusiness().InsertLead(context, Lead);
            if (!businessLead.Sucesso)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = businessLead.Mensagem;
                return;
            }
            else
            {
                retorno.Mensagem = "Lead incluído com sucesso!";
                // This Id is what InsertResponsavelLead links the responsible to.
                IdLead = businessLead.Data;
            }
        }
        private void InsertResponsavelLead(SydeRo.Context context, int IdLead, Retorno retorno)
        {
            // The lead's own user becomes its responsible with Ordem 1, inside the same
            // transaction as the lead.
            var responsavel = new ResponsavelLeadDTO();
            responsavel.IdLead = IdLead;
            responsavel.IdResponsavel = Lead.IdUsuario;
            responsavel.Ordem = 1;

            var businessResponsavelLead = new ResponsavelLeadBusiness().InsertResponsavelLead(context, responsavel);
            if (!businessResponsavelLead.Sucesso)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = businessResponsavelLead.Mensagem;
                return;
            }
            else
            {
                retorno.Mensagem = "Lead incluído com sucesso!";
            }
        }
    }
}
