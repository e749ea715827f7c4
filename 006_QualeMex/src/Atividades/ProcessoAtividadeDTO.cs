/*
 * Records one activity performed in a process by a user, together with the device's location,
 * battery, network and identity readings taken at the time. The questionnaire answers given for
 * that activity are nested in ListaProcessoAtividadeQuestionario.
 */
using Newtonsoft.Json;
using QualeMex.Base;
using ZenraVel.Atributos;
using System;
using System.Collections.Generic;

namespace QualeMex.Atividades
{
    public class ProcessoAtividadeDTO : BaseDTO
    {
        [CampoApp]
        public Int32 IdProcesso { get; set; }

        [CampoApp]
        public Int32 IdAtividade { get; set; }

        /// <summary>
        /// Latitude and Longitude are doubles that read 0 when unset. Precisao, Velocidade,
        /// Altitude and Tempo below are strings instead.
        /// </summary>
        public double Latitude { get; set; }

        public double Longitude { get; set; }

        public String StatusBateria { get; set; }

        public String StatusRede { get; set; }

        [CampoApp]
        public Int32 IdUsuario { get; set; }

        public String ImeiPrimario { get; set; }

        public String ImeiSecundario { get; set; }

        public String NumeroTelefone { get; set; }

        public String NomeEquipamento { get; set; }

        public String Precisao { get; set; }

        public String Velocidade { get; set; }

        public String Altitude { get; set; }

        public String Tempo { get; set; }

        /// <summary>
        /// Nullable, so a missing client is null rather than 0. IdTipoLocalizacao below is nullable
        /// in the same way.
        /// </summary>
        [CampoApp]
        public Int32? IdCliente { get; set; }

        public Int32? IdTipoLocalizacao { get; set; }

        public String GUID { get; set; }

        /// <summary>
        /// Null until assigned. Each item carries IdProcessoAtividade pointing back to its parent
        /// activity.
        /// </summary>
        [CampoApp]
        public virtual List<ProcessoAtividadeQuestionarioDTO> ListaProcessoAtividadeQuestionario { get; set; }
    }
}
