/*
 * Stores one company location from a DTO. CargaDalvifenEmpresaLocalidade maps the DTO with
 * InsertEntidade, hands the entity to the repository's Save within a fresh Context, and returns a
 * Retorno whose Sucesso is false when Save returns null or an exception is thrown. In both failure
 * cases Mensagem carries the DTO as JSON; the exception path also includes ex.Message.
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
    public class DalvifenEmpresaLocalidadeBusiness : BaseBusiness<DalvifenEmpresaLocalidadeDTO>
    {
        /// <summary>
        /// Repository kept for the object's lifetime; every load call opens its own Context for it.
        /// </summary>
        private readonly DalvifenEmpresaLocalidadeRepositorio _DalvifenEmpresaLocalidade;

        public DalvifenEmpresaLocalidadeBusiness()
        {
            _DalvifenEmpresaLocalidade = new DalvifenEmpresaLocalidadeRepositorio();
        }

        public Retorno CargaDalvifenEmpresaLocalidade(DalvifenEmpresaLocalidadeDTO dalvifenEmpresaLocalidade)
        {
            Retorno retorno = new Retorno();

            try
            {
                using (Context context = new Context())
                {
                    // The conversion inside InsertEntidade runs as the argument is evaluated, so a
                    // bad cep fails here and is caught below.
                    if (_DalvifenEmpresaLocalidade.Save(
                        context,
                        InsertEntidade(dalvifenEmpresaLocalidade)) == null)
                    {
                        retorno.Sucesso = false;
                        retorno.Mensagem = "CargaDalvifenEmpresaLocalidade - " + new JavaScriptSerializer().Serialize(dalvifenEmpresaLocalidade);
                    }
                }
            }
            catch (Exception ex)
            {
                retorno.Sucesso = false;
                // The message here carries the prefix "CargaUsuario", not the method's own name,
                // followed by the exception text and the JSON input.
                retorno.Mensagem = "CargaUsuario - Message: " + ex.Message + " - " + new JavaScriptSerializer().Serialize(dalvifenEmpresaLocalidade);
            }

            return retorno;
        }

        /// <summary>
        /// Copies all fields directly except cep, which passes through Convert.ToInt32. If cep
        /// arrives as text, "01310100" becomes 1310100, so leading zeros are not kept. A null gives
        /// 0, and a non-numeric value throws.
        /// </summary>
        private DalvifenEmpresaLocalidade InsertEntidade(DalvifenEmpresaLocalidadeDTO dalvifenEmpresaLocalidade)
        {
            DalvifenEmpresaLocalidade entidade = new DalvifenEmpresaLocalidade
            {
                idescola = dalvifenEmpresaLocalidade.idescola,
                bairro = dalvifenEmpresaLocalidade.bairro,
                telefone = dalvifenEmpresaLocalidade.telefone,
                localidade = dalvifenEmpresaLocalidade.localidade,
                localidadeativa = dalvifenEmpresaLocalidade.localidadeativa,
                endereco = dalvifenEmpresaLocalidade.endereco,
                idlocalidade = dalvifenEmpresaLocalidade.idlocalidade,
                hashlocalidade = dalvifenEmpresaLocalidade.hashlocalidade,
                cep = Convert.ToInt32(dalvifenEmpresaLocalidade.cep)
            };

            return entidade;
        }
    }
}
