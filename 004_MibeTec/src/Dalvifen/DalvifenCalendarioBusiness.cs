/*
 * Saves one calendar record. CargaDalvifenCalendario copies the incoming DTO into a new entity
 * through InsertEntidade and hands it to the repository inside a Context that it opens and
 * disposes itself. No exception leaves the method: a null save result or any thrown exception
 * becomes a failed Retorno whose message carries the whole DTO serialized as JSON.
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
    public class DalvifenCalendarioBusiness : BaseBusiness<DalvifenCalendarioDTO>
    {
        private readonly DalvifenCalendarioRepositorio _dalvifenCalendarioRepositorio;

        public DalvifenCalendarioBusiness()
        {
            _dalvifenCalendarioRepositorio = new DalvifenCalendarioRepositorio();
        }

        public Retorno CargaDalvifenCalendario(DalvifenCalendarioDTO DalvifenCalendario)
        {
            var retorno = new Retorno();
            try
            {
                using (var context = new Context())
                {
                    // Save returning null counts as failure. A non-null result leaves the Retorno
                    // untouched, so success relies on its default state.
                    var cargaRetorno = _dalvifenCalendarioRepositorio.Save(context, InsertEntidade(DalvifenCalendario));

                    if (cargaRetorno == null)
                    {
                        retorno.Sucesso = false;
                        retorno.Mensagem = "CargaCalendario - " + new JavaScriptSerializer().Serialize(DalvifenCalendario);
                    }
                }
            }
            catch (Exception ex)
            {
                retorno.Sucesso = false;
                // The exception message comes before the JSON of the input, so the returned
                // message shows both the error and the payload that caused it.
                retorno.Mensagem = "CargaUsuario - Message: " + ex.Message + " - " + new JavaScriptSerializer().Serialize(DalvifenCalendario);
            };
            return retorno;
        }

        private DalvifenCalendario InsertEntidade(DalvifenCalendarioDTO dalvifenCalendario)
        {
            // Copies the seven fields one to one; nothing here is validated or given a default.
            DalvifenCalendario entidade = new DalvifenCalendario
            {
                turmanome = dalvifenCalendario.turmanome,
                idaulamontada = dalvifenCalendario.idaulamontada,
                idturma = dalvifenCalendario.idturma,
                horario = dalvifenCalendario.horario,
                localidade = dalvifenCalendario.localidade,
                categoria = dalvifenCalendario.categoria,
                dia = dalvifenCalendario.dia
            };

            return entidade;
        }
    }
}
