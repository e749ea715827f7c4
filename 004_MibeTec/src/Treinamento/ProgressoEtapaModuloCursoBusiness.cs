/*
 * Turns a progress DTO into a stored row keyed by its GUID. InsertProgressoEtapaModuloCurso looks
 * the GUID up in the caller's context and either updates the matching row or maps the DTO through
 * InsertEntidade and saves a new one. The caller's Context serves both the lookup and the save, so
 * the work joins whatever transaction that context has open. Results and errors come back as a
 * Retorno<int> whose Data is the row id.
 */
using MibeTec.Base;
using MibeTec.Treinamento;
using SydeRo;
using QualeMex.Global;
using QualeMex.Treinamento;
using WellaNix.Treinamento;
using ZenraVel.Retornos;
using BelreVik.Treinamento;
using System;
using System.Data.Entity;
using System.Globalization;
using System.Linq;

namespace MibeTec.Treinamento
{
    public class ProgressoEtapaModuloCursoBusiness : BaseBusiness<ProgressoEtapaModuloCursoDTO>
    {
        private readonly ProgressoEtapaModuloCursoRepositorio _progressoEtapaModuloCurso;

        public ProgressoEtapaModuloCursoBusiness()
        {
            _progressoEtapaModuloCurso = new ProgressoEtapaModuloCursoRepositorio();
        }

        #region Insert

        /// <summary>
        /// Data holds the id of the existing or new row. On failure Sucesso is false with a fixed
        /// message.
        /// </summary>
        public Retorno<int> InsertProgressoEtapaModuloCurso(Context context, ProgressoEtapaModuloCursoDTO avaliacao)
        {
            var ret = new Retorno<int>();

            try
            {
                // Matching on GUID means a resend of the same progress updates the row instead of
                // inserting another.
                var progressoEtapaModuloCurso = context.ProgressoEtapaModuloCursos.FirstOrDefault(w => w.GUID == avaliacao.GUID);

                if(progressoEtapaModuloCurso != null)
                {
                    // The id is set before the update, so if AlterarProgresso throws, Data keeps
                    // this id while Sucesso turns false.
                    ret.Data = progressoEtapaModuloCurso.Id;
                    // Only Concluido, Tempo and DataAtualizacao change; Reprovado, the dates and
                    // the hierarchy ids keep their stored values.
                    progressoEtapaModuloCurso.Concluido = avaliacao.Concluido;
                    progressoEtapaModuloCurso.Tempo = avaliacao.Tempo;
                    // Converting a DateTime value gives back the same instant; the pt-br culture
                    // matters only when text is parsed.
                    progressoEtapaModuloCurso.DataAtualizacao = Convert.ToDateTime(DateTime.Now, CultureInfo.GetCultureInfo("pt-br").DateTimeFormat);
                    _progressoEtapaModuloCurso.AlterarProgresso(progressoEtapaModuloCurso);
                }
                else
                {
                    // A null result from Save is treated as failure below.
                    var progressoEtapaModuloCurso1 = _progressoEtapaModuloCurso.Save(context, InsertEntidade(avaliacao));

                    if (progressoEtapaModuloCurso1 != null)
                    {
                        ret.Data = progressoEtapaModuloCurso1.Id;
                    }
                    else
                    {
                        ret.Sucesso = false;
                        ret.Mensagem = "Ocorreu um erro ao salvar o progresso do curso";
                    }
                }                
            }
            catch (Exception)
            {
                // Any exception, whether from the lookup, the update or the save, becomes the same
                // fixed message, and its detail is not kept.
                ret.Sucesso = false;
                ret.Mensagem = "Ocorreu um erro ao salvar o progresso do curso";
            }
            return ret;
        }

        #endregion Insert
 
        #region "Entidade"

        /// <summary>
        /// Copies the DTO fields one to one and adds Ativo and DataInclusao; GUID is copied so that
        /// later sends can find this row.
        /// </summary>
        public ProgressoEtapaModuloCurso InsertEntidade(ProgressoEtapaModuloCursoDTO ProgressoEtapaModuloCurso)
        {
            // DataEnvio and DataRealizacao go through Convert.ToDateTime with pt-br rules, so text
            // is read day first.
            var retorno = new ProgressoEtapaModuloCurso
            {
                IdEtapaModuloCurso          = ProgressoEtapaModuloCurso.IdEtapaModuloCurso,
                IdEmpresa                   = ProgressoEtapaModuloCurso.IdEmpresa,
                IdDiretoria                 = ProgressoEtapaModuloCurso.IdDiretoria,
                IdRegional                  = ProgressoEtapaModuloCurso.IdRegional,
                IdFilial                    = ProgressoEtapaModuloCurso.IdFilial,
                IdUsuario                   = ProgressoEtapaModuloCurso.IdUsuario,
                IdAluno                     = ProgressoEtapaModuloCurso.IdAluno,                
                Tempo                       = ProgressoEtapaModuloCurso.Tempo,
                Reprovado                   = ProgressoEtapaModuloCurso.Reprovado,
                Concluido                   = ProgressoEtapaModuloCurso.Concluido,
                IdJsonRetorno               = ProgressoEtapaModuloCurso.IdJsonRetorno,
                VersaoApp                   = ProgressoEtapaModuloCurso.VersaoApp,
                DataEnvio                   = Convert.ToDateTime(ProgressoEtapaModuloCurso.DataEnvio, CultureInfo.GetCultureInfo("pt-br").DateTimeFormat),
                DataRealizacao              = Convert.ToDateTime(ProgressoEtapaModuloCurso.DataRealizacao, CultureInfo.GetCultureInfo("pt-br").DateTimeFormat),
                GUID                        = ProgressoEtapaModuloCurso.GUID,
            };

            // New rows always start active, with the current time as their inclusion date.
            retorno.Ativo = true;
            retorno.DataInclusao = Convert.ToDateTime(DateTime.Now, CultureInfo.GetCultureInfo("pt-br").DateTimeFormat);
            return retorno;

        }

        #endregion "Entidade"
    }
}
