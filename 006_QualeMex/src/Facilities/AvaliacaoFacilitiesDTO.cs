/*
 * Holds one AvaliacaoFacilities record: organisation and user ids, device details, a GUID, and its
 * answers as a nested list of AvaliacaoFacilitiesQuestionarioDTO. Each of those answers nests its
 * own item list, so the record forms a three-level tree.
 */
using QualeMex.Base;
using System.Collections.Generic;

namespace QualeMex.Facilities
{
    public class AvaliacaoFacilitiesDTO : BaseDTO
    {
        public int IdDiretoria { get; set; }
        public int IdRegional { get; set; }
        public int IdFilial { get; set; }
        public int IdUsuario { get; set; }
        public int IdCargo { get; set; }
        public int IdLocalFacilities { get; set; }
        public int IdTipoFuncionalidade { get; set; }

        public string Bateria { get; set; }
        public string Rede { get; set; }
        public string GUID { get; set; }
        public int IdJsonRetorno { get; set; }

        public string VersaoApp { get; set; }

        /// <summary>
        /// Both dates are plain strings, so no format is enforced here, and any reader has to parse
        /// them itself.
        /// </summary>
        public string DataEnvio { get; set; }
        public string DataRealizacao { get; set; }

        /// <summary>
        /// The list is not initialised, so it is null until something assigns it.
        /// </summary>
        public virtual List<AvaliacaoFacilitiesQuestionarioDTO> ListaAvaliacaoFacilitiesQuestionario { get; set; }
    }
}
