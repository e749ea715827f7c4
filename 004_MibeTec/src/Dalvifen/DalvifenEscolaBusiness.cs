/*
 * Loads one school record from a DTO. CargaDalvifenEscola maps it with InsertEntidade, saves it
 * with the repository inside a newly opened Context, and returns a Retorno. A null from Save or
 * any exception sets Sucesso to false, and Mensagem then holds the serialized DTO, preceded by
 * ex.Message on the exception path.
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
    public class DalvifenEscolaBusiness : BaseBusiness<DalvifenEscolaDTO>
    {
        /// <summary>
        /// Reused across calls; no Context is held here between calls.
        /// </summary>
        private readonly DalvifenEscolaRepositorio _dalvifenEscolaRepositorio;

        public DalvifenEscolaBusiness()
        {
            _dalvifenEscolaRepositorio = new DalvifenEscolaRepositorio();
        }

        public Retorno CargaDalvifenEscola(DalvifenEscolaDTO dalvifenEscola)
        {
            Retorno retorno = new Retorno();

            try
            {
                using (Context context = new Context())
                {
                    // Only a null result is treated as failure; the saved entity itself is not
                    // returned to the caller.
                    if (_dalvifenEscolaRepositorio.Save(
                        context,
                        InsertEntidade(dalvifenEscola)) == null)
                    {
                        retorno.Sucesso = false;
                        retorno.Mensagem = "CargaDalvifenEscola - " + new JavaScriptSerializer().Serialize(dalvifenEscola);
                    }
                }
            }
            catch (Exception ex)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "CargaDalvifenEscola - Message: " + ex.Message + " - " + new JavaScriptSerializer().Serialize(dalvifenEscola);
            }

            return retorno;
        }

        /// <summary>
        /// Three-field copy (escola, hashescola, idescola) with no conversion, so no input value
        /// can make this step throw.
        /// </summary>
        private DalvifenEscola InsertEntidade(DalvifenEscolaDTO dalvifenEscola)
        {
            DalvifenEscola entidade = new DalvifenEscola
            {
                escola = dalvifenEscola.escola,
                hashescola = dalvifenEscola.hashescola,
                idescola = dalvifenEscola.idescola
            };

            return entidade;
        }
    }
}
