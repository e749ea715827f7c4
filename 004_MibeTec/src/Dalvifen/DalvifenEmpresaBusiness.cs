/*
 * Persists one company record received as a DTO. CargaDalvifenEmpresa builds the entity with
 * InsertEntidade, saves it through the repository inside a short-lived Context, and returns a
 * Retorno. A null from Save or a thrown exception sets Sucesso to false and writes the serialized
 * DTO to Mensagem.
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
    public class DalvifenEmpresaBusiness : BaseBusiness<DalvifenEmpresaDTO>
    {
        /// <summary>
        /// One repository instance per business object; the Context it works with is supplied fresh
        /// on every call.
        /// </summary>
        private readonly DalvifenEmpresaRepositorio _dalvifenEmpresaRepositorio;

        public DalvifenEmpresaBusiness()
        {
            _dalvifenEmpresaRepositorio = new DalvifenEmpresaRepositorio();
        }

        public Retorno CargaDalvifenEmpresa(DalvifenEmpresaDTO dalvifenEmpresa)
        {
            Retorno retorno = new Retorno();

            try
            {
                using (Context context = new Context())
                {
                    // The Context is opened only for this single save and is disposed when the
                    // using block ends, even if Save throws.
                    if (_dalvifenEmpresaRepositorio.Save(
                        context,
                        InsertEntidade(dalvifenEmpresa)) == null)
                    {
                        retorno.Sucesso = false;
                        retorno.Mensagem = "CargaDalvifenEmpresa - " + new JavaScriptSerializer().Serialize(dalvifenEmpresa);
                    }
                }
            }
            catch (Exception ex)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "CargaDalvifenEmpresa - Message: " + ex.Message + " - " + new JavaScriptSerializer().Serialize(dalvifenEmpresa);
            }

            return retorno;
        }

        /// <summary>
        /// Copies just five fields (escola, uf, hashescola, idescola, cidade) with no conversion.
        /// </summary>
        private DalvifenEmpresa InsertEntidade(DalvifenEmpresaDTO dalvifenEmpresa)
        {
            DalvifenEmpresa entidade = new DalvifenEmpresa
            {
                escola = dalvifenEmpresa.escola,
                uf = dalvifenEmpresa.uf,
                hashescola = dalvifenEmpresa.hashescola,
                idescola = dalvifenEmpresa.idescola,
                cidade = dalvifenEmpresa.cidade
            };

            return entidade;
        }
    }
}
