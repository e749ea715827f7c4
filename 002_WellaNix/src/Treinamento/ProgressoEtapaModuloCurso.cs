/*
 * Records progress on a course module step. The step and the company are required keys, while the
 * diretoria, regional, branch, user and student references are optional. It also holds the time
 * spent as text, failed and completed flags, and sending details. Questionnaire results for this
 * progress are kept in ProgressoEtapaModuloCursoQuestionario rows.
 */
using WellaNix.Base;
using System;
using System.ComponentModel.DataAnnotations.Schema;

namespace WellaNix.Treinamento
{
    public class ProgressoEtapaModuloCurso : BaseEntidade
    {
        #region EtapaModuloCurso
        public int IdEtapaModuloCurso { get; set; }
        [ForeignKey("IdEtapaModuloCurso")]
        public virtual WellaNix.Treinamento.EtapaModuloCurso EtapaModuloCurso { get; set; }
        #endregion EtapaModuloCurso

        #region IdEmpresa
        public int IdEmpresa { get; set; }

        [ForeignKey("IdEmpresa")]
        public virtual WellaNix.Global.Empresa Empresa { get; set; }
        #endregion IdEmpresa

        #region IdDiretoria
        public int? IdDiretoria { get; set; }

        [ForeignKey("IdDiretoria")]
        public virtual WellaNix.Global.Diretoria Diretoria { get; set; }
        #endregion IdDiretoria

        #region IdRegional
        public int? IdRegional { get; set; }

        [ForeignKey("IdRegional")]
        public virtual WellaNix.Global.Regional Regional { get; set; }
        #endregion IdRegional

        #region IdFilial
        public int? IdFilial { get; set; }

        [ForeignKey("IdFilial")]
        public virtual WellaNix.Global.Filial Filial { get; set; }
        #endregion IdFilial

        #region Usuario
        /// <summary>
        /// IdUsuario and IdAluno are both nullable, so a row may name either, both or neither.
        /// </summary>
        public int? IdUsuario { get; set; }
        [ForeignKey("IdUsuario")]
        public virtual WellaNix.Usuarios.Usuario Usuario { get; set; }
        #endregion Usuario

        #region Aluno
        public int? IdAluno { get; set; }
        [ForeignKey("IdAluno")]
        public virtual WellaNix.Sports.Aluno Aluno { get; set; }
        #endregion Aluno

        #region Tempo
        /// <summary>
        /// The time spent is stored as text, and its format is not fixed here.
        /// </summary>
        public string Tempo { get; set; }
        #endregion Tempo

        #region Reprovado
        /// <summary>
        /// Reprovado and Concluido are separate booleans, so a row may hold both true or both
        /// false.
        /// </summary>
        public bool Reprovado { get; set; }
        #endregion Reprovado

        #region Concluido
        public bool Concluido { get; set; }
        #endregion Concluido

        #region JsonRetorno
        /// <summary>
        /// A plain integer with no ForeignKey or navigation, unlike IdJsonRetorno in QuizInterativo
        /// and RotaResposta, so no JsonRetorno is loaded from it.
        /// </summary>
        public int IdJsonRetorno { get; set; }
        #endregion JsonRetorno

        #region VersaoApp
        public string VersaoApp { get; set; }
        #endregion VersaoApp

        #region DataEnvio
        public DateTime DataEnvio { get; set; }
        #endregion DataEnvio

        #region DataRealizacao
        public DateTime DataRealizacao { get; set; }
        #endregion DataRealizacao

        #region GUID
        public string GUID { get; set; }
        #endregion GUID
    }
}
