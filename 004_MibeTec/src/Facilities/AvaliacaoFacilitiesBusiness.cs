/*
 * Turns an incoming evaluation DTO into a new entity and saves it through the repository, using a
 * Context the caller owns. The result comes back in a Retorno<int> holding either the new row's Id
 * or a failure message. InsertAvaliacaoFacilities drives the flow and InsertEntidade does the
 * field mapping. The caller decides when the context's work is committed or disposed.
 */
using MibeTec.Base;
using MibeTec.Erros;
using SydeRo;
using QualeMex.Facilities;
using WellaNix.Facilities;
using ZenraVel.Retornos;
using BelreVik.Facilities;
using System;
using System.Data.Entity;
using System.Globalization;

namespace MibeTec.Facilities
{
    public class AvaliacaoFacilitiesBusiness : BaseBusiness<AvaliacaoFacilitiesDTO>
    {
        private readonly AvaliacaoFacilitiesRepositorio _avaliacaoFacilitiesRepositorio;

        public AvaliacaoFacilitiesBusiness()
        {
            _avaliacaoFacilitiesRepositorio = new AvaliacaoFacilitiesRepositorio();
        }

        #region Insert
        public Retorno<int> InsertAvaliacaoFacilities(Context context, AvaliacaoFacilitiesDTO AvaliacaoFacilities)
        {
            var retorno = new Retorno<int>();

            try
            {
                // The entity is built before Save runs, so a date conversion error in
                // InsertEntidade lands in the same catch as a save error.
                AvaliacaoFacilities AvaliacaoFacilitiesEntidade = _avaliacaoFacilitiesRepositorio.Save(context, InsertEntidade(AvaliacaoFacilities));

                if (AvaliacaoFacilitiesEntidade != null)
                {
                    retorno.Data = AvaliacaoFacilitiesEntidade.Id;
                }
                else
                {
                    // A null from Save and a thrown exception give the caller the same message;
                    // the exception itself is neither logged nor rethrown.
                    retorno.Sucesso = false;
                    retorno.Mensagem = "Ocorreu um erro ao salvar a avaliação";
                }
            }
            catch (Exception ex)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao salvar a avaliação";
            }

            return retorno;
        }

        private AvaliacaoFacilities InsertEntidade(AvaliacaoFacilitiesDTO avaliacaoFacilities)
        {
            // Every mapped row starts with Ativo true. The sent and performed dates are converted
            // with pt-BR date conventions, which read day before month when the source is text.
            // For DataInclusao, Convert.ToDateTime on a DateTime returns it unchanged, so it is
            // the local current time.
            var avaliacaoFacilitiesEntidade = new AvaliacaoFacilities
            {
                
                IdDiretoria = avaliacaoFacilities.IdDiretoria,
                IdRegional = avaliacaoFacilities.IdRegional,
                IdFilial = avaliacaoFacilities.IdFilial,
                IdUsuario = avaliacaoFacilities.IdUsuario,
                IdCargo = avaliacaoFacilities.IdCargo,
                IdLocalFacilities = avaliacaoFacilities.IdLocalFacilities,
                IdTipoFuncionalidade = avaliacaoFacilities.IdTipoFuncionalidade,
                Bateria = avaliacaoFacilities.Bateria,
                Rede = avaliacaoFacilities.Rede,
                GUID = avaliacaoFacilities.GUID,
                IdJsonRetorno = avaliacaoFacilities.IdJsonRetorno,
                VersaoApp = avaliacaoFacilities.VersaoApp,
                DataEnvio = Convert.ToDateTime(avaliacaoFacilities.DataEnvio, CultureInfo.GetCultureInfo("pt-br").DateTimeFormat),
                DataRealizacao = Convert.ToDateTime(avaliacaoFacilities.DataRealizacao, CultureInfo.GetCultureInfo("pt-br").DateTimeFormat),
                Ativo = true,
                DataInclusao = Convert.ToDateTime(DateTime.Now, CultureInfo.GetCultureInfo("pt-br").DateTimeFormat)
            };
            return avaliacaoFacilitiesEntidade;
        }
        #endregion

    }
}
