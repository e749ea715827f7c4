using System;
using BririRex.Web.Sports;
using Enterprise.Tests.Global;
using WellaNix.Base;

namespace Enterprise.Tests.WebSports
{
    /// <summary>What the ServiceWebSports job tests share: the SOAP client and a fresh read of a row.</summary>
    static class Web
    {
        public static IServiceWebSports Servico()
        {
            return Soap.Canal<IServiceWebSports>("ServiceWebSports.svc");
        }

        public static T Ler<T>(int id) where T : BaseEntidade
        {
            using (var contexto = new SydeRo.Context())
                return contexto.Set<T>().Find(id);
        }

        public static int Id(global::ZenraVel.Retornos.Retorno retorno)
        {
            Xunit.Assert.True(retorno.Sucesso, retorno.Mensagem);
            return Convert.ToInt32(retorno.Data);
        }
    }
}
