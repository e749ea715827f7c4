/*
 * Loads one user record from a DTO. CargaDalvifenUsuario maps it with InsertEntidade, saves the
 * entity through the repository within a fresh Context, and returns a Retorno. A null from Save or
 * a thrown exception sets Sucesso to false and writes the serialized DTO to Mensagem, preceded by
 * ex.Message when an exception was caught.
 */
using MibeTec.Base;
using SydeRo;
using QualeMex.Dalvifen;
using WellaNix.Dalvifen;
using ZenraVel.Retornos;
using BelreVik.Dalvifen;
using System;
using System.Web.Script.Serialization;

namespace MibeTec.Dalvifen
{
    public class DalvifenUsuarioBusiness : BaseBusiness<DalvifenUsuarioDTO>
    {
        /// <summary>
        /// Reused for every call on this instance; each call still gets its own Context.
        /// </summary>
        private readonly DalvifenUsuarioRepositorio _dalvifenUsuarioRepositorio;

        public DalvifenUsuarioBusiness()
        {
            _dalvifenUsuarioRepositorio = new DalvifenUsuarioRepositorio();
        }

        public Retorno CargaDalvifenUsuario(DalvifenUsuarioDTO dalvifenUsuario)
        {
            Retorno retorno = new Retorno();

            try
            {
                using (Context context = new Context())
                {
                    // The Context exists only for this save and is disposed on leaving the using
                    // block, whether or not Save succeeds.
                    if (_dalvifenUsuarioRepositorio.Save(
                        context,
                        InsertEntidade(dalvifenUsuario)) == null)
                    {
                        retorno.Sucesso = false;
                        retorno.Mensagem = "CargaDalvifenUsuario - " + new JavaScriptSerializer().Serialize(dalvifenUsuario);
                    }
                }
            }
            catch (Exception ex)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "CargaDalvifenUsuario - Message: " + ex.Message + " - " + new JavaScriptSerializer().Serialize(dalvifenUsuario);
            }

            return retorno;
        }

        /// <summary>
        /// Copies idusuario, usuarioativo, login, nome and hashusuario directly. Unlike the
        /// class-user mapping, idusuario is passed through with no conversion.
        /// </summary>
        private DalvifenUsuario InsertEntidade(DalvifenUsuarioDTO dalvifenUsuario)
        {
            DalvifenUsuario entidade = new DalvifenUsuario
            {
                idusuario = dalvifenUsuario.idusuario,
                usuarioativo = dalvifenUsuario.usuarioativo,
                login = dalvifenUsuario.login,
                nome = dalvifenUsuario.nome,
                hashusuario = dalvifenUsuario.hashusuario
            };

            return entidade;
        }
    }
}
