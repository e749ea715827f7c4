/*
 * Describes a process run by a user for a company: its number, GUID, name, status, functionality
 * type and detail text. It also holds the start date and start hour, and the activities performed
 * in it through ListaProcessoAtividade.
 */
using QualeMex.Base;
using ZenraVel.Atributos;
using System;
using System.Collections.Generic;

namespace QualeMex.Atividades
{
    public class ProcessoDTO : BaseDTO
    {
        [CampoApp]
        public String NumeroProcesso { get; set; }

        [CampoApp]
        public String GUID { get; set; }

        [CampoApp]
        public String Nome { get; set; }

        [CampoApp]
        public Int32 IdEmpresa { get; set; }

        [CampoApp]
        public Int32 IdStatusProcesso { get; set; }

        [CampoApp]
        public Int32 IdUsuario { get; set; }

        /// <summary>
        /// VersaoApp, IdJsonRetorno and ListaProcessoAtividade are not marked CampoApp, unlike the
        /// rest of the class.
        /// </summary>
        public String VersaoApp { get; set; }

        public Int32 IdJsonRetorno { get; set; }

        [CampoApp]
        public Int32 IdTipoFuncionalidade { get; set; }

        [CampoApp]
        public Int32 IdProcesso { get; set; }

        [CampoApp]
        public String DetalheProcesso { get; set; }

        /// <summary>
        /// Start date and start hour are separate strings, so combining them into a single moment
        /// is left to callers.
        /// </summary>
        [CampoApp]
        public string DataInicio { get; set; }

        [CampoApp]
        public string HoraInicio { get; set; }

        public virtual List<ProcessoAtividadeDTO> ListaProcessoAtividade { get; set; }
    }
}
