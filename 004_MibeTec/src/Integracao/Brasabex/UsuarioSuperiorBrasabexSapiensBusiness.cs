/*
 * Stores one representative-to-superior pair: codRep and repSup are copied from the DTO into a
 * load entity and saved by the repository within a per-call Context. Nothing is thrown to the
 * caller. A null save result or any exception marks the Retorno as failed, with the method name
 * and the DTO in JSON; success leaves it as constructed.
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
    public class UsuarioSuperiorBrasabexSapiensBusiness : BaseBusiness<UsuarioSuperiorBrasabexSapiensDTO>
    {
        private readonly UsuarioSuperiorBrasabexSapiensRepositorio _usuarioSuperiorBrasabexSapiensRepositorio;

        public UsuarioSuperiorBrasabexSapiensBusiness()
            {
                _usuarioSuperiorBrasabexSapiensRepositorio = new UsuarioSuperiorBrasabexSapiensRepositorio();
            }

        public Retorno InsertUsuarioSuperiorBrasabexSapiens(UsuarioSuperiorBrasabexSapiensDTO UsuarioSuperior)
        {
            Retorno retorno = new Retorno();
            try
                {
                using (var contexto = new Context())
                    {
                    // There is no check that codRep and repSup differ or that either is set; the
                    // values go to Save as given.
                    var UsuarioSuperiorGravado = _usuarioSuperiorBrasabexSapiensRepositorio.Save(contexto, InsertEntidade(UsuarioSuperior));
                    if (UsuarioSuperiorGravado == null)
                        {
                        retorno.Sucesso = false;
                        retorno.Mensagem = $"InsertUsuarioSuperiorBrasabexSapiens - UsuarioSuperior não incluido - " + new JavaScriptSerializer().Serialize(UsuarioSuperior);
                        }
                    }
                }
            catch (Exception ex)
                {
                retorno.Sucesso = false;
                retorno.Mensagem = $"InsertUsuarioSuperiorBrasabexSapiens - Message: " + ex.Message + " - " + new JavaScriptSerializer().Serialize(UsuarioSuperior);
                }
            // A failed insert returns normally, so callers must read Sucesso and Mensagem to
            // detect it.
            return retorno;
        }

        private CargaUsuarioSuperiorBrasabexSapiens InsertEntidade(UsuarioSuperiorBrasabexSapiensDTO UsuarioSuperior)
            {
            CargaUsuarioSuperiorBrasabexSapiens rep = new CargaUsuarioSuperiorBrasabexSapiens();

            rep.codRep = UsuarioSuperior.codRep;
            rep.repSup = UsuarioSuperior.repSup;

            return rep;
            }
        }
    }
