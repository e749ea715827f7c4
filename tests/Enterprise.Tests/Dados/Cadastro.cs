using System;
using SydeRo;
using WellaNix.Clientes;
using WellaNix.Global;
using WellaNix.Usuarios;

namespace Enterprise.Tests.Dados
{
    /// <summary>Rows the job tests need, written through the program's own Context; names are unique per call.</summary>
    public static class Cadastro
    {
        public static string Unico(string prefixo)
        {
            return prefixo + Guid.NewGuid().ToString("N").Substring(0, 10);
        }

        public static T Salvar<T>(T entidade) where T : WellaNix.Base.BaseEntidade
        {
            entidade.Ativo = true;
            entidade.DataInclusao = DateTime.Now;
            using (var contexto = new Context())
            {
                contexto.Set<T>().Add(entidade);
                contexto.SaveChanges();
            }
            return entidade;
        }

        public static Empresa Empresa()
        {
            var companhia = Salvar(new Companhia { Nome = Unico("Companhia ") });
            return Salvar(new Empresa { Nome = Unico("Empresa "), CNPJ = "12345678000199", IdCompanhia = companhia.Id });
        }

        public static Usuario Usuario(Empresa empresa, string senha, string codigo = null)
        {
            return Salvar(new Usuario { Nome = Unico("Usuário "), Login = Unico("login"), Senha = senha, CPF = "12345678909", IdEmpresa = empresa.Id, IdCompanhia = empresa.IdCompanhia, Codigo = codigo });
        }
    }
}
