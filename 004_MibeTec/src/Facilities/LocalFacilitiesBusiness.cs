/*
 * Exposes two read-only repository queries filtered by user, each wrapped in a Retorno. Exceptions
 * become Sucesso false with a message and are not logged, unlike the EPI reads, which log through
 * ErroBusiness.
 */
using MibeTec.Base;
using QualeMex.Facilities;
using ZenraVel.Retornos;
using BelreVik.Facilities;
using System;
using System.Collections.Generic;

namespace MibeTec.Facilities
{
    public class LocalFacilitiesBusiness : BaseBusiness<LocalFacilitiesDTO>
    {
        private readonly LocalFacilitiesRepositorio _localFacilitiesRepositorio;

        public LocalFacilitiesBusiness()
        {
            _localFacilitiesRepositorio = new LocalFacilitiesRepositorio();
        }

        public Retorno<List<LocalFacilitiesDTO>> SelectLocalFacilities(int IdUsuario)
        {
            Retorno<List<LocalFacilitiesDTO>> ret = new Retorno<List<LocalFacilitiesDTO>>();
            try
            {
                // On failure Data keeps its default, so only the flag and the message tell the
                // caller that the query failed.
                ret.Data = _localFacilitiesRepositorio.SelectLocalFacilities(IdUsuario);
            }
            catch (Exception)
            {
                ret.Sucesso = false;
                ret.Mensagem = "Ocorreu um erro ao retornar os locais!";
            }
            return ret;
        }

        public Retorno<List<LocalFacilitiesFormularioDTO>> SelectLocalFacilitiesFormulario(int IdUsuario)
        {
            Retorno<List<LocalFacilitiesFormularioDTO>> ret = new Retorno<List<LocalFacilitiesFormularioDTO>>();
            try
            {
                // Same pattern as above, for the list of forms per location.
                ret.Data = _localFacilitiesRepositorio.SelectLocalFacilitiesFormulario(IdUsuario);
            }
            catch (Exception)
            {
                ret.Sucesso = false;
                ret.Mensagem = "Ocorreu um erro ao retornar os formulários por local!";
            }
            return ret;
        }
    }
}
