/*
 * Returns the form list for facilities schedule tasks (cronograma tarefa formulario) of one
 * company and user. SelectFacilitiesCronogramaTarefaFormulario passes both ids to the repository,
 * places the result in a Retorno's Data and turns any exception into Sucesso false with a fixed
 * message.
 */
using MibeTec.Base;
using QualeMex.ServicosFacilities;
using ZenraVel.Retornos;
using BelreVik.ServicosFacilities;
using System;
using System.Collections.Generic;

namespace MibeTec.ServicosFacilities
{
    public class FacilitiesCronogramaTarefaFormularioBusiness : BaseBusiness<FacilitiesCronogramaTarefaFormularioDTO>
    {
        /// <summary>
        /// Created in the constructor; this class only reads through it.
        /// </summary>
        private readonly FacilitiesCronogramaTarefaFormularioRepositorio _facilitiesCronogramaTarefaFormularioRepositorio;

        public FacilitiesCronogramaTarefaFormularioBusiness()
        {
            _facilitiesCronogramaTarefaFormularioRepositorio = new FacilitiesCronogramaTarefaFormularioRepositorio();
        }

        public Retorno<List<FacilitiesCronogramaTarefaFormularioDTO>> SelectFacilitiesCronogramaTarefaFormulario(int IdEmpresa, int IdUsuario)
        {
            Retorno<List<FacilitiesCronogramaTarefaFormularioDTO>> retorno = new Retorno<List<FacilitiesCronogramaTarefaFormularioDTO>>();
            try
            {
                // The repository result is used as is, with no mapping or filtering added here.
                retorno.Data = _facilitiesCronogramaTarefaFormularioRepositorio.SelectFacilitiesCronogramaTarefaFormulario(IdEmpresa, IdUsuario);
            }
            catch (Exception ex)
            {
                // The exception is dropped; callers get only the generic message and no Data.
                retorno.Sucesso = false;
                retorno.Mensagem = $"Ocorreu um erro ao carregar!";
            }
            return retorno;
        }
    }
}
