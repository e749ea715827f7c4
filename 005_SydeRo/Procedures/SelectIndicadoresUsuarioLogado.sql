CREATE PROCEDURE [dbo].[SelectIndicadoresUsuarioLogado]
    @IdUsuario INT,
    @CaminhoImagem NVARCHAR(500)
AS
BEGIN
    -- One row: the user's goals of this month against the evaluations the user made this month,
    -- and the game level (NivelGame of the company) that the user's points reach, with its image.
    DECLARE @IdEmpresa INT
    DECLARE @Pontos DECIMAL(18, 2)
    SELECT @IdEmpresa = IdEmpresa FROM [dbo].[Usuario] WHERE Id = @IdUsuario
    SELECT @Pontos = ISNULL(SUM(Pontuacao), 0) FROM [dbo].[PontuacaoGameUsuario] WHERE IdUsuario = @IdUsuario AND Ativo = 1

    SELECT 'Meta' AS LabelMeta,
           CAST((SELECT ISNULL(SUM(M.ValorMeta), 0) FROM [dbo].[Meta] M
                 WHERE M.IdUsuario = @IdUsuario AND M.Ativo = 1
                   AND YEAR(M.DataReferencia) = YEAR(GETDATE()) AND MONTH(M.DataReferencia) = MONTH(GETDATE())) AS VARCHAR(20)) AS ValorMeta,
           'Realizado' AS LabelRealizado,
           CAST((SELECT COUNT(A.Id) FROM [dbo].[Avaliacao] A
                 WHERE A.IdExecutor = @IdUsuario AND A.Ativo = 1
                   AND YEAR(A.DataRealizacao) = YEAR(GETDATE()) AND MONTH(A.DataRealizacao) = MONTH(GETDATE())) AS VARCHAR(20)) AS ValorRealizado,
           N.Nivel, N.ImagemNivel, NULL AS Cor
    FROM (SELECT 1 AS Linha) X
    LEFT JOIN (SELECT TOP 1 V.Nome AS Nivel, @CaminhoImagem + CAST(NG.IdTipoNivel AS VARCHAR(10)) + '.png' AS ImagemNivel
               FROM [dbo].[NivelGame] NG
               INNER JOIN [dbo].[Valor] V ON V.Id = NG.IdTipoNivel
               WHERE NG.IdEmpresa = @IdEmpresa AND NG.Ativo = 1
                 AND @Pontos BETWEEN NG.PontuacaoMinima AND NG.PontuacaoMaxima
               ORDER BY NG.PontuacaoMinima DESC) N ON 1 = 1
END
