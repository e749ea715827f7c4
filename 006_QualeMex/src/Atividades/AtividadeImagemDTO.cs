/*
 * Carries one activity image with an observation. It is tied to its activity by the GUIDAtividade
 * string rather than a numeric id, and DataRealizacao is kept as a string.
 */
using QualeMex.Base;
using ZenraVel.Atributos;
using System;

namespace QualeMex.Atividades
{
    public class AtividadeImagemDTO : BaseDTO
    {
        #region Propriedades

        public String GUID { get; set; }

        public String Imagem { get; set; }

        public String Observacao { get; set; }

        public String GUIDAtividade { get; set; }

        public String DataRealizacao { get; set; }

        #endregion
    }
}
