/*
 * Wraps two read queries of the external-form repository so that callers get a Retorno envelope
 * instead of an exception. The class creates its own FormularioExternoRepositorio. Each method
 * passes its arguments through unchanged and puts the repository result in Data. On any exception
 * it sets Sucesso to false and writes a fixed Portuguese message.
 */
using System;
using System.Collections.Generic;
using MibeTec.Base;
using ZenraVel.Retornos;
using ZenraVel;
using Newtonsoft.Json;
using System.Net.Mail;
using System.Web.UI.HtmlControls;
using System.Drawing.Drawing2D;
using BelreVik.Global;
using MibeTec.ServicosFacilities;
using BelreVik.Formularios;
using QualeMex.Formularios;
using QualeMex.ServicosFacilities;
using WellaNix.ServicosFacilities;

namespace MibeTec.Formularios
{
    public class FormularioExternoBusiness : BaseBusiness<QualeMex.Formularios.FormularioExternoDTO>
    {
        private readonly FormularioExternoRepositorio _formularioExternoRepositorio;

        public FormularioExternoBusiness()
        {
            _formularioExternoRepositorio = new FormularioExternoRepositorio();
        }

        /// <summary>
        /// Company, tag and schedule type go to the repository as given, and Data holds whatever it
        /// returns.
        /// </summary>
        public Retorno<QualeMex.Formularios.FormularioExternoDTO> SelectFormularioExterno(int IdEmpresa, string Tag, int TipoCronograma)
        {
            var retorno = new Retorno<QualeMex.Formularios.FormularioExternoDTO>();
            try
            {
                var FormularioExternoDTO = _formularioExternoRepositorio.SelectFormularioExterno(IdEmpresa, Tag, TipoCronograma);
                retorno.Data = FormularioExternoDTO;
            }
            catch (Exception e)
            {
                // The caught exception is discarded and Data is left unset, so the caller sees
                // only this message.
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao carregar o formulário externo!";
            }
            return retorno;
        }

        public Retorno<List<QualeMex.ServicosFacilities.EmailFacilitiesCronogramaDTO>> SelectRelatorioCronogramaExternoPorId(int IdFacilitiesCronogramaTarefas, int IdEmpresa)
        {
            var retorno = new Retorno<List<QualeMex.ServicosFacilities.EmailFacilitiesCronogramaDTO>>();
            try
            {
                var relatorio = _formularioExternoRepositorio.SelectRelatorioCronogramaExternoPorId(IdFacilitiesCronogramaTarefas, IdEmpresa);
                retorno.Data = relatorio;
            }
            catch (Exception e)
            {
                // Both methods use the same error text, so the message alone does not tell a
                // caller which query failed.
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao carregar o formulário externo!";
            }
            return retorno;
        }
    }
}
