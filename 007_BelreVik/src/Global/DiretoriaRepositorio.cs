/*
 * Manages diretoria records: a stored procedure returns the registration grid wrapped in a
 * DataSet, while lookup, the active-flag toggle and edits go through the Context entity set. The
 * toggle and the lookup each open and dispose their own Context; the edit loads the entity in a
 * local context, copies the DTO fields onto it and hands it to the inherited Save.
 */
using SydeRo;
using QualeMex.Global;
using WellaNix.Global;
using ZenraVel.Funcoes;
using BelreVik.Base;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;

namespace BelreVik.Global
{
    public class DiretoriaRepositorio :BaseRepositorio<Diretoria>
    {

        public DataSet SelectCadastroDiretoria(int IdEmpresa, bool Status, string CampoBusca)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            ListaParametros.Add(new SqlParameter("@Status", Status));
            ListaParametros.Add(new SqlParameter("@CampoBusca", CampoBusca));
            var table = ExecuteDataTable("SelectCadastroDiretoria", ListaParametros);
            // The single result table becomes the only table of a new DataSet named "table", which
            // is what callers receive.
            var ds = new DataSet("table") { Tables = { table } };
            return ds;
        }

        public void AtivarDesativarDiretoria(int idDiretoria)
        {
            using (var contexto = new Context())
            {
                // If no row has this id, diretoria is null and the next line throws
                // NullReferenceException.
                var diretoria = contexto.Diretorias.FirstOrDefault(f => f.Id == idDiretoria);
                diretoria.Ativo = !diretoria.Ativo;
                diretoria.DataAtualizacao = DateTime.Now;
                contexto.SaveChanges();
            }
        }

        public Diretoria SelectDiretoria(int IdDiretoria)
        {
            using (var contexto = new Context())
            {
                // Returns null both for an unknown id and for an inactive one.
                return contexto.Diretorias.Where(w => w.Id == (IdDiretoria) && w.Ativo == true).ToList().FirstOrDefault();
            }
        }

        public void AlterarDiretoria(DiretoriaCadastroDTO DiretoriaDTO)
        {
            using (var contexto = new Context())
            {
                Diretoria diretoria = contexto.Diretorias.FirstOrDefault(f => f.Id == DiretoriaDTO.Id);
                diretoria.Nome = DiretoriaDTO.Nome;
                diretoria.Descricao = DiretoriaDTO.Descricao;
                diretoria.IdEmpresa = DiretoriaDTO.IdEmpresa;
                diretoria.Codigo = DiretoriaDTO.Codigo;
                diretoria.DataAtualizacao = Convert.ToDateTime(DateTime.Now, System.Globalization.CultureInfo.GetCultureInfo("pt-br").DateTimeFormat);
                Save(diretoria);
            }
        }
    }
}
