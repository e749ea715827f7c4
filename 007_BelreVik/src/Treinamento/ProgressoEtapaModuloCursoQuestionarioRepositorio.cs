/*
 * Answers whether a progress step has any active questionnaire, by counting matches on a Context
 * opened and disposed per call.
 */
using SydeRo;
using WellaNix.Treinamento;
using BelreVik.Base;
using System;
using System.Data.SqlClient;
using System.Linq;

namespace BelreVik.Treinamento
{
    public class ProgressoEtapaModuloCursoQuestionarioRepositorio : BaseRepositorio<ProgressoEtapaModuloCursoQuestionario>
    {
        /// <summary>
        /// False for an unknown Id, or when every match has Ativo set to false.
        /// </summary>
        public Boolean ExisteProgressoEtapaModuloCursoQuestionario(int IdProgressoEtapaModuloCurso)
        {
            using (Context context = new Context())
            {
                return context.ProgressoEtapaModuloCursoQuestionarios.Where(w => w.IdProgressoEtapaModuloCurso == IdProgressoEtapaModuloCurso && w.Ativo == true).Count() > 0;
            }
        }
    }
}
