CREATE PROCEDURE [dbo].[SelectIndicadorPerformanceAjudaApp]
    @IdCategoriaTurma INT,
    @IdIndicadorPerformance INT,
    @CaminhoImagemAjuda NVARCHAR(500)
AS
BEGIN
    -- The active help of the performance indicator for the class category, one row per active
    -- image of it (with its address; one row without an image when it has none).
    SELECT H.Id, IP.Id AS IdIndicador, IP.Nome AS Indicador, H.Ajuda, @CaminhoImagemAjuda + HI.Imagem AS Imagem, H.Ativo
    FROM [dbo].[IndicadorPerformanceCategoria] C
    INNER JOIN [dbo].[IndicadorPerformance] IP ON IP.Id = C.IdIndicadorPerformance
    INNER JOIN [dbo].[IndicadorPerformanceCategoriaAjuda] H ON H.IdIndicadorPerformanceCategoria = C.Id AND H.Ativo = 1
    LEFT JOIN [dbo].[IndicadorPerformanceCategoriaAjudaImagem] HI ON HI.IdIndicadorPerformanceCategoriaAjuda = H.Id AND HI.Ativo = 1
    WHERE C.IdCategoriaTurma = @IdCategoriaTurma
      AND C.IdIndicadorPerformance = @IdIndicadorPerformance
      AND C.Ativo = 1
    ORDER BY H.Id, HI.Id
END
