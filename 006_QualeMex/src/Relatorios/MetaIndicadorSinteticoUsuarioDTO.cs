/*
 * Holds one user's summary with a nested list of MetaIndicadorSinteticoUsuarioDetalhadoDTO items;
 * Indicador, Valor, Ordem and Ativo sit unmarked here, while the matching fields in the nested
 * type carry CampoApp.
 */
using ZenraVel.Atributos;
using System.Collections.Generic;

namespace QualeMex.Relatorios
{
    #region MetaIndicadorSinteticoUsuarioDTO
    public class MetaIndicadorSinteticoUsuarioDTO
    {
        #region Propriedades
        [CampoApp]
        public int IdUsuario { get; set; }

        [CampoApp]
        public string Nome { get; set; }

        [CampoApp]
        public string Imagem { get; set; }

        [CampoApp]
        public string Cor { get; set; }

        [CampoApp]
        public int IdTipoCargo { get; set; }

        public string Indicador { get; set; }

        public string Valor { get; set; }

        public int Ordem { get; set; }

        public bool Ativo { get; set; }

        /// <summary>
        /// CumpriuMeta is a plain bool, so an unset value reads as false; the virtual list below
        /// stays null until assigned.
        /// </summary>
        [CampoApp]
        public bool CumpriuMeta { get; set; }

        [CampoApp]
        public virtual List<MetaIndicadorSinteticoUsuarioDetalhadoDTO> ListaMetaIndicadorSinteticoUsuarioDetalhadoDTO { get; set; }
        #endregion Propriedades
    }
    #endregion MetaIndicadorSinteticoUsuarioDTO
}
