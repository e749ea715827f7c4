/*
 * Describes a form with its type, functionality, segment, cargo, order and search item type, every
 * property marked CampoApp.
 */
using QualeMex.Base;
using ZenraVel.Atributos;

namespace QualeMex.Formularios
{
    public class FormularioDTO : BaseDTO
    {
        #region Campos

        [CampoApp]
        public string Nome { get; set; }

        [CampoApp]
        public string Descricao { get; set; }

        [CampoApp]
        public int IdTipoFormulario { get; set; }

        [CampoApp]
        public int IdTipoFuncionalidade { get; set; }

        /// <summary>
        /// Nullable segment, order and search item type can stay unset, while the non-nullable ids
        /// default to zero.
        /// </summary>
        [CampoApp]
        public int? IdSegmento { get; set; }

        /// <summary>
        /// A single cargo id here, whereas FormularioCadastroDTO carries an array of them.
        /// </summary>
        [CampoApp]
        public int IdCargo { get; set; }
        
        [CampoApp]
        public int? Ordem { get; set; }
        
        [CampoApp]
        public bool FlagPai { get; set; }

        [CampoApp]
        public int? IdTipoItemPesquisa { get; set; }

        #endregion



    }
}
