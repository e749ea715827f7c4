namespace Enterprise.Tests.WebFiltroEmpresaUsuario
{
    /// <summary>The readers of saved rows that the WebFiltroEmpresaUsuario tests share.</summary>
    static class Utilidades
    {
        public static T Ler<T>(int id) where T : class
        {
            using (var contexto = new SydeRo.Context())
                return contexto.Set<T>().Find(id);
        }
    }
}
