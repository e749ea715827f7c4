/*
 * Serves company (Empresa) data in two ways: entity queries through a Context for listing, lookup,
 * toggling and editing, and stored procedures for DTO views. SelectEmpresaApp chains three
 * procedure calls into one app payload of company details, employees and media.
 * SelectEmpresaBiblioteca runs the same media query on its own. Each procedure method rebuilds the
 * inherited ListaParametros before executing, so each call binds only its own parameters.
 */
using SydeRo;
using QualeMex.Global;
using QualeMex.Sports;
using WellaNix.Global;
using ZenraVel.Funcoes;
using BelreVik.Base;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;

namespace BelreVik.Global
{
    public class EmpresaRepositorio : BaseRepositorio<Empresa>
    {
        public List<Empresa> SelectEmpresa(int IdCompanhia, string CampoBusca)
        {
            using (Context contexto = new Context())
            {
                // With no search text, every company of the group is returned ordered by Nome.
                // With search text, both the filter and the ordering switch to Descricao. Active
                // companies come first in both cases.
                if (string.IsNullOrEmpty(CampoBusca))
                    return contexto.Empresas.Where(w => w.IdCompanhia == IdCompanhia).OrderByDescending(o => o.Ativo).ThenBy(o => o.Nome).ToList();
                else
                    return contexto.Empresas.Where(w => w.IdCompanhia == IdCompanhia && w.Descricao.Contains(CampoBusca)).OrderByDescending(o => o.Ativo).ThenBy(o => o.Descricao).ToList();


            }
        }

        public Empresa SelectEmpresaPorId(int Id)
        {
            using (Context contexto = new Context())
            {
                return contexto.Empresas.Where(w => w.Id == Id).FirstOrDefault();
            }
        }

        public void AtivarDesativar(int Id)
        {
            using (Context contexto = new Context())
            {
                var empresa = contexto.Empresas.Where(f => f.Id == Id).FirstOrDefault();
                // Toggles rather than sets Ativo, so a second call restores it. The change is
                // committed by this method's own context.
                empresa.Ativo = !empresa.Ativo;
                empresa.DataAtualizacao = System.DateTime.Now;
                contexto.SaveChanges();
            }
        }

        /// <summary>
        /// The caller supplies and owns the context, and this method does not dispose it.
        /// </summary>
        public void UpdateEmpresa(Context contexto, EmpresaDTO empresa)
        {
            var empre = contexto.Empresas.Where(f => f.Id == empresa.Id).FirstOrDefault();

            // Copies only Nome, Descricao and CNPJ before the inherited Save.
            empre.Nome = empresa.Nome;
            empre.Descricao = empresa.Descricao;
            empre.CNPJ = empresa.CNPJ;
            empre.DataAtualizacao = System.Convert.ToDateTime(System.DateTime.Now, System.Globalization.CultureInfo.GetCultureInfo("pt-br").DateTimeFormat);


            base.Save(empre);
        }

        public EmpresaDTO SelectEmpresa(int IdEmpresa)
        {
            ListaParametros = new List<SqlParameter>();

            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            // Sends an empty CampoBusca because this overload looks up one company by id.
            ListaParametros.Add(new SqlParameter("@CampoBusca", ""));

            return ExecuteDataTable("SelectEmpresa", ListaParametros).ToList<EmpresaDTO>().FirstOrDefault();
        }

        public List<EmpresaDTO> SelectEmpresaCompanhia(int IdCompanhia, int IdUsuario)
        {
            ListaParametros = new List<SqlParameter>();

            ListaParametros.Add(new SqlParameter("@IdCompanhia", IdCompanhia));
            ListaParametros.Add(new SqlParameter("@IdUsuario", IdUsuario));

            return ExecuteDataTable("SelectEmpresaCompanhia", ListaParametros).ToList<EmpresaDTO>();
        }

        public List<string> SelectHoraDia(int IdEmpresa)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));

            return ExecuteDataTable("SelectHoraDia", ListaParametros).ToList();
        }

        //Para o APP
        public EmpresaAppDTO SelectEmpresaApp(int IdEmpresa, string caminhoImagemPerfil, string caminhoImagemEmpresaBiblioteca)
        {

            // Fills a fresh DTO field by field instead of returning the procedure's row, so only
            // Nome, Descricao and Logo come from the company query.
            EmpresaAppDTO retorno = new EmpresaAppDTO();

            //Traz informações da empresa
            ListaParametros = new List<SqlParameter>();

            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));

            var Empresa = ExecuteDataTable("SelectEmpresaApp", ListaParametros).ToList<EmpresaAppDTO>().FirstOrDefault();

            retorno.Nome = Empresa.Nome;
            retorno.Descricao = Empresa.Descricao;
            retorno.Logo = Empresa.Logo;


            //Traz informações dos funcionarios
            ListaParametros = new List<SqlParameter>();

            // ListaParametros is rebuilt before each of the three queries, so the employee query
            // sees only the id and the profile image path.
            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            ListaParametros.Add(new SqlParameter("@CaminhoImagemPerfil", caminhoImagemPerfil));

            var Funcionarios = ExecuteDataTable("SelectFuncionarioApp", ListaParametros).ToList<FuncionarioAppDTO>();

            // ListaFuncionarios is created here, not by the DTO, before the rows are added.
            // ListaMidias below follows the same pattern.
            retorno.ListaFuncionarios = new List<FuncionarioAppDTO>();
            retorno.ListaFuncionarios.AddRange(Funcionarios);

            //Traz informações da mídia
            ListaParametros = new List<SqlParameter>();

            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            ListaParametros.Add(new SqlParameter("@CaminhoImagemEmpresaBiblioteca", caminhoImagemEmpresaBiblioteca));

            var Midias = ExecuteDataTable("SelectEmpresaBiblioteca", ListaParametros).ToList<EmpresaBibliotecaDTO>();

            retorno.ListaMidias = new List<EmpresaBibliotecaDTO>();
            retorno.ListaMidias.AddRange(Midias);


            return retorno;
        }

        /// <summary>
        /// Uses the same procedure and parameters as the media step of SelectEmpresaApp, for
        /// callers that need only the media list.
        /// </summary>
        public List<EmpresaBibliotecaDTO> SelectEmpresaBiblioteca(int IdEmpresa, string caminhoImagemEmpresaBiblioteca)
        {
            ListaParametros = new List<SqlParameter>();

            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            ListaParametros.Add(new SqlParameter("@CaminhoImagemEmpresaBiblioteca", caminhoImagemEmpresaBiblioteca));

            return ExecuteDataTable("SelectEmpresaBiblioteca", ListaParametros).ToList<EmpresaBibliotecaDTO>();
        }

    }
}
