/*
 * Exposes the sports operations for clubs, leagues, diseases, medical plans, court types and
 * schools. Each operation wraps a call to the matching business class in a uniform Retorno
 * envelope. Every operation creates a fresh business object and forwards its arguments unchanged.
 * It then copies the inner result's Data, Sucesso and Mensagem into a new outer Retorno, depending
 * on whether the inner call reported success. Any exception from the business call becomes a
 * failed result whose message is the term stored under the key txtOcorreuErro, looked up through
 * DicionarioRepositorio. The constructor loads image URL settings and BS2 integration settings
 * from the application configuration into instance fields.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using ZenraVel.Retornos;
using System.ServiceModel.Activation;
using System.Transactions;
using System.Web;

using QualeMex.Sports;
using QualeMex.Global;
using BelreVik.Global;
using BelreVik.Relatorios;

using MibeTec.Sports;
using MibeTec.Global;

using System.Net.Http;

using System.Net.Http.Headers;

using Newtonsoft.Json;


namespace BririRex.Web.Sports
{
    public partial class ServiceWebSports : IServiceWebSports
    {
        /// <summary>
        /// Base URLs for images, filled from appSettings in the constructor. Each holds null when
        /// its key is absent from the configuration.
        /// </summary>
        private string caminhoImagem;
        private string caminhoImagemPlanoAula;
        private string caminhoImagemPerfil;
        private string caminhoImagemQuadra;
        /// <summary>
        /// User, password, authorization key and base URL for the BS2 integration, read from
        /// appSettings under keys with the same names as the fields.
        /// </summary>
        private string UsuarioIntegracaoBS2;
        private string SenhaIntegracaoBS2;
        private string KeyAuthorizationBS2;
        private string URLBaseBS2;

        /// <summary>
        /// Reads all eight settings through ConfigurationManager.AppSettings once per instance, so
        /// a configuration change reaches only instances created afterwards. A missing key leaves
        /// its field null instead of throwing here, so any problem shows up only where the value is
        /// later used.
        /// </summary>
        public ServiceWebSports()
        {
            // The keys do not follow the field names: caminhoImagem comes from
            // UrlSelectImagemAluno. Rename a key in the configuration and here together.
            caminhoImagem = ConfigurationManager.AppSettings["UrlSelectImagemAluno"];
            caminhoImagemPerfil = ConfigurationManager.AppSettings["UrlSelectImagemPerfil"];
            caminhoImagemPlanoAula = ConfigurationManager.AppSettings["UrlSelectImagemPlanoAula"];
            // The key is UrlSelectQuadraImagem, with the words in a different order from the other
            // image keys. Keep that spelling when editing the configuration.
            caminhoImagemQuadra = ConfigurationManager.AppSettings["UrlSelectQuadraImagem"];
            UsuarioIntegracaoBS2 = ConfigurationManager.AppSettings["UsuarioIntegracaoBS2"];
            SenhaIntegracaoBS2 = ConfigurationManager.AppSettings["SenhaIntegracaoBS2"];
            KeyAuthorizationBS2 = ConfigurationManager.AppSettings["KeyAuthorizationBS2"];
            URLBaseBS2 = ConfigurationManager.AppSettings["URLBaseBS2"];
        }

        #region Clube

        #region SelectClube

        /// <summary>
        /// Searches clubs for a user and company with the free-text CampoBusca, passing all three
        /// straight to ClubeBusiness.SelectClube. On success only Data is copied, so the outer
        /// Sucesso and Mensagem keep the values a new Retorno&lt;List&lt;ClubeDTO&gt;&gt; starts
        /// with.
        /// </summary>
        public Retorno<List<ClubeDTO>> SelectClube(int IdUsuario, int IdEmpresa, string CampoBusca)
        {
            // Created before the try so that the normal path and the catch both fill and return
            // the same object.
            Retorno<List<ClubeDTO>> retorno = new Retorno<List<ClubeDTO>>();

            try
            {
                // A new ClubeBusiness is built for each call, so no business-layer state carries
                // over between requests.
                Retorno<List<ClubeDTO>> retornoConsulta = new ClubeBusiness().SelectClube(IdUsuario, IdEmpresa, CampoBusca);

                if (retornoConsulta.Sucesso)
                {
                    retorno.Data = retornoConsulta.Data;
                }
                else
                {
                    // On failure Sucesso and Mensagem are copied but Data is not. For example, an
                    // inner result of Sucesso=false with Mensagem "X" reaches the caller as
                    // Sucesso=false, Mensagem "X", with Data left at its initial value.
                    retorno.Sucesso = retornoConsulta.Sucesso;
                    retorno.Mensagem = retornoConsulta.Mensagem;
                }
            }
            catch (Exception ex)
            {
                // The exception object is not put into the result, so callers see only the
                // translated generic text. The lookup runs inside the catch, so an exception
                // thrown by DicionarioRepositorio here leaves the method.
                retorno.Sucesso = false;
                retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(IdUsuario, IdEmpresa, "txtOcorreuErro");
            }

            return retorno;
        }

        #endregion

        #region SelectClubePorId

        /// <summary>
        /// Fetches one club by Id. The arguments come in the order Id, user, company, the same
        /// order ClubeBusiness.SelectClubePorId takes them. How a missing Id is reported is decided
        /// by the business layer and passed through unchanged.
        /// </summary>
        public Retorno<ClubeDTO> SelectClubePorId(int Id, int IdUsuario, int IdEmpresa)
        {
            Retorno<ClubeDTO> retorno = new Retorno<ClubeDTO>();

            try
            {
                Retorno<ClubeDTO> retornoConsulta = new ClubeBusiness().SelectClubePorId(Id, IdUsuario, IdEmpresa);

                if (retornoConsulta.Sucesso)
                {
                    retorno.Data = retornoConsulta.Data;
                }
                else
                {
                    retorno.Sucesso = retornoConsulta.Sucesso;
                    retorno.Mensagem = retornoConsulta.Mensagem;
                }
            }
            catch (Exception ex)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(IdUsuario, IdEmpresa, "txtOcorreuErro");
            }

            return retorno;
        }
        #endregion

        #region SelectClubeAtivo

        /// <summary>
        /// Takes no search text: which clubs count as active is decided entirely by
        /// ClubeBusiness.SelectClubeAtivo. The result is copied back with the same success and
        /// failure rules as SelectClube.
        /// </summary>
        public Retorno<List<ClubeDTO>> SelectClubeAtivo(int IdUsuario, int IdEmpresa)
        {
            Retorno<List<ClubeDTO>> retorno = new Retorno<List<ClubeDTO>>();

            try
            {
                Retorno<List<ClubeDTO>> retornoConsulta = new ClubeBusiness().SelectClubeAtivo(IdUsuario, IdEmpresa);

                if (retornoConsulta.Sucesso)
                {
                    retorno.Data = retornoConsulta.Data;
                }
                else
                {
                    retorno.Sucesso = retornoConsulta.Sucesso;
                    retorno.Mensagem = retornoConsulta.Mensagem;
                }
            }
            catch (Exception ex)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(IdUsuario, IdEmpresa, "txtOcorreuErro");
            }

            return retorno;
        }

        #endregion

        #region AtivarDesativar

        /// <summary>
        /// Forwards an activate/deactivate request for club Id. Unlike the Select wrappers, the
        /// success branch copies Mensagem as well as Data, so a confirmation text from
        /// ClubeBusiness reaches the caller. Sucesso is still not copied on that branch.
        /// </summary>
        public Retorno AtivarDesativar(int Id, int IdUsuario, int IdEmpresa)
        {
            Retorno retorno = new Retorno();

            try
            {
                // Named retornoConsulta like the queries, but this call changes data. The wrapper
                // adds no transaction or retry of its own.
                Retorno retornoConsulta = new ClubeBusiness().AtivarDesativar(Id, IdUsuario, IdEmpresa);

                if (retornoConsulta.Sucesso)
                {
                    retorno.Data = retornoConsulta.Data;
                    retorno.Mensagem = retornoConsulta.Mensagem;
                }
                else
                {
                    retorno.Sucesso = retornoConsulta.Sucesso;
                    retorno.Mensagem = retornoConsulta.Mensagem;
                }
            }
            catch (Exception ex)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(IdUsuario, IdEmpresa, "txtOcorreuErro");
            }

            return retorno;
        }
        #endregion

        #region InsertUpdateClube
        /// <summary>
        /// Saves a club through ClubeBusiness.InsertUpdateClube, which decides whether to insert or
        /// update. Here the success branch copies Data, Sucesso and Mensagem, so in both branches
        /// the outer flag equals the inner one.
        /// </summary>
        public Retorno InsertUpdateClube(ClubeDTO clube)
        {
            Retorno retorno = new Retorno();

            try
            {
                Retorno retornoInsert = new ClubeBusiness().InsertUpdateClube(clube);

                if (retornoInsert.Sucesso)
                {
                    // Data usually carries what the business layer returns after a save. It is
                    // passed through without inspection.
                    retorno.Data = retornoInsert.Data;
                    retorno.Sucesso = retornoInsert.Sucesso;
                    retorno.Mensagem = retornoInsert.Mensagem;
                }
                else
                {
                    retorno.Sucesso = retornoInsert.Sucesso;
                    retorno.Mensagem = retornoInsert.Mensagem;
                }
            }
            catch (Exception ex)
            {
                retorno.Sucesso = false;
                // No user or company id is in scope, so the error term is looked up with 0 for
                // both. The Doenca, ConvenioMedico, TipoQuadra and Colegio save wrappers pass the
                // DTO's IdEmpresa instead.
                retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(0, 0, "txtOcorreuErro");
            }

            return retorno;
        }
        #endregion

        #endregion

        #region Liga

        #region SelectLiga

        /// <summary>
        /// Searches leagues with CampoBusca through LigaBusiness.SelectLiga, using the same copy
        /// rules as SelectClube: on success only Data is taken over.
        /// </summary>
        public Retorno<List<LigaDTO>> SelectLiga(int IdUsuario, int IdEmpresa, string CampoBusca)
        {
            Retorno<List<LigaDTO>> retorno = new Retorno<List<LigaDTO>>();

            try
            {
                Retorno<List<LigaDTO>> retornoConsulta = new LigaBusiness().SelectLiga(IdUsuario, IdEmpresa, CampoBusca);

                if (retornoConsulta.Sucesso)
                {
                    retorno.Data = retornoConsulta.Data;
                }
                else
                {
                    retorno.Sucesso = retornoConsulta.Sucesso;
                    retorno.Mensagem = retornoConsulta.Mensagem;
                }
            }
            catch (Exception ex)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(IdUsuario, IdEmpresa, "txtOcorreuErro");
            }

            return retorno;
        }

        #endregion

        #region SelectLigaPorId

        /// <summary>
        /// Fetches one league by Id, with Id first and then user and company. A failed lookup
        /// returns the business layer's Sucesso and Mensagem with Data untouched.
        /// </summary>
        public Retorno<LigaDTO> SelectLigaPorId(int Id, int IdUsuario, int IdEmpresa)
        {
            Retorno<LigaDTO> retorno = new Retorno<LigaDTO>();

            try
            {
                Retorno<LigaDTO> retornoConsulta = new LigaBusiness().SelectLigaPorId(Id, IdUsuario, IdEmpresa);

                if (retornoConsulta.Sucesso)
                {
                    retorno.Data = retornoConsulta.Data;
                }
                else
                {
                    retorno.Sucesso = retornoConsulta.Sucesso;
                    retorno.Mensagem = retornoConsulta.Mensagem;
                }
            }
            catch (Exception ex)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(IdUsuario, IdEmpresa, "txtOcorreuErro");
            }

            return retorno;
        }
        #endregion

        #region AtivarDesativar

        /// <summary>
        /// Published as AtivarDesativarLiga because a second public AtivarDesativar(int, int, int)
        /// in this class would clash with the club method's identical signature. It calls
        /// LigaBusiness.AtivarDesativar internally.
        /// </summary>
        public Retorno AtivarDesativarLiga(int Id, int IdUsuario, int IdEmpresa)
        {
            Retorno retorno = new Retorno();

            try
            {
                Retorno retornoConsulta = new LigaBusiness().AtivarDesativar(Id, IdUsuario, IdEmpresa);

                if (retornoConsulta.Sucesso)
                {
                    // As with clubs, success copies Data and Mensagem but leaves the outer Sucesso
                    // at its initial value.
                    retorno.Data = retornoConsulta.Data;
                    retorno.Mensagem = retornoConsulta.Mensagem;
                }
                else
                {
                    retorno.Sucesso = retornoConsulta.Sucesso;
                    retorno.Mensagem = retornoConsulta.Mensagem;
                }
            }
            catch (Exception ex)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(IdUsuario, IdEmpresa, "txtOcorreuErro");
            }

            return retorno;
        }
        #endregion

        #region InsertUpdateLiga

        /// <summary>
        /// Saves a league through LigaBusiness.InsertUpdateLiga and mirrors all three fields of the
        /// inner result on success.
        /// </summary>
        public Retorno InsertUpdateLiga(LigaDTO liga)
        {
            Retorno retorno = new Retorno();

            try
            {
                Retorno retornoInsert = new LigaBusiness().InsertUpdateLiga(liga);

                if (retornoInsert.Sucesso)
                {
                    retorno.Data = retornoInsert.Data;
                    retorno.Sucesso = retornoInsert.Sucesso;
                    retorno.Mensagem = retornoInsert.Mensagem;
                }
                else
                {
                    retorno.Sucesso = retornoInsert.Sucesso;
                    retorno.Mensagem = retornoInsert.Mensagem;
                }
            }
            catch (Exception ex)
            {
                retorno.Sucesso = false;
                // Like InsertUpdateClube, this looks up the error text with user 0 and company 0,
                // because the method has no ids of its own to pass.
                retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(0, 0, "txtOcorreuErro");
            }

            return retorno;
        }
        #endregion

        #endregion

        #region Doenca

        #region SelectDoenca

        /// <summary>
        /// Searches diseases with CampoBusca through DoencaBusiness.SelectDoenca. Only Data is
        /// copied on success, and only Sucesso and Mensagem on failure.
        /// </summary>
        public Retorno<List<DoencaDTO>> SelectDoenca(int IdUsuario, int IdEmpresa, string CampoBusca)
        {
            Retorno<List<DoencaDTO>> retorno = new Retorno<List<DoencaDTO>>();

            try
            {
                Retorno<List<DoencaDTO>> retornoConsulta = new DoencaBusiness().SelectDoenca(IdUsuario, IdEmpresa, CampoBusca);

                if (retornoConsulta.Sucesso)
                {
                    retorno.Data = retornoConsulta.Data;
                }
                else
                {
                    retorno.Sucesso = retornoConsulta.Sucesso;
                    retorno.Mensagem = retornoConsulta.Mensagem;
                }
            }
            catch (Exception ex)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(IdUsuario, IdEmpresa, "txtOcorreuErro");
            }

            return retorno;
        }
        #endregion

        #region SelectDoencaPorEmpresa
        /// <summary>
        /// Lists the diseases for a company without search text. The parameter order is user then
        /// company, matching SelectDoenca. The ConvenioMedico and TipoQuadra "PorEmpresa" variants
        /// below take company first.
        /// </summary>
        public Retorno<List<DoencaDTO>> SelectDoencaPorEmpresa(int IdUsuario, int IdEmpresa)
        {
            Retorno<List<DoencaDTO>> retorno = new Retorno<List<DoencaDTO>>();

            try
            {
                Retorno<List<DoencaDTO>> retornoConsulta = new DoencaBusiness().SelectDoencaPorEmpresa(IdUsuario, IdEmpresa);

                if (retornoConsulta.Sucesso)
                {
                    retorno.Data = retornoConsulta.Data;
                }
                else
                {
                    retorno.Sucesso = retornoConsulta.Sucesso;
                    retorno.Mensagem = retornoConsulta.Mensagem;
                }
            }
            catch (Exception ex)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(IdUsuario, IdEmpresa, "txtOcorreuErro");
            }

            return retorno;
        }
        #endregion

        #region SelectDoencaPorId

        /// <summary>
        /// Fetches one disease by Id through DoencaBusiness.SelectDoencaPorId, using the same copy
        /// rules as the other single-item lookups.
        /// </summary>
        public Retorno<DoencaDTO> SelectDoencaPorId(int Id, int IdUsuario, int IdEmpresa)
        {
            Retorno<DoencaDTO> retorno = new Retorno<DoencaDTO>();

            try
            {
                Retorno<DoencaDTO> retornoConsulta = new DoencaBusiness().SelectDoencaPorId(Id, IdUsuario, IdEmpresa);

                if (retornoConsulta.Sucesso)
                {
                    retorno.Data = retornoConsulta.Data;
                }
                else
                {
                    retorno.Sucesso = retornoConsulta.Sucesso;
                    retorno.Mensagem = retornoConsulta.Mensagem;
                }
            }
            catch (Exception ex)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(IdUsuario, IdEmpresa, "txtOcorreuErro");
            }

            return retorno;
        }
        #endregion

        #region AtivarDesativar

        /// <summary>
        /// Activate/deactivate for a disease. It has a distinct public name for the same signature
        /// reason as AtivarDesativarLiga, and copies Data and Mensagem on success.
        /// </summary>
        public Retorno AtivarDesativarDoenca(int Id, int IdUsuario, int IdEmpresa)
        {
            Retorno retorno = new Retorno();

            try
            {
                Retorno retornoConsulta = new DoencaBusiness().AtivarDesativar(Id, IdUsuario, IdEmpresa);

                if (retornoConsulta.Sucesso)
                {
                    retorno.Data = retornoConsulta.Data;
                    retorno.Mensagem = retornoConsulta.Mensagem;
                }
                else
                {
                    retorno.Sucesso = retornoConsulta.Sucesso;
                    retorno.Mensagem = retornoConsulta.Mensagem;
                }
            }
            catch (Exception ex)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(IdUsuario, IdEmpresa, "txtOcorreuErro");
            }

            return retorno;
        }
        #endregion

        #region InsertUpdateDoenca

        /// <summary>
        /// Saves a disease through DoencaBusiness.InsertUpdateDoenca. The same DTO is reused in the
        /// catch to choose the company for the error text.
        /// </summary>
        public Retorno InsertUpdateDoenca(DoencaDTO doenca)
        {
            Retorno retorno = new Retorno();

            try
            {
                Retorno retornoInsert = new DoencaBusiness().InsertUpdateDoenca(doenca);

                if (retornoInsert.Sucesso)
                {
                    retorno.Data = retornoInsert.Data;
                    retorno.Sucesso = retornoInsert.Sucesso;
                    retorno.Mensagem = retornoInsert.Mensagem;
                }
                else
                {
                    retorno.Sucesso = retornoInsert.Sucesso;
                    retorno.Mensagem = retornoInsert.Mensagem;
                }
            }
            catch (Exception ex)
            {
                retorno.Sucesso = false;
                // The error term is looked up for the DTO's company with user id 0. For example,
                // doenca.IdEmpresa = 7 gives a lookup of (0, 7, "txtOcorreuErro").
                retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(0, doenca.IdEmpresa, "txtOcorreuErro");
            }

            return retorno;
        }
        #endregion

        #endregion

        #region ConvenioMedico

        #region SelectConvenioMedico

        /// <summary>
        /// Searches medical plans with CampoBusca through
        /// ConvenioMedicoBusiness.SelectConvenioMedico, with the usual user, company, text order.
        /// </summary>
        public Retorno<List<ConvenioMedicoDTO>> SelectConvenioMedico(int IdUsuario, int IdEmpresa, string CampoBusca)
        {
            Retorno<List<ConvenioMedicoDTO>> retorno = new Retorno<List<ConvenioMedicoDTO>>();

            try
            {
                Retorno<List<ConvenioMedicoDTO>> retornoConsulta = new ConvenioMedicoBusiness().SelectConvenioMedico(IdUsuario, IdEmpresa, CampoBusca);

                if (retornoConsulta.Sucesso)
                {
                    retorno.Data = retornoConsulta.Data;
                }
                else
                {
                    retorno.Sucesso = retornoConsulta.Sucesso;
                    retorno.Mensagem = retornoConsulta.Mensagem;
                }
            }
            catch (Exception ex)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(IdUsuario, IdEmpresa, "txtOcorreuErro");
            }

            return retorno;
        }
        #endregion

        #region SelectConvenioMedicoPorId

        /// <summary>
        /// Fetches one medical plan by Id and copies the result back on the same terms as the other
        /// single-item lookups.
        /// </summary>
        public Retorno<ConvenioMedicoDTO> SelectConvenioMedicoPorId(int Id, int IdUsuario, int IdEmpresa)
        {
            Retorno<ConvenioMedicoDTO> retorno = new Retorno<ConvenioMedicoDTO>();

            try
            {
                Retorno<ConvenioMedicoDTO> retornoConsulta = new ConvenioMedicoBusiness().SelectConvenioMedicoPorId(Id, IdUsuario, IdEmpresa);

                if (retornoConsulta.Sucesso)
                {
                    retorno.Data = retornoConsulta.Data;
                }
                else
                {
                    retorno.Sucesso = retornoConsulta.Sucesso;
                    retorno.Mensagem = retornoConsulta.Mensagem;
                }
            }
            catch (Exception ex)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(IdUsuario, IdEmpresa, "txtOcorreuErro");
            }

            return retorno;
        }
        #endregion

        #region SelectConvenioMedicoPorEmpresa

        /// <summary>
        /// Takes the company before the user, the reverse of SelectDoencaPorEmpresa, and forwards
        /// them in that order. A positional call (5, 12) therefore means company 5 and user 12.
        /// </summary>
        public Retorno<List<ConvenioMedicoDTO>> SelectConvenioMedicoPorEmpresa(int IdEmpresa, int IdUsuario)
        {
            Retorno<List<ConvenioMedicoDTO>> retorno = new Retorno<List<ConvenioMedicoDTO>>();

            try
            {
                Retorno<List<ConvenioMedicoDTO>> retornoConsulta = new ConvenioMedicoBusiness().SelectConvenioMedicoPorEmpresa(IdEmpresa, IdUsuario);

                if (retornoConsulta.Sucesso)
                {
                    retorno.Data = retornoConsulta.Data;
                }
                else
                {
                    retorno.Sucesso = retornoConsulta.Sucesso;
                    retorno.Mensagem = retornoConsulta.Mensagem;
                }
            }
            catch (Exception ex)
            {
                retorno.Sucesso = false;
                // The catch passes the values by name in the usual user-then-company order of the
                // lookup. The swapped order affects only this method's signature and the business
                // call.
                retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(IdUsuario, IdEmpresa, "txtOcorreuErro");
            }

            return retorno;
        }
        #endregion

        #region AtivarDesativar

        /// <summary>
        /// Activate/deactivate for a medical plan through ConvenioMedicoBusiness.AtivarDesativar.
        /// On success Data and Mensagem are copied and Sucesso is not.
        /// </summary>
        public Retorno AtivarDesativarConvenioMedico(int Id, int IdUsuario, int IdEmpresa)
        {
            Retorno retorno = new Retorno();

            try
            {
                Retorno retornoConsulta = new ConvenioMedicoBusiness().AtivarDesativar(Id, IdUsuario, IdEmpresa);

                if (retornoConsulta.Sucesso)
                {
                    retorno.Data = retornoConsulta.Data;
                    retorno.Mensagem = retornoConsulta.Mensagem;
                }
                else
                {
                    retorno.Sucesso = retornoConsulta.Sucesso;
                    retorno.Mensagem = retornoConsulta.Mensagem;
                }
            }
            catch (Exception ex)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(IdUsuario, IdEmpresa, "txtOcorreuErro");
            }

            return retorno;
        }
        #endregion

        #region InsertUpdateConvenioMedico

        /// <summary>
        /// Saves a medical plan and mirrors the inner Data, Sucesso and Mensagem when the business
        /// call reports success.
        /// </summary>
        public Retorno InsertUpdateConvenioMedico(ConvenioMedicoDTO ConvenioMedico)
        {
            Retorno retorno = new Retorno();

            try
            {
                Retorno retornoInsert = new ConvenioMedicoBusiness().InsertUpdateConvenioMedico(ConvenioMedico);

                if (retornoInsert.Sucesso)
                {
                    retorno.Data = retornoInsert.Data;
                    retorno.Sucesso = retornoInsert.Sucesso;
                    retorno.Mensagem = retornoInsert.Mensagem;
                }
                else
                {
                    retorno.Sucesso = retornoInsert.Sucesso;
                    retorno.Mensagem = retornoInsert.Mensagem;
                }
            }
            catch (Exception ex)
            {
                retorno.Sucesso = false;
                // The error text is looked up for ConvenioMedico.IdEmpresa with user 0, the same
                // rule as the disease save.
                retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(0, ConvenioMedico.IdEmpresa, "txtOcorreuErro");
            }

            return retorno;
        }
        #endregion

        #endregion

        #region TipoQuadra

        #region SelectTipoQuadra

        /// <summary>
        /// Searches court types with CampoBusca through TipoQuadraBusiness.SelectTipoQuadra. On
        /// success only Data is copied.
        /// </summary>
        public Retorno<List<TipoQuadraDTO>> SelectTipoQuadra(int IdUsuario, int IdEmpresa, string CampoBusca)
        {
            Retorno<List<TipoQuadraDTO>> retorno = new Retorno<List<TipoQuadraDTO>>();

            try
            {
                Retorno<List<TipoQuadraDTO>> retornoConsulta = new TipoQuadraBusiness().SelectTipoQuadra(IdUsuario, IdEmpresa, CampoBusca);

                if (retornoConsulta.Sucesso)
                {
                    retorno.Data = retornoConsulta.Data;
                }
                else
                {
                    retorno.Sucesso = retornoConsulta.Sucesso;
                    retorno.Mensagem = retornoConsulta.Mensagem;
                }
            }
            catch (Exception ex)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(IdUsuario, IdEmpresa, "txtOcorreuErro");
            }

            return retorno;
        }
        #endregion

        #region SelectTipoQuadraPorId

        /// <summary>
        /// Fetches one court type by Id, with the parameters in the order Id, user, company.
        /// </summary>
        public Retorno<TipoQuadraDTO> SelectTipoQuadraPorId(int Id, int IdUsuario, int IdEmpresa)
        {
            Retorno<TipoQuadraDTO> retorno = new Retorno<TipoQuadraDTO>();

            try
            {
                Retorno<TipoQuadraDTO> retornoConsulta = new TipoQuadraBusiness().SelectTipoQuadraPorId(Id, IdUsuario, IdEmpresa);

                if (retornoConsulta.Sucesso)
                {
                    retorno.Data = retornoConsulta.Data;
                }
                else
                {
                    retorno.Sucesso = retornoConsulta.Sucesso;
                    retorno.Mensagem = retornoConsulta.Mensagem;
                }
            }
            catch (Exception ex)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(IdUsuario, IdEmpresa, "txtOcorreuErro");
            }

            return retorno;
        }
        #endregion

        #region SelectTipoQuadraPorEmpresa
        /// <summary>
        /// Like SelectConvenioMedicoPorEmpresa, this takes the company first and the user second,
        /// and forwards them in that order to TipoQuadraBusiness.
        /// </summary>
        public Retorno<List<TipoQuadraDTO>> SelectTipoQuadraPorEmpresa(int IdEmpresa, int IdUsuario)
        {
            Retorno<List<TipoQuadraDTO>> retorno = new Retorno<List<TipoQuadraDTO>>();

            try
            {
                Retorno<List<TipoQuadraDTO>> retornoConsulta = new TipoQuadraBusiness().SelectTipoQuadraPorEmpresa(IdEmpresa, IdUsuario);

                if (retornoConsulta.Sucesso)
                {
                    retorno.Data = retornoConsulta.Data;
                }
                else
                {
                    retorno.Sucesso = retornoConsulta.Sucesso;
                    retorno.Mensagem = retornoConsulta.Mensagem;
                }
            }
            catch (Exception ex)
            {
                retorno.Sucesso = false;
                // The lookup uses the named parameters, so it receives user then company despite
                // the signature's order.
                retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(IdUsuario, IdEmpresa, "txtOcorreuErro");
            }

            return retorno;
        }
        #endregion

        #region AtivarDesativar

        /// <summary>
        /// Activate/deactivate for a court type. It has the same copy rules as the other toggles:
        /// Data and Mensagem on success, Sucesso and Mensagem on failure.
        /// </summary>
        public Retorno AtivarDesativarTipoQuadra(int Id, int IdUsuario, int IdEmpresa)
        {
            Retorno retorno = new Retorno();

            try
            {
                Retorno retornoConsulta = new TipoQuadraBusiness().AtivarDesativar(Id, IdUsuario, IdEmpresa);

                if (retornoConsulta.Sucesso)
                {
                    retorno.Data = retornoConsulta.Data;
                    retorno.Mensagem = retornoConsulta.Mensagem;
                }
                else
                {
                    retorno.Sucesso = retornoConsulta.Sucesso;
                    retorno.Mensagem = retornoConsulta.Mensagem;
                }
            }
            catch (Exception ex)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(IdUsuario, IdEmpresa, "txtOcorreuErro");
            }

            return retorno;
        }
        #endregion

        #region InsertUpdateTipoQuadra

        /// <summary>
        /// Saves a court type through TipoQuadraBusiness.InsertUpdateTipoQuadra and mirrors all
        /// three result fields on success.
        /// </summary>
        public Retorno InsertUpdateTipoQuadra(TipoQuadraDTO TipoQuadra)
        {
            Retorno retorno = new Retorno();

            try
            {
                Retorno retornoInsert = new TipoQuadraBusiness().InsertUpdateTipoQuadra(TipoQuadra);

                if (retornoInsert.Sucesso)
                {
                    retorno.Data = retornoInsert.Data;
                    retorno.Sucesso = retornoInsert.Sucesso;
                    retorno.Mensagem = retornoInsert.Mensagem;
                }
                else
                {
                    retorno.Sucesso = retornoInsert.Sucesso;
                    retorno.Mensagem = retornoInsert.Mensagem;
                }
            }
            catch (Exception ex)
            {
                retorno.Sucesso = false;
                // The error text is looked up for TipoQuadra.IdEmpresa with user 0.
                retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(0, TipoQuadra.IdEmpresa, "txtOcorreuErro");
            }

            return retorno;
        }
        #endregion

        #endregion

        #region Colegio

        #region SelectColegio

        /// <summary>
        /// Searches schools with CampoBusca and an array of client ids, which is handed to
        /// ColegioBusiness.SelectColegio as is. How a null or empty array narrows the search is
        /// decided there.
        /// </summary>
        public Retorno<List<ColegioDTO>> SelectColegio(int IdUsuario, int IdEmpresa, string CampoBusca, int[] IdCliente)
        {
            Retorno<List<ColegioDTO>> retorno = new Retorno<List<ColegioDTO>>();

            try
            {
                Retorno<List<ColegioDTO>> retornoConsulta = new ColegioBusiness().SelectColegio(IdUsuario, IdEmpresa, CampoBusca, IdCliente);

                if (retornoConsulta.Sucesso)
                {
                    retorno.Data = retornoConsulta.Data;
                }
                else
                {
                    retorno.Sucesso = retornoConsulta.Sucesso;
                    retorno.Mensagem = retornoConsulta.Mensagem;
                }
            }
            catch (Exception ex)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(IdUsuario, IdEmpresa, "txtOcorreuErro");
            }

            return retorno;
        }
        #endregion

        #region SelectColegioPorId

        /// <summary>
        /// Fetches one school by Id through ColegioBusiness.SelectColegioPorId. Data is copied only
        /// when the business call succeeds.
        /// </summary>
        public Retorno<ColegioDTO> SelectColegioPorId(int Id, int IdUsuario, int IdEmpresa)
        {
            Retorno<ColegioDTO> retorno = new Retorno<ColegioDTO>();

            try
            {
                Retorno<ColegioDTO> retornoConsulta = new ColegioBusiness().SelectColegioPorId(Id, IdUsuario, IdEmpresa);

                if (retornoConsulta.Sucesso)
                {
                    retorno.Data = retornoConsulta.Data;
                }
                else
                {
                    retorno.Sucesso = retornoConsulta.Sucesso;
                    retorno.Mensagem = retornoConsulta.Mensagem;
                }
            }
            catch (Exception ex)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(IdUsuario, IdEmpresa, "txtOcorreuErro");
            }

            return retorno;
        }
        #endregion

        #region SelectColegioPorEmpresa
        /// <summary>
        /// Takes the company, then the user, then a single client id, unlike SelectColegio, which
        /// takes an array. All three are forwarded positionally in that order.
        /// </summary>
        public Retorno<List<ColegioDTO>> SelectColegioPorEmpresa(int IdEmpresa, int IdUsuario, int IdCliente)
        {
            Retorno<List<ColegioDTO>> retorno = new Retorno<List<ColegioDTO>>();

            try
            {
                Retorno<List<ColegioDTO>> retornoConsulta = new ColegioBusiness().SelectColegioPorEmpresa(IdEmpresa, IdUsuario, IdCliente);

                if (retornoConsulta.Sucesso)
                {
                    retorno.Data = retornoConsulta.Data;
                }
                else
                {
                    retorno.Sucesso = retornoConsulta.Sucesso;
                    retorno.Mensagem = retornoConsulta.Mensagem;
                }
            }
            catch (Exception ex)
            {
                retorno.Sucesso = false;
                // Uses the named user and company values for the lookup. The client id plays no
                // part in the error text.
                retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(IdUsuario, IdEmpresa, "txtOcorreuErro");
            }

            return retorno;
        }
        #endregion

        #region AtivarDesativar

        /// <summary>
        /// Activate/deactivate for a school through ColegioBusiness.AtivarDesativar. On success
        /// Data and Mensagem are copied, and on failure Sucesso and Mensagem.
        /// </summary>
        public Retorno AtivarDesativarColegio(int Id, int IdUsuario, int IdEmpresa)
        {
            Retorno retorno = new Retorno();

            try
            {
                Retorno retornoConsulta = new ColegioBusiness().AtivarDesativar(Id, IdUsuario, IdEmpresa);

                if (retornoConsulta.Sucesso)
                {
                    retorno.Data = retornoConsulta.Data;
                    retorno.Mensagem = retornoConsulta.Mensagem;
                }
                else
                {
                    retorno.Sucesso = retornoConsulta.Sucesso;
                    retorno.Mensagem = retornoConsulta.Mensagem;
                }
            }
            catch (Exception ex)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(IdUsuario, IdEmpresa, "txtOcorreuErro");
            }

            return retorno;
        }
        #endregion

        #region InsertUpdateColegio

        /// <summary>
        /// Saves a school through ColegioBusiness.InsertUpdateColegio and mirrors the inner
        /// result's Data, Sucesso and Mensagem on success.
        /// </summary>
        public Retorno InsertUpdateColegio(ColegioDTO Colegio)
        {
            Retorno retorno = new Retorno();

            try
            {
                Retorno retornoInsert = new ColegioBusiness().InsertUpdateColegio(Colegio);

                if (retornoInsert.Sucesso)
                {
                    retorno.Data = retornoInsert.Data;
                    retorno.Sucesso = retornoInsert.Sucesso;
                    retorno.Mensagem = retornoInsert.Mensagem;
                }
                else
                {
                    retorno.Sucesso = retornoInsert.Sucesso;
                    retorno.Mensagem = retornoInsert.Mensagem;
                }
            }
            catch (Exception ex)
            {
                retorno.Sucesso = false;
                // As in the other DTO-based saves, the error term is looked up for
                // Colegio.IdEmpresa with user id 0.
                retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(0, Colegio.IdEmpresa, "txtOcorreuErro");
            }

            return retorno;
        }
        #endregion

        #endregion
    }
}
