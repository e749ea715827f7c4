// Part of the Syncfusion DocIO stand-in: the page size and margins of a section, in points.
namespace Syncfusion.DocIO.DLS
{
    internal class PaginaSecao
    {
        public double Largura { get; set; } = 595.3;

        public double Altura { get; set; } = 841.9;

        public double MargemSuperior { get; set; } = 70.9;

        public double MargemInferior { get; set; } = 70.9;

        public double MargemEsquerda { get; set; } = 70.9;

        public double MargemDireita { get; set; } = 70.9;

        /// <summary>
        /// Distância do cabeçalho à borda de cima e do rodapé à borda de baixo.
        /// </summary>
        public double DistanciaCabecalho { get; set; } = 35.4;

        public double DistanciaRodape { get; set; } = 35.4;

        public PaginaSecao Copiar()
        {
            return (PaginaSecao)MemberwiseClone();
        }
    }
}
