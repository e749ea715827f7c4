/*
 * Inserts one representative record: InsertEntidade copies codRep, nomRep, cgcCpf and six more
 * fields from the DTO into a load entity, which the repository saves inside a Context created for
 * this call. The result is wrapped in a Retorno. A null save or any exception sets Sucesso to
 * false and puts the method name plus the DTO as JSON in Mensagem.
 */
using MibeTec.Base;
using QualeMex.Integracao.Brasabex.Cargas;
using WellaNix.Integracao.Brasabex;
using ZenraVel.Retornos;
using BelreVik.Integracao.Brasabex;
using SydeRo;
using System;
using System.Web.Script.Serialization;

namespace MibeTec.Integracao.Brasabex
{
    public class UsuarioBrasabexSapiensBusiness : BaseBusiness<UsuarioBrasabexSapiensDTO>
    {
        private readonly UsuarioBrasabexSapiensRepositorio _usuarioBrasabexSapiensRepositorio;

        public UsuarioBrasabexSapiensBusiness()
            {
                _usuarioBrasabexSapiensRepositorio = new UsuarioBrasabexSapiensRepositorio();
            }

        public Retorno InsertUsuarioBrasabexSapiens(UsuarioBrasabexSapiensDTO Usuario)
        {
            Retorno retorno = new Retorno();
            try
                {
                using (var contexto = new Context())
                    {
                    var UsuarioGravado = _usuarioBrasabexSapiensRepositorio.Save(contexto, InsertEntidade(Usuario));
                    if (UsuarioGravado == null)
                        {
                        retorno.Sucesso = false;
                        // The message embeds the whole DTO as JSON, so its length grows with the
                        // record's content.
                        retorno.Mensagem = $"InsertUsuarioBrasabexSapiens - Usuario não incluido - " + new JavaScriptSerializer().Serialize(Usuario);
                        }
                    }
                }
            catch (Exception ex)
                {
                retorno.Sucesso = false;
                retorno.Mensagem = $"InsertUsuarioBrasabexSapiens - Message: " + ex.Message + " - " + new JavaScriptSerializer().Serialize(Usuario);
                }
            return retorno;
        }

        /// <summary>
        /// Nine fields are copied one to one with no trimming or validation, so null strings pass
        /// through to Save.
        /// </summary>
        private CargaUsuarioBrasabexSapiens InsertEntidade(UsuarioBrasabexSapiensDTO Usuario)
            {
            CargaUsuarioBrasabexSapiens rep = new CargaUsuarioBrasabexSapiens();

            rep.codRep = Usuario.codRep;
            rep.nomRep = Usuario.nomRep;
            rep.cgcCpf = Usuario.cgcCpf;
            rep.endRep = Usuario.endRep;
            rep.cplEnd = Usuario.cplEnd;
            rep.cepRep = Usuario.cepRep;
            rep.baiRep = Usuario.baiRep;
            rep.cidRep = Usuario.cidRep;
            rep.sigUfs = Usuario.sigUfs;

            return rep;
            }
        }
    }
