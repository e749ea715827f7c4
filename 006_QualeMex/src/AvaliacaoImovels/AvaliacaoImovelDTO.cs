/*
 * Describes one property evaluation: its Diretoria, Regional and Filial ids, the responsible
 * people, the executor and the executor's cargo, its type and company. It also holds envio and
 * realizacao dates as strings and the client entries in ListaAvaliacaoImovelCliente.
 */
using System;
using System.Collections.Generic;
using QualeMex.Base;
using Newtonsoft.Json;
using ZenraVel.Atributos;
using QualeMex.Usuarios;
using QualeMex.Cargos;

namespace QualeMex.AvaliacaoImovels
{
    public class AvaliacaoImovelDTO : BaseDTO
    {


        public Int32 IdDiretoria { get; set; }

        public Int32 IdRegional { get; set; }

        public Int32 IdFilial { get; set; }

        /// <summary>
        /// IdDiretor through IdSupervisor are nullable and may be absent. IdExecutor and
        /// IdCargoExecutor are plain Int32 and read 0 when unset.
        /// </summary>
        public Int32? IdDiretor { get; set; }

        public Int32? IdGerenteRegional { get; set; }

        public Int32? IdGerenteFilial { get; set; }

        public Int32? IdSupervisor { get; set; }

        public Int32 IdExecutor { get; set; }

        public Int32 IdCargoExecutor { get; set; }

        public Int32 IdTipoAvaliacaoImovel { get; set; }

        public Int32 IdEmpresa { get; set; }
        
        public String Observacao { get; set; }

        public String GUID { get; set; }

        public Int32 IdJsonRetorno { get; set; }

        public String VersaoApp { get; set; }

        public String DataEnvio { get; set; }

        public String DataRealizacao { get; set; }

        public virtual List<AvaliacaoImovelClienteDTO> ListaAvaliacaoImovelCliente { get; set; }

    }
}
