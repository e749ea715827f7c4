/*
 * Loads course stage and module data for the app and builds answer-key summaries from stored
 * procedure results. The list methods pass the course, the user or student, and a file path to the
 * procedure and map rows to DTOs. The two gabarito methods map the detail rows, count total and
 * correct answers, and derive a percentage. The user and student variants differ in procedure
 * name, parameter name, DTO types and in when the counts are filled.
 */
using SydeRo;
using QualeMex.Global;
using WellaNix.Treinamento;
using ZenraVel.Funcoes;
using BelreVik.Base;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;

namespace BelreVik.Global
{
    public class EtapaModuloCursoRepositorio : BaseRepositorio<EtapaModuloCurso>
    {
        public List<EtapaModuloCursoAppDTO> SelectEtapaModuloCursoApp(int IdCurso, int IdUsuario, string caminhoArquivoCurso)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdCurso", IdCurso));
            ListaParametros.Add(new SqlParameter("@IdUsuario", IdUsuario));
            // caminhoArquivoCurso is sent to the procedure as @CaminhoArquivo alongside the two
            // ids.
            ListaParametros.Add(new SqlParameter("@CaminhoArquivo", caminhoArquivoCurso));

            return Geral.ToList<EtapaModuloCursoAppDTO>(ExecuteDataTable("SelectEtapaModuloCursoApp", ListaParametros));
        }

        public List<EtapaModuloCursoAppDTO> SelectEtapaModuloCursoSportsApp(int IdCurso, int IdAluno, string caminhoArquivoCurso)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdCurso", IdCurso));
            ListaParametros.Add(new SqlParameter("@IdAluno", IdAluno));
            ListaParametros.Add(new SqlParameter("@CaminhoArquivo", caminhoArquivoCurso));

            return Geral.ToList<EtapaModuloCursoAppDTO>(ExecuteDataTable("SelectEtapaModuloCursoSportsApp", ListaParametros));
        }
        public EtapaModuloCursoGabaritoAppDTO SelectEtapaModuloCursoGabaritoApp(int IdEtapaModuloCurso, int IdUsuario)
        {
            EtapaModuloCursoGabaritoAppDTO etapaModuloCursoGabaritoApp = new EtapaModuloCursoGabaritoAppDTO();
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdEtapaModuloCurso", IdEtapaModuloCurso));
            ListaParametros.Add(new SqlParameter("@IdUsuario", IdUsuario));

            List<EtapaModuloCursoGabaritoDetalheAppDTO> etapaModuloCursoGabaritoDetalheAppDTO = Geral.ToList<EtapaModuloCursoGabaritoDetalheAppDTO>(ExecuteDataTable("SelectEtapaModuloCursoGabaritoApp", ListaParametros));

            etapaModuloCursoGabaritoApp.ListaEtapaModuloCursoGabaritoDetalhe = etapaModuloCursoGabaritoDetalheAppDTO;
            // QtdeTotal counts every detail row, and QtdeAcertos counts only those with Correta
            // set.
            etapaModuloCursoGabaritoApp.QtdeTotal = etapaModuloCursoGabaritoDetalheAppDTO.Count();
            etapaModuloCursoGabaritoApp.QtdeAcertos = etapaModuloCursoGabaritoDetalheAppDTO.Where(w => w.Correta).Count();
            // The guard skips the division for an empty result, which leaves PortentagemAcertos at
            // the value the new DTO starts with. Casting the total to decimal makes the division
            // decimal rather than integer: 3 correct of 4 gives 3 / 4.0 * 100 = 75, where integer
            // division would give 0.
            if (etapaModuloCursoGabaritoApp.QtdeTotal > 0)
                etapaModuloCursoGabaritoApp.PortentagemAcertos = (decimal)(etapaModuloCursoGabaritoApp.QtdeAcertos / (decimal)etapaModuloCursoGabaritoApp.QtdeTotal * 100);

            return etapaModuloCursoGabaritoApp;

        }
        public EtapaModuloCursoGabaritoSportsAppDTO SelectEtapaModuloCursoGabaritoSportsApp(int IdEtapaModuloCurso, int IdAluno)
        {
            EtapaModuloCursoGabaritoSportsAppDTO etapaModuloCursoGabaritoApp = new EtapaModuloCursoGabaritoSportsAppDTO();
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdEtapaModuloCurso", IdEtapaModuloCurso));
            ListaParametros.Add(new SqlParameter("@IdAluno", IdAluno));

            List<EtapaModuloCursoGabaritoDetalheSportsAppDTO> etapaModuloCursoGabaritoDetalheAppDTO = Geral.ToList<EtapaModuloCursoGabaritoDetalheSportsAppDTO>(ExecuteDataTable("SelectEtapaModuloCursoGabaritoSportsApp", ListaParametros));
            // With no detail rows, QtdeTotal, QtdeAcertos and PortentagemAcertos all keep the new
            // DTO's initial values, and the empty list is still attached below.
            if (etapaModuloCursoGabaritoDetalheAppDTO.Count > 0)
            {
                etapaModuloCursoGabaritoApp.QtdeTotal = etapaModuloCursoGabaritoDetalheAppDTO.Count();
                etapaModuloCursoGabaritoApp.QtdeAcertos = etapaModuloCursoGabaritoDetalheAppDTO.Where(w => w.Correta).Count();
                // Both counts go through Convert.ToDecimal, so 1 correct of 3 yields 33.33…, not
                // 0.
                etapaModuloCursoGabaritoApp.PortentagemAcertos = (decimal)(Convert.ToDecimal(etapaModuloCursoGabaritoApp.QtdeAcertos) / Convert.ToDecimal(etapaModuloCursoGabaritoApp.QtdeTotal) * 100);
            }
            etapaModuloCursoGabaritoApp.ListaEtapaModuloCursoGabaritoDetalhe = etapaModuloCursoGabaritoDetalheAppDTO;
            return etapaModuloCursoGabaritoApp;
        }
    }
}
