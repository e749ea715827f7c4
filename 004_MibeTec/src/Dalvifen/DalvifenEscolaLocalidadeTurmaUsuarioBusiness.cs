/*
 * Stores one link between a user and a school class from a DTO.
 * CargaDalvifenEscolaLocalidadeTurmaUsuario maps the DTO with InsertEntidade, saves the entity
 * through the repository in its own Context, and returns a Retorno. The mapping turns the textual
 * idusuario into an int, with an empty or missing value becoming 0. A null from Save, or any
 * exception including a bad idusuario, sets Sucesso to false, and Mensagem then holds the
 * serialized DTO.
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
    public class DalvifenEscolaLocalidadeTurmaUsuarioBusiness : BaseBusiness<DalvifenEscolaLocalidadeTurmaUsuarioDTO>
    {
        /// <summary>
        /// One repository per business instance, reused across calls.
        /// </summary>
        private readonly DalvifenEscolaLocalidadeTurmaUsuarioRepositorio _dalvifenEscolaLocalidadeTurmaUsuarioRepositorio;

        public DalvifenEscolaLocalidadeTurmaUsuarioBusiness()
        {
            _dalvifenEscolaLocalidadeTurmaUsuarioRepositorio = new DalvifenEscolaLocalidadeTurmaUsuarioRepositorio();
        }

        /// <summary>
        /// Never throws; a conversion error in idusuario is caught and reported with ex.Message and
        /// the input JSON.
        /// </summary>
        public Retorno CargaDalvifenEscolaLocalidadeTurmaUsuario(DalvifenEscolaLocalidadeTurmaUsuarioDTO dalvifenEscolaLocalidadeTurmaUsuario)
        {
            Retorno retorno = new Retorno();

            try
            {
                using (Context context = new Context())
                {
                    // A null return from Save is treated as a failure even though no exception
                    // occurred.
                    if (_dalvifenEscolaLocalidadeTurmaUsuarioRepositorio.Save(
                        context,
                        InsertEntidade(dalvifenEscolaLocalidadeTurmaUsuario)) == null)
                    {
                        retorno.Sucesso = false;
                        retorno.Mensagem = "CargaDalvifenEscolaLocalidadeTurmaUsuario - " + new JavaScriptSerializer().Serialize(dalvifenEscolaLocalidadeTurmaUsuario);
                    }
                }
            }
            catch (Exception ex)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "CargaDalvifenEscolaLocalidadeTurmaUsuario - Message: " + ex.Message + " - " + new JavaScriptSerializer().Serialize(dalvifenEscolaLocalidadeTurmaUsuario);
            }

            return retorno;
        }

        /// <summary>
        /// idusuario is a string on the DTO. Null or "" becomes 0, "42" becomes 42, and text such
        /// as "abc" makes Convert.ToInt32 throw FormatException. All other fields are copied
        /// unchanged.
        /// </summary>
        private DalvifenEscolaLocalidadeTurmaUsuario InsertEntidade(DalvifenEscolaLocalidadeTurmaUsuarioDTO dalvifenEscolaLocalidadeTurmaUsuario)
        {
            DalvifenEscolaLocalidadeTurmaUsuario entidade = new DalvifenEscolaLocalidadeTurmaUsuario
            {
                idescola = dalvifenEscolaLocalidadeTurmaUsuario.idescola,
                idturma = dalvifenEscolaLocalidadeTurmaUsuario.idturma,
                usuarioativo = dalvifenEscolaLocalidadeTurmaUsuario.usuarioativo,
                idusuario = string.IsNullOrEmpty(dalvifenEscolaLocalidadeTurmaUsuario.idusuario) ? 0 : Convert.ToInt32(dalvifenEscolaLocalidadeTurmaUsuario.idusuario),
                login = dalvifenEscolaLocalidadeTurmaUsuario.login,
                hashusuario = dalvifenEscolaLocalidadeTurmaUsuario.hashusuario,
                nome = dalvifenEscolaLocalidadeTurmaUsuario.nome
            };

            return entidade;
        }
    }
}
