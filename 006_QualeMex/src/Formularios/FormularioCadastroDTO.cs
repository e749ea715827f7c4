/*
 * Carries a form for registration together with its questionnaires, with no CampoApp markings.
 * Unlike FormularioDTO it adds company and game score fields. It holds both a cargo id array and a
 * single IdCargos int, and nothing here keeps them consistent.
 */
using QualeMex.Base;
using System.Collections.Generic;

namespace QualeMex.Formularios
{
    public class FormularioCadastroDTO : BaseDTO
    {
        #region Campos
        public string Nome { get; set; }
        public string Descricao { get; set; }
        public int IdTipoFormulario { get; set; }
        public int IdTipoFuncionalidade { get; set; }
        public int? IdSegmento { get; set; }
        public int IdEmpresa { get; set; }
        public int[] IdCargo { get; set; }
        public int IdCargos { get; set; }
        public int? Ordem { get; set; }
        public bool FlagPai { get; set; }
        public decimal PontuacaoGame { get; set; }

        #endregion

        #region Listas
        public virtual List<QuestionarioDTO> ListaQuestionario { get; set; }
        #endregion
    }
}
