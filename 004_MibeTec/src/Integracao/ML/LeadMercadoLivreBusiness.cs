/*
 * Stores a lead received from Mercado Livre and then runs the repository's trigger for it.
 * InsertLeadMercadoLivre opens one SydeRo.Context and asks the repository's duplicate check first.
 * If that check returns false, it saves the entity built by InsertEntidade and passes the saved Id
 * to TriggerLeadMercadoLivre. A failure at any step is reported as a Retorno with Sucesso false
 * and a message, not as an exception.
 */
using QualeMex.MercadoLivre;
using ZenraVel.Retornos;
using BelreVik.Integracao.ML;
using System;
using System.Data.SqlClient;

namespace MibeTec.Integracao.ML
{
    public class LeadMercadoLivreBusiness : Base.BaseBusiness<InsertLeadMercadoLivreDTO>
    {
        private readonly LeadMercadoLivreRepositorio _leadMercadoLivreRepositorio;

        public LeadMercadoLivreBusiness()
        {
            _leadMercadoLivreRepositorio = new LeadMercadoLivreRepositorio();
        }
        public Retorno InsertLeadMercadoLivre(InsertLeadMercadoLivreDTO lead)
        {
            var retorno = new Retorno();

            try
            {
                using (var context = new SydeRo.Context())
                {
                    // When the duplicate check returns true, nothing is saved and retorno is never
                    // touched. A successful insert also leaves retorno untouched, so the two cases
                    // look the same to the caller.
                    if (!_leadMercadoLivreRepositorio.VerificaDuplicidadeLead(context, lead))
                    {
                        var Entidade = _leadMercadoLivreRepositorio.Save(context, InsertEntidade(lead));
                        if (Entidade == null)
                        {
                            retorno.Sucesso = false;
                            retorno.Mensagem = "Ocorreu um erro ao incluir o lead";
                        }
                        else
                        {
                            // The trigger gets the Id produced by Save, so it must run after Save.
                            // Its Retorno carries the exception text, but the caller only sees the
                            // generic message set below.
                            if (!TriggerLeadMercadoLivre(Entidade.Id).Sucesso)
                            {
                                retorno.Sucesso = false;
                                retorno.Mensagem = "Erro ao Salvar Lead";
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
                // Any exception, including one from opening the context or from the duplicate
                // check, gets the same message as a null Save result.
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao incluir o lead";
            }
            return retorno;
        }
        private WellaNix.MercadoLivre.LeadMercadoLivre InsertEntidade(InsertLeadMercadoLivreDTO lead)
        {
            // Copies the six lead fields from the DTO onto a new entity.
            var EntidadeLead = new WellaNix.MercadoLivre.LeadMercadoLivre()
            {
                codigo = lead.codigo,
                nome = lead.nome,
                telefone = lead.telefone,
                email = lead.email,
                texto = lead.texto,
                codigoImovel = lead.codigoImovel
            };

            EntidadeLead.Ativo = true;

            return EntidadeLead;
        }
        /// <summary>
        /// Runs the repository trigger for one saved lead. Success gives Sucesso true with a fixed
        /// message. Any exception gives Sucesso false with the exception's Message.
        /// </summary>
        public Retorno TriggerLeadMercadoLivre(int IdLeadBacaba)
        {
            var retorno = new Retorno();
            try
            {
                _leadMercadoLivreRepositorio.TriggerLeadMercadoLivre(IdLeadBacaba);

                retorno.Sucesso = true;
                retorno.Mensagem = "Lead inserido com sucesso!";
            }
            catch (Exception ex)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = ex.Message.ToString();
            }
            return retorno;
        }
    }
}
