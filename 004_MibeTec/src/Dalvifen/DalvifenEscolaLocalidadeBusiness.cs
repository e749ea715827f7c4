/*
 * Records which location belongs to which school, one DTO at a time. CargaDalvifenEscolaLocalidade
 * turns the DTO into an entity with InsertEntidade, saves it through the repository within its own
 * Context, and returns a Retorno. When Save returns null or an exception occurs, Sucesso is set to
 * false and the DTO, serialized to JSON, goes into Mensagem.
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
    public class DalvifenEscolaLocalidadeBusiness : BaseBusiness<DalvifenEscolaLocalidadeDTO>
    {
        /// <summary>
        /// Created in the constructor and used by every load call on this instance.
        /// </summary>
        private readonly DalvifenEscolaLocalidadeRepositorio _dalvifenEscolaLocalidadeRepositorio;

        public DalvifenEscolaLocalidadeBusiness()
        {
            _dalvifenEscolaLocalidadeRepositorio = new DalvifenEscolaLocalidadeRepositorio();
        }

        /// <summary>
        /// Each call is independent: one DTO, one Context, one save, one Retorno, with no state
        /// carried from one call to the next.
        /// </summary>
        public Retorno CargaDalvifenEscolaLocalidade(DalvifenEscolaLocalidadeDTO dalvifenEscolaLocalidade)
        {
            Retorno retorno = new Retorno();

            try
            {
                using (Context context = new Context())
                {
                    if (_dalvifenEscolaLocalidadeRepositorio.Save(
                        context,
                        InsertEntidade(dalvifenEscolaLocalidade)) == null)
                    {
                        retorno.Sucesso = false;
                        retorno.Mensagem = "CargaDalvifenEscolaLocalidade - " + new JavaScriptSerializer().Serialize(dalvifenEscolaLocalidade);
                    }
                }
            }
            catch (Exception ex)
            {
                retorno.Sucesso = false;
                // Mensagem receives the exception text plus the serialized input, so a caller
                // loading many rows can log exactly which one failed.
                retorno.Mensagem = "CargaDalvifenEscolaLocalidade - Message: " + ex.Message + " - " + new JavaScriptSerializer().Serialize(dalvifenEscolaLocalidade);
            }

            return retorno;
        }

        /// <summary>
        /// Copies idescola, localidade, idlocalidade and hashlocalidade as they are, with no
        /// conversion.
        /// </summary>
        private DalvifenEscolaLocalidade InsertEntidade(DalvifenEscolaLocalidadeDTO dalvifenEscolaLocalidade)
        {
            DalvifenEscolaLocalidade entidade = new DalvifenEscolaLocalidade
            {
                idescola = dalvifenEscolaLocalidade.idescola,
                localidade = dalvifenEscolaLocalidade.localidade,
                idlocalidade = dalvifenEscolaLocalidade.idlocalidade,
                hashlocalidade = dalvifenEscolaLocalidade.hashlocalidade
            };

            return entidade;
        }
    }
}
