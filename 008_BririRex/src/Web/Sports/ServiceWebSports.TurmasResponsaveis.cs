/*
 * Exposes the sports web service's lookups and writes for kinship types, guardians, uniform sizes,
 * religions, classes and class categories. Each call is passed straight to a newly created
 * business-layer object, and its answer is repackaged. Every method builds a fresh Retorno and
 * runs the business call inside a try. On success it copies Data, and on failure it copies Sucesso
 * and Mensagem, then returns the result. Any exception is discarded and replaced by a failure
 * whose message is the translated dictionary term "txtOcorreuErro". No fields are shared between
 * the methods, so nothing in this class ties one call to another.
 */
using System;
using System.Collections.Generic;
using ZenraVel.Retornos;
using QualeMex.Sports;
using BelreVik.Global;
using MibeTec.Sports;

namespace BririRex.Web.Sports
{
    public partial class ServiceWebSports : IServiceWebSports
    {
        #region Parentesco
        /// <summary>
        /// Searches kinship records for a user and company using the free-text CampoBusca, which is
        /// passed unchanged to ParentescoBusiness. On success only Data is copied, so a message the
        /// business layer sends with a successful search does not reach the caller.
        /// </summary>
        public Retorno<List<ParentescoDTO>> SelectParentesco(int IdUsuario, int IdEmpresa, string CampoBusca)
        {
            // Created before the try so that the catch block can fill in the same object, and one
            // object is returned on every path.
            Retorno<List<ParentescoDTO>> objRetorno = new Retorno<List<ParentescoDTO>>();
            try
            {
                Retorno<List<ParentescoDTO>> retBusiness = new ParentescoBusiness().SelectParentesco(IdUsuario, IdEmpresa, CampoBusca);
                // Branches on the business flag. For example, a business result with Sucesso false
                // and Mensagem "M" yields a result with Sucesso false, Mensagem "M" and Data never
                // assigned here.
                if (retBusiness.Sucesso)
                {
                    objRetorno.Data = retBusiness.Data;
                }
                else
                {
                    // The flag is copied from the business result rather than written as a
                    // literal, so the caller sees exactly what the business layer reported.
                    objRetorno.Sucesso = retBusiness.Sucesso;
                    objRetorno.Mensagem = retBusiness.Mensagem;
                }
            }
            catch (Exception)
            {
                objRetorno.Sucesso = false;
                // The error text is looked up for this user and company so it comes back
                // translated, and the exception itself is dropped. An exception thrown by this
                // lookup is not caught here and reaches the caller.
                objRetorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(IdUsuario, IdEmpresa, "txtOcorreuErro");
            }
            return objRetorno;
        }

        /// <summary>
        /// Fetches one kinship record by Id, scoped by user and company, and hands back the
        /// business result's Data as it stands.
        /// </summary>
        public Retorno<ParentescoDTO> SelectParentescoPorId(int Id, int IdUsuario, int IdEmpresa)
        {
            Retorno<ParentescoDTO> objRetorno = new Retorno<ParentescoDTO>();
            try
            {
                Retorno<ParentescoDTO> retBusiness = new ParentescoBusiness().SelectParentescoPorId(Id, IdUsuario, IdEmpresa);
                if (retBusiness.Sucesso)
                {
                    objRetorno.Data = retBusiness.Data;
                }
                else
                {
                    objRetorno.Sucesso = retBusiness.Sucesso;
                    objRetorno.Mensagem = retBusiness.Mensagem;
                }
            }
            catch (Exception)
            {
                objRetorno.Sucesso = false;
                objRetorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(IdUsuario, IdEmpresa, "txtOcorreuErro");
            }
            return objRetorno;
        }

        /// <summary>
        /// Lists the kinship records of a company. The parameter order is company first, then user,
        /// the reverse of SelectParentesco. The values are forwarded in that same order to the
        /// business call, and by name to the error lookup.
        /// </summary>
        public Retorno<List<ParentescoDTO>> SelectParentescoPorEmpresa(int IdEmpresa, int IdUsuario)
        {
            Retorno<List<ParentescoDTO>> objRetorno = new Retorno<List<ParentescoDTO>>();
            try
            {
                Retorno<List<ParentescoDTO>> retBusiness = new ParentescoBusiness().SelectParentescoPorEmpresa(IdEmpresa, IdUsuario);
                if (retBusiness.Sucesso)
                {
                    objRetorno.Data = retBusiness.Data;
                }
                else
                {
                    objRetorno.Sucesso = retBusiness.Sucesso;
                    objRetorno.Mensagem = retBusiness.Mensagem;
                }
            }
            catch (Exception)
            {
                objRetorno.Sucesso = false;
                objRetorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(IdUsuario, IdEmpresa, "txtOcorreuErro");
            }
            return objRetorno;
        }

        /// <summary>
        /// Toggles a kinship record's active state through ParentescoBusiness.AtivarDesativar.
        /// Which way the state flips is decided by the business layer, not here.
        /// </summary>
        public Retorno AtivarDesativarParentesco(int Id, int IdUsuario, int IdEmpresa)
        {
            Retorno objRetorno = new Retorno();
            try
            {
                Retorno retBusiness = new ParentescoBusiness().AtivarDesativar(Id, IdUsuario, IdEmpresa);
                if (retBusiness.Sucesso)
                {
                    // Unlike the select methods, the message is also copied on success, so the
                    // caller can show the business layer's confirmation text. Sucesso itself is
                    // copied only in the failure branch.
                    objRetorno.Data = retBusiness.Data;
                    objRetorno.Mensagem = retBusiness.Mensagem;
                }
                else
                {
                    objRetorno.Sucesso = retBusiness.Sucesso;
                    objRetorno.Mensagem = retBusiness.Mensagem;
                }
            }
            catch (Exception)
            {
                objRetorno.Sucesso = false;
                objRetorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(IdUsuario, IdEmpresa, "txtOcorreuErro");
            }
            return objRetorno;
        }

        /// <summary>
        /// Creates or updates a kinship record from the DTO. The choice between insert and update
        /// is made inside ParentescoBusiness.InsertUpdateParentesco.
        /// </summary>
        public Retorno InsertUpdateParentesco(ParentescoDTO Parentesco)
        {
            Retorno objRetorno = new Retorno();
            try
            {
                Retorno retBusiness = new ParentescoBusiness().InsertUpdateParentesco(Parentesco);
                if (retBusiness.Sucesso)
                {
                    // On success Data, Sucesso and Mensagem are all copied. The caller gets
                    // whatever the business layer put in Data after the write, together with its
                    // message.
                    objRetorno.Data = retBusiness.Data;
                    objRetorno.Sucesso = retBusiness.Sucesso;
                    objRetorno.Mensagem = retBusiness.Mensagem;
                }
                else
                {
                    objRetorno.Sucesso = retBusiness.Sucesso;
                    objRetorno.Mensagem = retBusiness.Mensagem;
                }
            }
            catch (Exception)
            {
                objRetorno.Sucesso = false;
                // This method receives no user id, so the error text is looked up with 0 as the
                // user and the company taken from the DTO being saved.
                objRetorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(0, Parentesco.IdEmpresa, "txtOcorreuErro");
            }
            return objRetorno;
        }
        #endregion

        #region Responsável
        /// <summary>
        /// Searches guardian records by the text in CampoBusca for the given user and company,
        /// returning ResponsavelBusiness's list in Data.
        /// </summary>
        public Retorno<List<ResponsavelDTO>> SelectResponsavel(int IdUsuario, int IdEmpresa, string CampoBusca)
        {
            Retorno<List<ResponsavelDTO>> objRetorno = new Retorno<List<ResponsavelDTO>>();
            try
            {
                Retorno<List<ResponsavelDTO>> retBusiness = new ResponsavelBusiness().SelectResponsavel(IdUsuario, IdEmpresa, CampoBusca);
                if (retBusiness.Sucesso)
                {
                    objRetorno.Data = retBusiness.Data;
                }
                else
                {
                    objRetorno.Sucesso = retBusiness.Sucesso;
                    objRetorno.Mensagem = retBusiness.Mensagem;
                }
            }
            catch (Exception)
            {
                objRetorno.Sucesso = false;
                objRetorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(IdUsuario, IdEmpresa, "txtOcorreuErro");
            }
            return objRetorno;
        }

        /// <summary>
        /// Loads a single guardian by Id for the user and company. A business failure passes its
        /// flag and message through unchanged.
        /// </summary>
        public Retorno<ResponsavelDTO> SelectResponsavelPorId(int Id, int IdUsuario, int IdEmpresa)
        {
            Retorno<ResponsavelDTO> objRetorno = new Retorno<ResponsavelDTO>();
            try
            {
                Retorno<ResponsavelDTO> retBusiness = new ResponsavelBusiness().SelectResponsavelPorId(Id, IdUsuario, IdEmpresa);
                if (retBusiness.Sucesso)
                {
                    objRetorno.Data = retBusiness.Data;
                }
                else
                {
                    objRetorno.Sucesso = retBusiness.Sucesso;
                    objRetorno.Mensagem = retBusiness.Mensagem;
                }
            }
            catch (Exception)
            {
                objRetorno.Sucesso = false;
                objRetorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(IdUsuario, IdEmpresa, "txtOcorreuErro");
            }
            return objRetorno;
        }

        /// <summary>
        /// Switches a guardian between active and inactive through
        /// ResponsavelBusiness.AtivarDesativar, returning the business message on both outcomes.
        /// </summary>
        public Retorno AtivarDesativarResponsavel(int Id, int IdUsuario, int IdEmpresa)
        {
            Retorno objRetorno = new Retorno();
            try
            {
                Retorno retBusiness = new ResponsavelBusiness().AtivarDesativar(Id, IdUsuario, IdEmpresa);
                if (retBusiness.Sucesso)
                {
                    objRetorno.Data = retBusiness.Data;
                    objRetorno.Mensagem = retBusiness.Mensagem;
                }
                else
                {
                    objRetorno.Sucesso = retBusiness.Sucesso;
                    objRetorno.Mensagem = retBusiness.Mensagem;
                }
            }
            catch (Exception)
            {
                objRetorno.Sucesso = false;
                objRetorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(IdUsuario, IdEmpresa, "txtOcorreuErro");
            }
            return objRetorno;
        }

        /// <summary>
        /// Saves a guardian from a ResponsavelCadastroDTO, which is a different input type from the
        /// ResponsavelDTO that the select methods return.
        /// </summary>
        public Retorno InsertUpdateResponsavel(ResponsavelCadastroDTO Responsavel)
        {
            Retorno objRetorno = new Retorno();
            try
            {
                // The write is delegated to a ProcessoInsertUpdateResponsavel built around the DTO
                // and run with Processar, rather than to ResponsavelBusiness. Its Retorno is
                // repackaged the same way as in the other saves.
                Retorno retBusiness = new ProcessoInsertUpdateResponsavel(Responsavel).Processar();
                if (retBusiness.Sucesso)
                {
                    objRetorno.Data = retBusiness.Data;
                    objRetorno.Sucesso = retBusiness.Sucesso;
                    objRetorno.Mensagem = retBusiness.Mensagem;
                }
                else
                {
                    objRetorno.Sucesso = retBusiness.Sucesso;
                    objRetorno.Mensagem = retBusiness.Mensagem;
                }
            }
            catch (Exception)
            {
                objRetorno.Sucesso = false;
                // As with the other saves, user 0 and the DTO's IdEmpresa select the translated
                // error text.
                objRetorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(0, Responsavel.IdEmpresa, "txtOcorreuErro");
            }
            return objRetorno;
        }
        #endregion

        #region TamanhoUniforme
        /// <summary>
        /// Searches uniform sizes by CampoBusca within the user's company through
        /// TamanhoUniformeBusiness. Only Data is carried over when the search succeeds.
        /// </summary>
        public Retorno<List<TamanhoUniformeDTO>> SelectTamanhoUniforme(int IdUsuario, int IdEmpresa, string CampoBusca)
        {
            Retorno<List<TamanhoUniformeDTO>> objRetorno = new Retorno<List<TamanhoUniformeDTO>>();
            try
            {
                Retorno<List<TamanhoUniformeDTO>> retBusiness = new TamanhoUniformeBusiness().SelectTamanhoUniforme(IdUsuario, IdEmpresa, CampoBusca);
                if (retBusiness.Sucesso)
                {
                    objRetorno.Data = retBusiness.Data;
                }
                else
                {
                    objRetorno.Sucesso = retBusiness.Sucesso;
                    objRetorno.Mensagem = retBusiness.Mensagem;
                }
            }
            catch (Exception)
            {
                objRetorno.Sucesso = false;
                objRetorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(IdUsuario, IdEmpresa, "txtOcorreuErro");
            }
            return objRetorno;
        }

        /// <summary>
        /// Returns one uniform size by Id. On success only Data crosses over, and on failure only
        /// the flag and message do.
        /// </summary>
        public Retorno<TamanhoUniformeDTO> SelectTamanhoUniformePorId(int Id, int IdUsuario, int IdEmpresa)
        {
            Retorno<TamanhoUniformeDTO> objRetorno = new Retorno<TamanhoUniformeDTO>();
            try
            {
                Retorno<TamanhoUniformeDTO> retBusiness = new TamanhoUniformeBusiness().SelectTamanhoUniformePorId(Id, IdUsuario, IdEmpresa);
                if (retBusiness.Sucesso)
                {
                    objRetorno.Data = retBusiness.Data;
                }
                else
                {
                    objRetorno.Sucesso = retBusiness.Sucesso;
                    objRetorno.Mensagem = retBusiness.Mensagem;
                }
            }
            catch (Exception)
            {
                objRetorno.Sucesso = false;
                objRetorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(IdUsuario, IdEmpresa, "txtOcorreuErro");
            }
            return objRetorno;
        }

        /// <summary>
        /// Lists a company's uniform sizes. Like the other PorEmpresa methods, it takes IdEmpresa
        /// before IdUsuario and forwards them in that order.
        /// </summary>
        public Retorno<List<TamanhoUniformeDTO>> SelectTamanhoUniformePorEmpresa(int IdEmpresa, int IdUsuario)
        {
            Retorno<List<TamanhoUniformeDTO>> objRetorno = new Retorno<List<TamanhoUniformeDTO>>();
            try
            {
                Retorno<List<TamanhoUniformeDTO>> retBusiness = new TamanhoUniformeBusiness().SelectTamanhoUniformePorEmpresa(IdEmpresa, IdUsuario);
                if (retBusiness.Sucesso)
                {
                    objRetorno.Data = retBusiness.Data;
                }
                else
                {
                    objRetorno.Sucesso = retBusiness.Sucesso;
                    objRetorno.Mensagem = retBusiness.Mensagem;
                }
            }
            catch (Exception)
            {
                objRetorno.Sucesso = false;
                objRetorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(IdUsuario, IdEmpresa, "txtOcorreuErro");
            }
            return objRetorno;
        }

        /// <summary>
        /// Toggles a uniform size's active flag. The success branch forwards Data and Mensagem, and
        /// the failure branch forwards Sucesso and Mensagem.
        /// </summary>
        public Retorno AtivarDesativarTamanhoUniforme(int Id, int IdUsuario, int IdEmpresa)
        {
            Retorno objRetorno = new Retorno();
            try
            {
                Retorno retBusiness = new TamanhoUniformeBusiness().AtivarDesativar(Id, IdUsuario, IdEmpresa);
                if (retBusiness.Sucesso)
                {
                    objRetorno.Data = retBusiness.Data;
                    objRetorno.Mensagem = retBusiness.Mensagem;
                }
                else
                {
                    objRetorno.Sucesso = retBusiness.Sucesso;
                    objRetorno.Mensagem = retBusiness.Mensagem;
                }
            }
            catch (Exception)
            {
                objRetorno.Sucesso = false;
                objRetorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(IdUsuario, IdEmpresa, "txtOcorreuErro");
            }
            return objRetorno;
        }

        /// <summary>
        /// Inserts or updates a uniform size through
        /// TamanhoUniformeBusiness.InsertUpdateTamanhoUniforme, copying all three result members on
        /// success.
        /// </summary>
        public Retorno InsertUpdateTamanhoUniforme(TamanhoUniformeDTO TamanhoUniforme)
        {
            Retorno objRetorno = new Retorno();
            try
            {
                Retorno retBusiness = new TamanhoUniformeBusiness().InsertUpdateTamanhoUniforme(TamanhoUniforme);
                if (retBusiness.Sucesso)
                {
                    objRetorno.Data = retBusiness.Data;
                    objRetorno.Sucesso = retBusiness.Sucesso;
                    objRetorno.Mensagem = retBusiness.Mensagem;
                }
                else
                {
                    objRetorno.Sucesso = retBusiness.Sucesso;
                    objRetorno.Mensagem = retBusiness.Mensagem;
                }
            }
            catch (Exception)
            {
                objRetorno.Sucesso = false;
                // The error lookup again uses 0 for the user, together with the company of the
                // record being saved.
                objRetorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(0, TamanhoUniforme.IdEmpresa, "txtOcorreuErro");
            }
            return objRetorno;
        }
        #endregion

        #region Religiao
        /// <summary>
        /// Searches religions by CampoBusca for the user and company through ReligiaoBusiness.
        /// </summary>
        public Retorno<List<ReligiaoDTO>> SelectReligiao(int IdUsuario, int IdEmpresa, string CampoBusca)
        {
            Retorno<List<ReligiaoDTO>> objRetorno = new Retorno<List<ReligiaoDTO>>();
            try
            {
                Retorno<List<ReligiaoDTO>> retBusiness = new ReligiaoBusiness().SelectReligiao(IdUsuario, IdEmpresa, CampoBusca);
                if (retBusiness.Sucesso)
                {
                    objRetorno.Data = retBusiness.Data;
                }
                else
                {
                    objRetorno.Sucesso = retBusiness.Sucesso;
                    objRetorno.Mensagem = retBusiness.Mensagem;
                }
            }
            catch (Exception)
            {
                objRetorno.Sucesso = false;
                objRetorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(IdUsuario, IdEmpresa, "txtOcorreuErro");
            }
            return objRetorno;
        }

        /// <summary>
        /// Fetches one religion by Id through ReligiaoBusiness, scoped by user and company.
        /// </summary>
        public Retorno<ReligiaoDTO> SelectReligiaoPorId(int Id, int IdUsuario, int IdEmpresa)
        {
            Retorno<ReligiaoDTO> objRetorno = new Retorno<ReligiaoDTO>();
            try
            {
                Retorno<ReligiaoDTO> retBusiness = new ReligiaoBusiness().SelectReligiaoPorId(Id, IdUsuario, IdEmpresa);
                if (retBusiness.Sucesso)
                {
                    objRetorno.Data = retBusiness.Data;
                }
                else
                {
                    objRetorno.Sucesso = retBusiness.Sucesso;
                    objRetorno.Mensagem = retBusiness.Mensagem;
                }
            }
            catch (Exception)
            {
                objRetorno.Sucesso = false;
                objRetorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(IdUsuario, IdEmpresa, "txtOcorreuErro");
            }
            return objRetorno;
        }

        /// <summary>
        /// Returns the religions that ReligiaoBusiness.SelectReligioesAtivas reports for the user's
        /// company. No search text is taken, so this method applies no further filter.
        /// </summary>
        public Retorno<List<ReligiaoDTO>> SelectReligioesAtivas(int IdUsuario, int IdEmpresa)
        {
            Retorno<List<ReligiaoDTO>> objRetorno = new Retorno<List<ReligiaoDTO>>();
            try
            {
                Retorno<List<ReligiaoDTO>> retBusiness = new ReligiaoBusiness().SelectReligioesAtivas(IdUsuario, IdEmpresa);
                if (retBusiness.Sucesso)
                {
                    objRetorno.Data = retBusiness.Data;
                }
                else
                {
                    objRetorno.Sucesso = retBusiness.Sucesso;
                    objRetorno.Mensagem = retBusiness.Mensagem;
                }
            }
            catch (Exception)
            {
                objRetorno.Sucesso = false;
                objRetorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(IdUsuario, IdEmpresa, "txtOcorreuErro");
            }
            return objRetorno;
        }

        /// <summary>
        /// Flips a religion's active state through ReligiaoBusiness.AtivarDesativar, forwarding
        /// Data and the business message on success.
        /// </summary>
        public Retorno AtivarDesativarReligiao(int Id, int IdUsuario, int IdEmpresa)
        {
            Retorno objRetorno = new Retorno();
            try
            {
                Retorno retBusiness = new ReligiaoBusiness().AtivarDesativar(Id, IdUsuario, IdEmpresa);
                if (retBusiness.Sucesso)
                {
                    objRetorno.Data = retBusiness.Data;
                    objRetorno.Mensagem = retBusiness.Mensagem;
                }
                else
                {
                    objRetorno.Sucesso = retBusiness.Sucesso;
                    objRetorno.Mensagem = retBusiness.Mensagem;
                }
            }
            catch (Exception)
            {
                objRetorno.Sucesso = false;
                objRetorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(IdUsuario, IdEmpresa, "txtOcorreuErro");
            }
            return objRetorno;
        }

        /// <summary>
        /// Inserts or updates a religion through ReligiaoBusiness.InsertUpdateReligiao, copying
        /// Data, Sucesso and Mensagem when the save succeeds.
        /// </summary>
        public Retorno InsertUpdateReligiao(ReligiaoDTO Religiao)
        {
            Retorno objRetorno = new Retorno();
            try
            {
                Retorno retBusiness = new ReligiaoBusiness().InsertUpdateReligiao(Religiao);
                if (retBusiness.Sucesso)
                {
                    objRetorno.Data = retBusiness.Data;
                    objRetorno.Sucesso = retBusiness.Sucesso;
                    objRetorno.Mensagem = retBusiness.Mensagem;
                }
                else
                {
                    objRetorno.Sucesso = retBusiness.Sucesso;
                    objRetorno.Mensagem = retBusiness.Mensagem;
                }
            }
            catch (Exception)
            {
                objRetorno.Sucesso = false;
                // Here both the user and the company passed to the dictionary lookup are 0. The
                // error text therefore does not depend on the religion's company, unlike the other
                // saves in this file.
                objRetorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(0, 0, "txtOcorreuErro");
            }
            return objRetorno;
        }
        #endregion

        #region Turma
        /// <summary>
        /// Searches classes by CampoBusca for the user and company. It also passes the IdCliente
        /// array unchanged to TurmaBusiness.SelectTurma, which decides how that array narrows the
        /// result.
        /// </summary>
        public Retorno<List<TurmaDTO>> SelectTurma(int IdUsuario, int IdEmpresa, string CampoBusca, int[] IdCliente)
        {
            Retorno<List<TurmaDTO>> objRetorno = new Retorno<List<TurmaDTO>>();
            try
            {
                Retorno<List<TurmaDTO>> retBusiness = new TurmaBusiness().SelectTurma(IdUsuario, IdEmpresa, CampoBusca, IdCliente);
                if (retBusiness.Sucesso)
                {
                    objRetorno.Data = retBusiness.Data;
                }
                else
                {
                    objRetorno.Sucesso = retBusiness.Sucesso;
                    objRetorno.Mensagem = retBusiness.Mensagem;
                }
            }
            catch (Exception)
            {
                objRetorno.Sucesso = false;
                objRetorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(IdUsuario, IdEmpresa, "txtOcorreuErro");
            }
            return objRetorno;
        }

        /// <summary>
        /// Loads a class by Id as a TurmaDTO, the same element type that SelectTurma returns in its
        /// list.
        /// </summary>
        public Retorno<TurmaDTO> SelectTurmaPorId(int Id, int IdUsuario, int IdEmpresa)
        {
            Retorno<TurmaDTO> objRetorno = new Retorno<TurmaDTO>();
            try
            {
                Retorno<TurmaDTO> retBusiness = new TurmaBusiness().SelectTurmaPorId(Id, IdUsuario, IdEmpresa);
                if (retBusiness.Sucesso)
                {
                    objRetorno.Data = retBusiness.Data;
                }
                else
                {
                    objRetorno.Sucesso = retBusiness.Sucesso;
                    objRetorno.Mensagem = retBusiness.Mensagem;
                }
            }
            catch (Exception)
            {
                objRetorno.Sucesso = false;
                objRetorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(IdUsuario, IdEmpresa, "txtOcorreuErro");
            }
            return objRetorno;
        }

        /// <summary>
        /// Loads a class by Id as a CadastroTurmaDTO. This is the type InsertUpdateTurma accepts,
        /// so the result has the shape that the save takes back.
        /// </summary>
        public Retorno<CadastroTurmaDTO> SelectCadastroTurmaPorId(int Id, int IdUsuario, int IdEmpresa)
        {
            Retorno<CadastroTurmaDTO> objRetorno = new Retorno<CadastroTurmaDTO>();
            try
            {
                Retorno<CadastroTurmaDTO> retBusiness = new TurmaBusiness().SelectCadastroTurmaPorId(Id, IdUsuario, IdEmpresa);
                if (retBusiness.Sucesso)
                {
                    objRetorno.Data = retBusiness.Data;
                }
                else
                {
                    objRetorno.Sucesso = retBusiness.Sucesso;
                    objRetorno.Mensagem = retBusiness.Mensagem;
                }
            }
            catch (Exception)
            {
                objRetorno.Sucesso = false;
                objRetorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(IdUsuario, IdEmpresa, "txtOcorreuErro");
            }
            return objRetorno;
        }

        /// <summary>
        /// Lists a company's classes as CadastroTurmaDTO rather than TurmaDTO. IdEmpresa comes
        /// before IdUsuario and is forwarded in that order.
        /// </summary>
        public Retorno<List<CadastroTurmaDTO>> SelectTurmaPorEmpresa(int IdEmpresa, int IdUsuario)
        {
            Retorno<List<CadastroTurmaDTO>> objRetorno = new Retorno<List<CadastroTurmaDTO>>();
            try
            {
                Retorno<List<CadastroTurmaDTO>> retBusiness = new TurmaBusiness().SelectTurmaPorEmpresa(IdEmpresa, IdUsuario);
                if (retBusiness.Sucesso)
                {
                    objRetorno.Data = retBusiness.Data;
                }
                else
                {
                    objRetorno.Sucesso = retBusiness.Sucesso;
                    objRetorno.Mensagem = retBusiness.Mensagem;
                }
            }
            catch (Exception)
            {
                objRetorno.Sucesso = false;
                objRetorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(IdUsuario, IdEmpresa, "txtOcorreuErro");
            }
            return objRetorno;
        }

        /// <summary>
        /// Lists a company's classes for a single IdCliente, which is a plain int here unlike the
        /// array that SelectTurma takes. The three ids go to TurmaBusiness in the same order they
        /// arrive.
        /// </summary>
        public Retorno<List<CadastroTurmaDTO>> SelectTurmaPorClienteEmpresa(int IdEmpresa, int IdUsuario, int IdCliente)
        {
            Retorno<List<CadastroTurmaDTO>> objRetorno = new Retorno<List<CadastroTurmaDTO>>();
            try
            {
                Retorno<List<CadastroTurmaDTO>> retBusiness = new TurmaBusiness().SelectTurmaPorClienteEmpresa(IdEmpresa, IdUsuario, IdCliente);
                if (retBusiness.Sucesso)
                {
                    objRetorno.Data = retBusiness.Data;
                }
                else
                {
                    objRetorno.Sucesso = retBusiness.Sucesso;
                    objRetorno.Mensagem = retBusiness.Mensagem;
                }
            }
            catch (Exception)
            {
                objRetorno.Sucesso = false;
                objRetorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(IdUsuario, IdEmpresa, "txtOcorreuErro");
            }
            return objRetorno;
        }

        /// <summary>
        /// Toggles a class's active state through TurmaBusiness.AtivarDesativar. The business
        /// message is returned whether the toggle succeeds or fails.
        /// </summary>
        public Retorno AtivarDesativarTurma(int Id, int IdUsuario, int IdEmpresa)
        {
            Retorno objRetorno = new Retorno();
            try
            {
                Retorno retBusiness = new TurmaBusiness().AtivarDesativar(Id, IdUsuario, IdEmpresa);
                if (retBusiness.Sucesso)
                {
                    objRetorno.Data = retBusiness.Data;
                    objRetorno.Mensagem = retBusiness.Mensagem;
                }
                else
                {
                    objRetorno.Sucesso = retBusiness.Sucesso;
                    objRetorno.Mensagem = retBusiness.Mensagem;
                }
            }
            catch (Exception)
            {
                objRetorno.Sucesso = false;
                objRetorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(IdUsuario, IdEmpresa, "txtOcorreuErro");
            }
            return objRetorno;
        }

        /// <summary>
        /// Saves a class from a CadastroTurmaDTO through TurmaBusiness.InsertUpdateTurma, copying
        /// Data, Sucesso and Mensagem on success.
        /// </summary>
        public Retorno InsertUpdateTurma(CadastroTurmaDTO Turma)
        {
            Retorno objRetorno = new Retorno();
            try
            {
                Retorno retBusiness = new TurmaBusiness().InsertUpdateTurma(Turma);
                if (retBusiness.Sucesso)
                {
                    objRetorno.Data = retBusiness.Data;
                    objRetorno.Sucesso = retBusiness.Sucesso;
                    objRetorno.Mensagem = retBusiness.Mensagem;
                }
                else
                {
                    objRetorno.Sucesso = retBusiness.Sucesso;
                    objRetorno.Mensagem = retBusiness.Mensagem;
                }
            }
            catch (Exception)
            {
                objRetorno.Sucesso = false;
                // The translated error text is keyed by user 0 and the class's IdEmpresa, because
                // this method takes no user id.
                objRetorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(0, Turma.IdEmpresa, "txtOcorreuErro");
            }
            return objRetorno;
        }
        #endregion

        #region CategoriaTurma
        /// <summary>
        /// Lists a company's class categories through CategoriaTurmaBusiness. The region has read
        /// methods only, with no save or toggle for categories in this class.
        /// </summary>
        public Retorno<List<CategoriaTurmaDTO>> SelectCategoriaTurmaPorEmpresa(int IdEmpresa, int IdUsuario)
        {
            Retorno<List<CategoriaTurmaDTO>> objRetorno = new Retorno<List<CategoriaTurmaDTO>>();
            try
            {
                Retorno<List<CategoriaTurmaDTO>> retBusiness = new CategoriaTurmaBusiness().SelectCategoriaTurmaPorEmpresa(IdEmpresa, IdUsuario);
                if (retBusiness.Sucesso)
                {
                    objRetorno.Data = retBusiness.Data;
                }
                else
                {
                    objRetorno.Sucesso = retBusiness.Sucesso;
                    objRetorno.Mensagem = retBusiness.Mensagem;
                }
            }
            catch (Exception)
            {
                objRetorno.Sucesso = false;
                objRetorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(IdUsuario, IdEmpresa, "txtOcorreuErro");
            }
            return objRetorno;
        }

        /// <summary>
        /// Lists the class categories that CategoriaTurmaBusiness returns for IdTurma within the
        /// company. IdEmpresa and IdUsuario come first, followed by the class id.
        /// </summary>
        public Retorno<List<CategoriaTurmaDTO>> SelectCategoriaTurmaPorTurma(int IdEmpresa, int IdUsuario, int IdTurma)
        {
            Retorno<List<CategoriaTurmaDTO>> objRetorno = new Retorno<List<CategoriaTurmaDTO>>();
            try
            {
                Retorno<List<CategoriaTurmaDTO>> retBusiness = new CategoriaTurmaBusiness().SelectCategoriaTurmaPorTurma(IdEmpresa, IdUsuario, IdTurma);
                if (retBusiness.Sucesso)
                {
                    objRetorno.Data = retBusiness.Data;
                }
                else
                {
                    objRetorno.Sucesso = retBusiness.Sucesso;
                    objRetorno.Mensagem = retBusiness.Mensagem;
                }
            }
            catch (Exception)
            {
                objRetorno.Sucesso = false;
                objRetorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(IdUsuario, IdEmpresa, "txtOcorreuErro");
            }
            return objRetorno;
        }

        /// <summary>
        /// Loads one class category by Id. Business failures and exceptions are repackaged in the
        /// same way as in every other method here.
        /// </summary>
        public Retorno<CategoriaTurmaDTO> SelectCategoriaTurmaPorId(int Id, int IdUsuario, int IdEmpresa)
        {
            Retorno<CategoriaTurmaDTO> objRetorno = new Retorno<CategoriaTurmaDTO>();
            try
            {
                Retorno<CategoriaTurmaDTO> retBusiness = new CategoriaTurmaBusiness().SelectCategoriaTurmaPorId(Id, IdUsuario, IdEmpresa);
                if (retBusiness.Sucesso)
                {
                    objRetorno.Data = retBusiness.Data;
                }
                else
                {
                    objRetorno.Sucesso = retBusiness.Sucesso;
                    objRetorno.Mensagem = retBusiness.Mensagem;
                }
            }
            catch (Exception)
            {
                objRetorno.Sucesso = false;
                objRetorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(IdUsuario, IdEmpresa, "txtOcorreuErro");
            }
            return objRetorno;
        }
        #endregion
    }
}
