/*
 * Describes an activity within a company and a process: its name, description, type, Ordem, status
 * and whether it is Inicial. The forms attached to it are held in ListaAtividadeFormulario, whose
 * entries are AtividadeFormularioDTO links.
 */
using QualeMex.Base;
using ZenraVel.Atributos;
using System;
using System.Collections.Generic;

namespace QualeMex.Atividades
{
    public class AtividadeDTO : BaseDTO
    {
        [CampoApp]
        public string Nome { get; set; }

        [CampoApp]
        public string Descricao { get; set; }

        [CampoApp]
        public Int32 IdEmpresa { get; set; }

        [CampoApp]
        public Int32 IdTipoAtividade { get; set; }

        [CampoApp]
        public Int32 Ordem { get; set; }

        [CampoApp]
        public Int32 StatusAtividade { get; set; }

        /// <summary>
        /// The only property here not marked CampoApp. Each link in ListaAtividadeFormulario also
        /// carries its own IdFormulario.
        /// </summary>
        public Int32 IdFormulario { get; set; }

        [CampoApp]
        public Boolean Inicial { get; set; }

        [CampoApp]
        public Int32 IdProcesso { get; set; }


        [CampoApp]
        public virtual List<AtividadeFormularioDTO> ListaAtividadeFormulario { get; set; }
    }
}
