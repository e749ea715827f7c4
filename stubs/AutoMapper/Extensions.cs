// Stand-in for AutoMapper.QueryableExtensions: the code names this namespace in using directives
// (CategoriaAlunoBusiness, GraficosPadraoRepositorio) and calls nothing from it, so it holds only
// this empty class, which lets the namespace exist.
namespace AutoMapper.QueryableExtensions
{
    public static class Extensions
    {
    }
}
