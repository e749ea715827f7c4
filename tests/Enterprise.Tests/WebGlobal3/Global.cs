using System.Data;
using System.Linq;
using BririRex.Web.Global;
using Enterprise.Tests.Global;
using Xunit;
using ZenraVel.Retornos;

namespace Enterprise.Tests.WebGlobal3
{
    /// <summary>The SOAP client of ServiceWebGlobal and the readers of its answers that the WebGlobal3 tests share.</summary>
    static class Web
    {
        public static IServiceWebGlobal Servico => Soap.Canal<IServiceWebGlobal>("ServiceWebGlobal.svc");

        /// <summary>The rows of the first table of a successful DataSet answer.</summary>
        public static DataRow[] Linhas(Retorno<DataSet> retorno)
        {
            Assert.True(retorno.Sucesso, retorno.Mensagem);
            return retorno.Data.Tables[0].Rows.Cast<DataRow>().ToArray();
        }

        /// <summary>Asserts a successful answer and gives its data.</summary>
        public static T Dados<T>(Retorno<T> retorno)
        {
            Assert.True(retorno.Sucesso, retorno.Mensagem);
            return retorno.Data;
        }

        /// <summary>The first domain value, for the type columns a row needs filled.</summary>
        public static int Valor()
        {
            using (var contexto = new SydeRo.Context())
                return contexto.Set<WellaNix.Global.Valor>().Min(v => v.Id);
        }

        /// <summary>Writes the row inactive, as a toggle would leave it.</summary>
        public static T Inativo<T>(T entidade) where T : WellaNix.Base.BaseEntidade
        {
            Enterprise.Tests.Dados.Cadastro.Salvar(entidade);
            using (var contexto = new SydeRo.Context())
            {
                contexto.Set<T>().Find(entidade.Id).Ativo = false;
                contexto.SaveChanges();
            }
            return entidade;
        }

        public static T Ler<T>(int id) where T : class
        {
            using (var contexto = new SydeRo.Context())
                return contexto.Set<T>().Find(id);
        }
    }
}
