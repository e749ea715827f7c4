/*
 * Saves one class-grid entry per selected weekday as a single all-or-nothing step. Processo opens
 * one Context and transaction. For each value in GradeAulaCadastro.IdDiaSemana it fills the shared
 * GradeAula DTO with PreencherDTO and passes it, with that context, to GradeAulaBusiness. The
 * first failure rolls back every row written so far and leaves its message in the caller's
 * Retorno; otherwise the transaction is committed once after the loop.
 */
using MibeTec.Global;
using SydeRo;
using QualeMex.Sports;
using ZenraVel.Retornos;
using System;

namespace MibeTec.Sports
{
    public class ProcessoInsertUpdateGradeAula : ProcessoGame
    {
        public int IdUsuario { get; set; }
        public int IdGradeAula { get; set; }
        /// <summary>
        /// IdIndicador is fixed at 0 and DataReferencia at the current time; both setters discard
        /// any assigned value.
        /// </summary>
        public override int IdIndicador { get { return 0; } set { } }
        public override DateTime DataReferencia { get { return DateTime.Now; } set { } }
        /// <summary>
        /// A single DTO is reused for every weekday, and PreencherDTO overwrites each of its fields
        /// on each pass.
        /// </summary>
        private GradeAulaDTO GradeAula { get; set; } = new GradeAulaDTO();
        private GradeAulaCadastroDTO GradeAulaCadastro { get; set; }

        public ProcessoInsertUpdateGradeAula(GradeAulaCadastroDTO gradeAulaCadastro)
        {
            GradeAulaCadastro = gradeAulaCadastro;
        }

        public override void ValidarProcesso(Retorno retorno)
        {
        }

        public override void Processo(Retorno retorno)
        {
            using (Context contexto = new Context())
            {
                using (var transaction = contexto.Database.BeginTransaction())
                {
                    bool primeiroDia = true;
                    // Example: Id 7 with days 2, 4 and 6 updates record 7 to day 2, then inserts
                    // two new rows for days 4 and 6. An empty list commits with nothing written.
                    foreach (var i in GradeAulaCadastro.IdDiaSemana)
                    {
                        PreencherDTO(i);
                        if (!primeiroDia)
                            GradeAula.Id = 0;
                        primeiroDia = false;
                        InsertUpdateGradeAula(contexto, retorno);

                        // The check reads the caller's Retorno, so it must arrive with Sucesso
                        // true; otherwise the first pass rolls back even after a successful save.
                        if (!retorno.Sucesso)
                        {
                            transaction.Rollback();
                            return;
                        }
                    }
                    transaction.Commit();
                }
            }
        }

        private void PreencherDTO(int IdDiaSemana)
        {
            // The Id is copied here; Processo resets it to 0 after the first weekday. With Id 0, a pass goes through the
            // insert path of GradeAulaBusiness.
            GradeAula.Id = GradeAulaCadastro.Id;
            GradeAula.IdEmpresa = GradeAulaCadastro.IdEmpresa;
            GradeAula.IdDiaSemana = IdDiaSemana;
            GradeAula.IdTipoGrade = GradeAulaCadastro.IdTipoGrade;
            GradeAula.IdCliente = GradeAulaCadastro.IdCliente;
            GradeAula.IdTurma = GradeAulaCadastro.IdTurma;
            GradeAula.IdQuadra = GradeAulaCadastro.IdQuadra;
            GradeAula.IdProfessor = GradeAulaCadastro.IdProfessor;
            GradeAula.IdCategoriaTurma = GradeAulaCadastro.IdCategoriaTurma;
            GradeAula.HoraInicio = GradeAulaCadastro.HoraInicio;
            GradeAula.HoraTermino = GradeAulaCadastro.HoraTermino;
        }

        private void InsertUpdateGradeAula(Context context, Retorno retorno)
        {
            Retorno retornoGradeAula = new GradeAulaBusiness().InsertUpdateGradeAula(context, GradeAula);
            if (!retornoGradeAula.Sucesso)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = retornoGradeAula.Mensagem;
                return;
            }
        }
    }
}
