/*
 * Wraps the lead repository's queries and updates in Retorno results, and creates or updates lead
 * entities. Each Select method passes its arguments to the LeadRepositorio method with the same
 * name and turns any exception into Sucesso false with a fixed message. The two UpdateFaseLead
 * overloads return the repository's own Retorno. InsertLead works on a SydeRo.Context given by the
 * caller, so the caller owns that context and any transaction around it, as ProcessoLead in this
 * document does. InsertEntidade maps a LeadDTO onto a new active entity.
 */
using QualeMex.Leads;
using ZenraVel.Retornos;
using BelreVik.Leads;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;

namespace MibeTec.Leads
{
    public class LeadBusiness : Base.BaseBusiness<LeadDTO>
    {
        private readonly LeadRepositorio _leadRepositorio;
        public LeadBusiness()
        {
            _leadRepositorio = new LeadRepositorio();
        }
        /// <summary>
        /// Passes every filter unchanged; the repository interprets the arrays and the date range.
        /// When an exception occurs, Data stays unset and the message says no lead was found, so a
        /// query error reaches the caller worded as an empty search.
        /// </summary>
        public Retorno<List<LeadDTO>> SelectLead(int IdEmpresa, int IdUsuario, int IdTipoCargo, string CampoBusca,int[] IdTipoFaseLead, int[] IdTipoOrigemLead, int[] IdResponsavel, int[] IdTipoOpcaoLead, int[] IdTipoProdutoLead, DateTime DataInicio, DateTime DataTermino, string caminhoIcones)
        {
            var retorno = new Retorno<List<LeadDTO>>();

            try
            {
                retorno.Data = _leadRepositorio.SelectLead(IdEmpresa, IdUsuario, IdTipoCargo, CampoBusca, IdTipoFaseLead, IdTipoOrigemLead, IdResponsavel, IdTipoOpcaoLead, IdTipoProdutoLead, DataInicio, DataTermino, caminhoIcones);
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Nenhum Lead encontrado!";
            }
            return retorno;
        }
        /// <summary>
        /// A narrower form of SelectLead that takes only company, user and icon path. Errors get
        /// the same message.
        /// </summary>
        public Retorno<List<LeadDTO>> SelectLeadApp(int IdEmpresa, int IdUsuario, string caminhoIcones)
        {
            var retorno = new Retorno<List<LeadDTO>>();

            try
            {
                retorno.Data = _leadRepositorio.SelectLeadApp(IdEmpresa, IdUsuario, caminhoIcones);
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Nenhum Lead encontrado!";
            }
            return retorno;
        }
        /// <summary>
        /// caminhoArquivo is passed through unchanged. An exception becomes the file-loading error
        /// message instead of an empty list.
        /// </summary>
        public Retorno<List<LeadArquivoDTO>> SelectLeadArquivo(int IdLead, string caminhoArquivo)
        {
            var retorno = new Retorno<List<LeadArquivoDTO>>();

            try
            {
                retorno.Data = _leadRepositorio.SelectLeadArquivo(IdLead, caminhoArquivo);
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao carregar os arquivos";
            }
            return retorno;
        }
        /// <summary>
        /// Unlike SelectProdutoInteresseLead below, this lookup is keyed by a lead Id and returns
        /// typed DTOs. Both use the same error message.
        /// </summary>
        public Retorno<List<LeadProdutoInteresseDTO>> SelectLeadProdutoInteresse(int IdLead)
        {
            var retorno = new Retorno<List<LeadProdutoInteresseDTO>>();

            try
            {
                retorno.Data = _leadRepositorio.SelectLeadProdutoInteresse(IdLead);
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Nenhum interesse encontrado!";
            }
            return retorno;
        }
        /// <summary>
        /// Returns a raw DataSet instead of a DTO list, so callers read its tables and columns by
        /// name. It is keyed by company and a search text.
        /// </summary>
        public Retorno<DataSet> SelectProdutoInteresseLead(int IdEmpresa, string CampoBusca)
        {
            var retorno = new Retorno<DataSet>();

            try
            {
                retorno.Data = _leadRepositorio.SelectProdutoInteresseLead(IdEmpresa, CampoBusca);
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Nenhum interesse encontrado!";
            }
            return retorno;
        }
        /// <summary>
        /// Busca is forwarded as it is, so an empty or null search reaches the repository
        /// unchanged.
        /// </summary>
        public Retorno<List<ProdutoLeadDTO>> SelectProdutoLead(int IdEmpresa, string Busca)
        {
            var retorno = new Retorno<List<ProdutoLeadDTO>>();

            try
            {
                retorno.Data = _leadRepositorio.SelectProdutoLead(IdEmpresa, Busca);
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Nenhum produto encontrado!";
            }
            return retorno;
        }
        /// <summary>
        /// Keyed by an int product Id. An exception gives the same file-loading message as
        /// SelectLeadArquivo.
        /// </summary>
        public Retorno<List<ProdutoLeadArquivoDTO>> SelectProdutoLeadArquivo(int IdProdutoLead, string caminhoArquivo)
        {
            var retorno = new Retorno<List<ProdutoLeadArquivoDTO>>();

            try
            {
                retorno.Data = _leadRepositorio.SelectProdutoLeadArquivo(IdProdutoLead, caminhoArquivo);
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao carregar os arquivos";
            }
            return retorno;
        }
        /// <summary>
        /// IdProdutoLead is a string here, unlike the int in SelectProdutoLeadArquivo, and it is
        /// forwarded without parsing. On error the message is the product one, not the lead one.
        /// </summary>
        public Retorno<List<LeadDTO>> SelectLeadPorProdutoLead(int IdEmpresa, int IdUsuario, string IdProdutoLead, string caminhoIcones)
        {
            var retorno = new Retorno<List<LeadDTO>>();

            try
            {
                retorno.Data = _leadRepositorio.SelectLeadPorProdutoLead(IdEmpresa, IdUsuario, IdProdutoLead, caminhoIcones);
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Nenhum produto encontrado!";
            }
            return retorno;
        }
        /// <summary>
        /// Same pattern keyed by one lead. Errors are reported as an empty history.
        /// </summary>
        public Retorno<List<HistoricoLeadDTO>> SelectHistoricoLead(int IdLead, string caminhoIcones)
        {
            var retorno = new Retorno<List<HistoricoLeadDTO>>();

            try
            {
                retorno.Data = _leadRepositorio.SelectHistoricoLead(IdLead, caminhoIcones);
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Nenhum histórico encontrado!";
            }
            return retorno;
        }
        /// <summary>
        /// Uses the same key and error message as SelectHistoricoLead, but fills a different DTO
        /// type.
        /// </summary>
        public Retorno<List<MapaHistoricoLeadDTO>> SelectMapaHistoricoLead(int IdLead, string caminhoIcones)
        {
            var retorno = new Retorno<List<MapaHistoricoLeadDTO>>();

            try
            {
                retorno.Data = _leadRepositorio.SelectMapaHistoricoLead(IdLead, caminhoIcones);
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Nenhum histórico encontrado!";
            }
            return retorno;
        }
        /// <summary>
        /// Keyed by company and user instead of by lead. It has its own error message for scheduled
        /// entries.
        /// </summary>
        public Retorno<List<HistoricoLeadAgendadoDTO>> SelectHistoricoLeadAgenda(int IdEmpresa,int IdUsuario, string caminhoIcones)
        {
            var retorno = new Retorno<List<HistoricoLeadAgendadoDTO>>();

            try
            {
                retorno.Data = _leadRepositorio.SelectHistoricoLeadAgenda(IdEmpresa, IdUsuario, caminhoIcones);
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao carregar os históricos agendados!";
            }
            return retorno;
        }
        /// <summary>
        /// Only an exception sets Sucesso false here. What Data holds for an unknown Id is decided
        /// by the repository.
        /// </summary>
        public Retorno<LeadDTO> SelectLeadPorId(int IdLead, string caminhoIcones)
        {
            var retorno = new Retorno<LeadDTO>();

            try
            {
                retorno.Data = _leadRepositorio.SelectLeadPorId(IdLead,caminhoIcones);
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Nenhum Lead encontrado!";
            }
            return retorno;
        }
        /// <summary>
        /// caminhoImagemPerfil is forwarded unchanged with the lead Id.
        /// </summary>
        public Retorno<List<ResponsavelLeadDTO>> SelectResponsavelLead(int IdLead, string caminhoImagemPerfil)
        {
            var retorno = new Retorno<List<ResponsavelLeadDTO>>();

            try
            {
                retorno.Data = _leadRepositorio.SelectResponsavelLead(IdLead, caminhoImagemPerfil);
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Nenhum responsável encontrado!";
            }
            return retorno;
        }
        /// <summary>
        /// Lookup lists such as this one and the next two are keyed only by company.
        /// </summary>
        public Retorno<List<TipoAtividadeLeadDTO>> SelectTipoAtividadeLead(int IdEmpresa, string CaminhoIcone)
        {
            var retorno = new Retorno<List<TipoAtividadeLeadDTO>>();

            try
            {
                retorno.Data = _leadRepositorio.SelectTipoAtividadeLead(IdEmpresa, CaminhoIcone);
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Nenhum tipo atividade encontrado!";
            }
            return retorno;
        }
        public Retorno<List<TipoFaseLeadDTO>> SelectTipoFaseLead(int IdEmpresa)
        {
            var retorno = new Retorno<List<TipoFaseLeadDTO>>();

            try
            {
                retorno.Data = _leadRepositorio.SelectTipoFaseLead(IdEmpresa);
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Nenhum tipo fase encontrado!";
            }
            return retorno;
        }
        public Retorno<List<TipoOrigemLeadDTO>> SelectTipoOrigemLead(int IdEmpresa)
        {
            var retorno = new Retorno<List<TipoOrigemLeadDTO>>();

            try
            {
                retorno.Data = _leadRepositorio.SelectTipoOrigemLead(IdEmpresa);
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Nenhum tipo origem encontrado!";
            }
            return retorno;
        }
        public Retorno UpdateFaseLead(int IdLead, int IdTipoFaseLead)
        {
            var retorno = new Retorno();

            try
            {
                // This replaces the local Retorno with the repository's result, so Sucesso comes
                // from the repository; the success message is set only when it succeeded.
                retorno = _leadRepositorio.UpdateFaseLead(IdLead, IdTipoFaseLead);
                if (retorno.Sucesso)
                    retorno.Mensagem = "Fase alterada com sucesso!";
            }
            catch (Exception)
            {
                // If the repository throws, retorno is still the fresh instance created above, so
                // the failure is written onto that object.
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao atualizar a fase do lead";
            }
            return retorno;
        }
        /// <summary>
        /// Overload that gives the repository the whole LeadDTO instead of an Id and phase pair.
        /// </summary>
        public Retorno UpdateFaseLead(LeadDTO lead)
        {
            var retorno = new Retorno();
            try
            {
                retorno = _leadRepositorio.UpdateFaseLead(lead);
                // As in the overload above, the success message is set only when the repository
                // succeeded.
                if (retorno.Sucesso)
                    retorno.Mensagem = "Lead alterado com sucesso!";
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao atualizar o lead";
            }
            return retorno;
        }
        /// <summary>
        /// Takes one of two paths. A LeadWeb lead whose Id matches an existing row is updated in
        /// place. Every other lead, meaning one that is not LeadWeb or a LeadWeb lead with no
        /// match, is inserted as a new entity. On insert, the new Id is returned in Data.
        /// </summary>
        public Retorno<int> InsertLead(SydeRo.Context context, LeadDTO lead)
        {
            var retorno = new Retorno<int>();

            try
            {
                if (lead.LeadWeb)
                {
                    // For web leads the DTO's Id selects the row to update. If no row matches, the
                    // lead is inserted like any other.
                    var EntidadeLead = context.Lead.FirstOrDefault(f => f.Id == lead.Id);

                    if (EntidadeLead != null)
                    {

                        EntidadeLead.Id = lead.Id;
                        EntidadeLead.Nome = lead.Nome;
                        EntidadeLead.Telefone = lead.Telefone;
                        EntidadeLead.Email = lead.Email;
                        // Replaces each <br> tag with a space; for example "Oi<br>tudo bem"
                        // becomes "Oi tudo bem". A null Mensagem throws here and ends in the catch
                        // as a save error.
                        EntidadeLead.Mensagem = lead.Mensagem.Replace("<br>", " ");
                        EntidadeLead.DataAtualizacao = Convert.ToDateTime(DateTime.Now, System.Globalization.CultureInfo.GetCultureInfo("pt-br").DateTimeFormat);

                        // Only the update branch calls SaveChanges here. The insert branches rely
                        // on the repository's Save.
                        context.SaveChanges();

                        // Sucesso is set explicitly only on this path. This path also leaves Data
                        // unset, while the insert paths put the new Id in Data.
                        retorno.Sucesso = true;
                        retorno.Mensagem = "Lead alterado com sucesso!";
                    }
                    else
                    {
                        var Entidade = _leadRepositorio.Save(context, InsertEntidade(lead));
                        // A null entity from Save is the only failure signal other than an
                        // exception.
                        if (Entidade != null)
                        {
                            retorno.Data = Entidade.Id;
                            retorno.Mensagem = "Lead incluído com sucesso!";
                        }
                        else
                        {
                            retorno.Sucesso = false;
                            retorno.Mensagem = "Erro ao Salvar Lead";
                        }
                    }
                }
                else
                {
                    // Leads that are not from the web are always inserted, even if the DTO carries
                    // an Id.
                    var Entidade = _leadRepositorio.Save(context, InsertEntidade(lead));
                    if (Entidade != null)
                    {
                        retorno.Data = Entidade.Id;
                        retorno.Mensagem = "Lead incluído com sucesso!";
                    }
                    else
                    {
                        retorno.Sucesso = false;
                        retorno.Mensagem = "Erro ao Salvar Lead";
                    }
                }
            }
            catch (Exception)
            {
                // Any exception, whether from the lookup, from Replace on a null message or from
                // Save, ends with this same message.
                retorno.Sucesso = false;
                retorno.Mensagem = "Erro ao Salvar Lead";
            }

            return retorno;
        }
        /// <summary>
        /// Copies eighteen DTO fields onto a new entity. Mensagem is copied as it is here, while
        /// the update branch replaces &lt;br&gt; tags, so inserted and updated leads can store
        /// different text.
        /// </summary>
        private WellaNix.Leads.Lead InsertEntidade(LeadDTO lead)
        {
            var EntidadeLead = new WellaNix.Leads.Lead()
            {
                Nome = lead.Nome,
                Telefone = lead.Telefone,
                Email = lead.Email,
                Mensagem = lead.Mensagem,
                IdEmpresa = lead.IdEmpresa,
                IdUsuario = lead.IdUsuario,
                IdTipoFaseLead = lead.IdTipoFaseLead,
                IdTipoOrigemLead = lead.IdTipoOrigemLead,
                IdJsonRetorno = lead.IdJsonRetorno,
                GUID = lead.GUID,
                Bateria = lead.Bateria,
                Rede = lead.Rede,
                ImeiPrimario = lead.ImeiPrimario,
                ImeiSecundario = lead.ImeiSecundario,
                NumeroTelefone = lead.NumeroTelefone,
                NomeEquipamento = lead.NomeEquipamento,
                VersaoApp = lead.VersaoApp,
                VersaoSOAparelho = lead.VersaoSOAparelho,
            };

            EntidadeLead.Ativo = true;
            // The current local time is the value stored. Passing it through Convert with the
            // pt-br format returns that same DateTime.
            EntidadeLead.DataInclusao = Convert.ToDateTime(DateTime.Now, System.Globalization.CultureInfo.GetCultureInfo("pt-br").DateTimeFormat);

            return EntidadeLead;
        }
    }
}
