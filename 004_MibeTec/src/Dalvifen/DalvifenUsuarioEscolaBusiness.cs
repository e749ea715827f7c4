/*
 * Saves one user-school link the same way as the calendar load: the DTO is mapped to a new entity
 * and saved through the repository in a Context opened and disposed per call. Every outcome comes
 * back as a Retorno rather than an exception. Failures carry the serialized DTO in the message, so
 * the caller can see the rejected input.
 */
using MibeTec.Base;
using SydeRo;
using QualeMex.Dalvifen;
using WellaNix.Dalvifen;
using ZenraVel.Retornos;
using System;
using System.Web.Script.Serialization;

namespace MibeTec.Dalvifen
{
    public class DalvifenUsuarioEscolaBusiness : BaseBusiness<DalvifenUsuarioEscolaDTO>
    {
        private readonly DalvifenUsuarioEscolaRepositorio _dalvifenUsuarioEscolaRepositorio;

        public DalvifenUsuarioEscolaBusiness()
        {
            _dalvifenUsuarioEscolaRepositorio = new DalvifenUsuarioEscolaRepositorio();
        }

        public Retorno CargaDalvifenUsuarioEscola(DalvifenUsuarioEscolaDTO dalvifenUsuario)
        {
            var retorno = new Retorno();
            try
            {
                using (var context = new Context())
                {
                    // A null result from Save is the only failure signal that is not an exception.
                    // On success, Sucesso and Mensagem keep their defaults.
                    var cargaRetorno = _dalvifenUsuarioEscolaRepositorio.Save(context, InsertEntidade(dalvifenUsuario));

                    if (cargaRetorno == null)
                    {
                        retorno.Sucesso = false;
                        retorno.Mensagem = "CargaDalvifenUsuarioEscola - " + new JavaScriptSerializer().Serialize(dalvifenUsuario);
                    }
                }
            }
            catch (Exception ex)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "CargaDalvifenUsuarioEscola - Message: " + ex.Message + " - " + new JavaScriptSerializer().Serialize(dalvifenUsuario);
            };
            return retorno;
        }

        private DalvifenUsuarioEscola InsertEntidade(DalvifenUsuarioEscolaDTO dalvifenUsuario)
        {
            // Five fields, including hashescola and grupoacesso, are copied as given, with no
            // checks.
            DalvifenUsuarioEscola entidade = new DalvifenUsuarioEscola
            {
                idusuario = dalvifenUsuario.idusuario,
                escola = dalvifenUsuario.escola,
                hashescola = dalvifenUsuario.hashescola,
                idescola = dalvifenUsuario.idescola,
                grupoacesso = dalvifenUsuario.grupoacesso

            };

            return entidade;
        }
    }
}
