CREATE PROCEDURE [dbo].[SelectMetaApuracao]
    @IdUsuario INT,
    @DataReferencia DATETIME
AS
BEGIN
    -- The active goal apurations of the month of @DataReferencia of the user and of the user's
    -- current subordinates, by branch and user, the date as dd/mm/yyyy.
    SELECT F.Nome AS Filial, M.IdUsuario, U.Nome AS Usuario, CONVERT(VARCHAR(10), M.DataInclusao, 103) AS DataReferencia,
           M.Objetivo, M.Faturamento, M.CobrancaFaturamento, M.TrocaPonderado, M.TrocaReal, M.CobrancaTroca, M.FaturamentoTotal, M.Troca, M.Total
    FROM [dbo].[MetaApuracao] M
    INNER JOIN [dbo].[Usuario] U ON U.Id = M.IdUsuario
    LEFT JOIN [dbo].[Filial] F ON F.Id = M.IdFilial
    WHERE M.Ativo = 1
      AND YEAR(M.DataInclusao) = YEAR(@DataReferencia) AND MONTH(M.DataInclusao) = MONTH(@DataReferencia)
      AND (M.IdUsuario = @IdUsuario
           OR EXISTS (SELECT 1 FROM [dbo].[UsuarioHierarquia] H WHERE H.IdUsuario = M.IdUsuario AND H.IdSuperior = @IdUsuario AND H.Ativo = 1 AND H.DataFim IS NULL))
    ORDER BY F.Nome, U.Nome, M.Id
END
